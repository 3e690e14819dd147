public static class TutorialStage
{
    // The first tutorial: entering a dungeon from the Helm.
    public const int ENDLESS = 1;
}
