public class MatchAttack
{
    public TileType tileType;
    public int length;
    public int multipliers;

    public MatchAttack(TileType tileType, int length, int multipliers)
    {
        this.tileType = tileType;
        this.length = length;
        this.multipliers = multipliers;
    }
}
