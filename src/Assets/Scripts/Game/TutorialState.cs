public enum TutorialState
{
    None,
    FullRestriction,
    AllowDeath
}
