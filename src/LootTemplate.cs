public class LootTemplate
{
    public string LootName;
    public int LootLevel;
    public LootRarity Rarity;
    public int GoldValue;
    public int PowerValue;
    public int ThoughtValue;
    public int DustValue;
}
