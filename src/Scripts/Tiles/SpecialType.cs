public enum SpecialType
{
    NoSpecial,
    Spell_Arrow,
    Spell_Tomato,
    Spell_Fish,
    Spell_Chicken,
    Bomb_Crate,
    Spell_Fireball,
    Spell_FlashFreeze,
    Spell_Shock,
    Spell_Shell
}
