public class Attack
{
    public AttackSource AttackType;
    public int length;
    public int TileMultiplier = 1;
    public int PresetDamage;

    public Attack(AttackSource source)
    {
        AttackType = source;
    }
}
