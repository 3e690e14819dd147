public class DungeonModifierTemplate
{
    public string ModifierName;
    public string ModifierGroup;
    public int ModifierUnlockPhase;
    public int Positivity;
    public int DifficultyMod;
    public int QualityMod;

    public DungeonModifierTemplate Clone()
    {
        return (DungeonModifierTemplate)MemberwiseClone();
    }
}
