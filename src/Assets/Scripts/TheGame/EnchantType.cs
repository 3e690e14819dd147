public enum EnchantType
{
    Power,
    Magic,
    Life,
    Iron
}
