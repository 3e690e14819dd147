public enum CurrencyType
{
    Gold,
    Dust,
    Power,
    Thought
}
