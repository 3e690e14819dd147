public enum MultiplierType
{
    None,
    One,
    Double,
    Triple
}
