public enum ReactionType
{
    None,
    Punch,
    Rotate
}
