public enum ScrollDirection
{
    Horizontal,
    Vertical
}
