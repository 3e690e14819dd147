// Ordered: a request of a lower priority gives way to a running one of a higher (Shaker, Fricter).
public enum JuicePriority
{
    Normal,
    Important,
    VeryImportant,
    CriticallyImportant,
    OutragouslyImportant,
    MostImportant
}
