public class ArtifactTemplate
{
    public string FriendlyName;
    public string VisibleName;
    public string VisibleDescription;
    public string SpriteName;
    public int GoldCost;
    public int PowerCost;
    public int ThoughtCost;
    public int DustCost;
}
