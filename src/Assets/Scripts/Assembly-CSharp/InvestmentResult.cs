public enum InvestmentResult
{
    HugeSuccess,
    BetterThanExpected,
    ExactlyAsPlanned,
    NotSoWell,
    TotalDisaster
}
