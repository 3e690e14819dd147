public partial class InfoTrackerBar
{
    private enum BarState
    {
        Unavailable,
        Filling,
        Resetting
    }
}
