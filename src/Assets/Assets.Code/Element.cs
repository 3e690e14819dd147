public enum Element
{
    Fire,
    Ice,
    Electric,
    Magical,
    Physical
}
