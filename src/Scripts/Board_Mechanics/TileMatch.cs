using System.Collections.Generic;
using UnityEngine;

public class TileMatch
{
    public List<Tile> matchedTiles = new List<Tile>();

    public TileType GetMatchType()
    {
        foreach (var t in matchedTiles)
        {
            if (!IsWild(t))
            {
                return t.TileType;
            }
        }
        return TileType.Wild;
    }

    public Vector3 GetMidpoint()
    {
        Vector3 summed = Vector3.zero;
        foreach (var t in matchedTiles)
        {
            summed += t.transform.position;
        }
        return summed / matchedTiles.Count;
    }

    internal static bool IsWild(Tile t)
    {
        return t.TileType == TileType.Wild || t.IsWild();
    }
}
