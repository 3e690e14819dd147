public enum SegmentUpdateState
{
    RunningToNextSegment,
    EnteredSafeZone,
    ViewingNextZoneInfo
}
