using UnityEngine;

public class Loot : Spell
{
    public void Go(TileType ofType, Tile theTile)
    {
        transform.position = theTile.transform.position;

        var handler = MatchHandler.Get();
        foreach (var tile in TheGrid.Get().GetAllBlocksOfType(ofType))
        {
            handler.SingleTileDestroy(tile);
        }
        handler.SingleTileDestroy(theTile);

        Jukebox.Get().PlayCrateBreak(0);
        Shaker.Get().RequestCameraShake(Shaker.Get().XY * 0.3f, 0.3f, JuicePriority.CriticallyImportant, true);
        Fricter.Get().RequestFriction(Fricter.Get().TileBombCurve, 0.5f, JuicePriority.CriticallyImportant);
        Destroy(gameObject, 2f);
    }
}
