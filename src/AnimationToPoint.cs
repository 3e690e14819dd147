public enum AnimationToPoint
{
    Walk,
    Climb,
    Idle,
    Jump
}
