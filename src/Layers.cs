// Depths (world z) of what the game draws; the camera looks along +z, so smaller is nearer.
public static class Layers
{
    public const float Corridor = 5f;
    public const float ActiveRoomObjects = 4f;
    public const float TrapFlyerLayer = 3f;
    public const float CorridorNotifications = 2f;
    public const float SpellEffects = 1.5f;
    public const float Tiles = 0f;
    public const float TileFlash = -0.2f;
    public const float TileBreaky = -0.5f;
    public const float BoardNotification = -1f;
    public const float ArkGuis = -10f;
}
