public enum CounterDisplayType
{
    Integer,
    Percent,
    Time,
    Distance
}
