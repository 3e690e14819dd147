public enum LootRarity
{
    Common,
    Uncommon,
    Rare,
    Epic,
    Relic
}
