public enum AttackSource
{
    Sword,
    Staff,
    SwordTile,
    StaffTile,
    ArrowSpell,
    Fireball,
    ShellReflect
}
