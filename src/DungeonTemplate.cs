public class DungeonTemplate
{
    public string DungeonName;
    public int DungeonIndex;
    public bool IsUnlocked;

    public string Mob1;
    public string Mob2;
    public string Mob3;
    public string BossMob;

    public string StartMod1;
    public string StartMod2;
    public int StartDifficulty;
    public int StartQuality;

    public int ChestGoldChance;
    public int ChestDustChance;
    public int ChestPowerChance;
    public int ChestThoughtChance;
    public int ChestGoldAmount;
    public int ChestDustAmount;
    public int ChestPowerAmount;
    public int ChestThoughtAmount;

    public float RiverR;
    public float RiverG;
    public float RiverB;
    public float SkyR;
    public float SkyG;
    public float SkyB;
    public float FarParallax;
    public string TileBackName;

    // Built at start-up from the dungeon's name (Repository.AugmentDungeonTileGen), not read from the data.
    public RollChart<SpecialType> specialsRollChart;
}
