public static class Currency
{
    public static class PowerOrThought
    {
        // No gold: a recruit costs power, thought and dust only.
        public const int None = 0;
    }
}
