public enum TileType
{
    None,
    Sword,
    Staff,
    Key,
    Shield,
    Crate,
    Power,
    Thought,
    Special,
    Wild
}
