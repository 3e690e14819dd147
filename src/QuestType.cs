public enum QuestType
{
    Capture,
    Rescue,
    Artifact,
    Treasure
}
