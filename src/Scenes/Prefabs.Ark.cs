using System.Collections.Generic;
using UnityEngine;

// The seven arks, one a level: the same deck of rooms (each opened by its SpecialRoom once its quest is done), NavPoints in a row.
public static partial class Prefabs
{
    private static readonly string[,] Rooms =
    {
        { "Endless", "Proe" }, { "Bank", "Hattan" }, { "Garden", "Agneti" }, { "Priory", "Valvonia" }, { "Tavern", "Mudder" },
        { "Rarities", "Hornsbie" }, { "Arcanery", "Leem" }, { "Appraiser", "Allendil" }, { "Shieldmaker", "Crittan" },
        { "Beastiary", "Livingstone" }, { "Staffmaker", "Silver" }, { "Library", "Woodward" }, { "Smithy", "Stan" },
        { "Start", null }, { "Land", null }, { "Helm", null },
    };

    private static Ark[] arks;

    public static Ark[] Arks
    {
        get
        {
            if (arks == null)
            {
                arks = new Ark[7];
                for (int level = 1; level <= 7; level++)
                {
                    arks[level - 1] = BuildArk(level);
                }
            }
            return arks;
        }
    }

    private static Ark BuildArk(int level)
    {
        Ark ark = PlayerLoop.Prefab("ArkLevel" + level).AddComponent<Ark>();
        Transform t = ark.transform;
        Build.Sprite(t, "Hull", "ArkHull" + level, -4.5f, -0.6f, 1f);
        // Wide enough that portrait panning (1.4 in from each end) shows Proe's room and the Bank whole, and the Helm after a row.
        ark.MinExtents = new Vector3(-12.2f, -1f, 0f);
        ark.MaxExtents = new Vector3(4.2f, 3f, 0f);
        ark.IdealCameraPosition = new Vector3(-1f, 1.2f, -500f);
        ark.IdealCameraPosLandscapeMod = ark.SpecialCameraPosLandscapeMod = new Vector3(-2f, 0f, 0f);
        ark.SpecialCameraPosition = ark.IdealCameraPosition;
        ark.RowAwayCameraPosition = ark.LandscapeRowAwayCameraPosition = new Vector3(-3f, 1.5f, -500f);
        ark.RowAwayZoom = ark.LandscapeRowAwayZoom = 0.8f;
        ark.BoatViewCurve = Build.Curve(0f, 1f);
        ark.SpecialZoomCurve = Build.Curve(0f, 1f);
        ark.TimeToZoom = 3f;
        ark.WakeParticles = Build.Particles(t, "Wake", 2.5f, -0.8f);
        ark.RowForwardParticles = Build.Particles(t, "RowForward", -4f, -0.8f);
        ark.AnchorParent = Build.Animation(Build.Child(t, "Anchor", 1.5f, -0.5f), "RaiseAnchor", "DropAnchor");
        ark.SpawnPointParent = Build.Child(t, "Crew");

        NavPoint previous = null;
        for (int i = 0; i < Rooms.GetLength(0); i++)
        {
            string tag = Rooms[i, 0], roomName = Rooms[i, 1];
            float x = 0.8f * (i - 13);
            NavPoint nav = Build.Add<NavPoint>(t, tag, x, 0f, -1f);
            nav.Tag = tag;
            if (tag != "Start" && tag != "Land")
            {
                nav.gameObject.AddComponent<FingerTappable>();
                nav.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.8f, 1f);
            }
            if (roomName != null)
            {
                SpecialRoom room = Build.Add<SpecialRoom>(t, roomName + "Room", x, 0.4f, 0.5f);
                room.RoomName = roomName;
                room.ActiveParent = Build.Sprite(room.transform, roomName + "Shop", roomName + "_Room").gameObject;
                room.NavCollider = nav.GetComponent<Collider>();
            }
            if (previous != null)
            {
                previous.connectedPoints = new List<NavPoint>(previous.connectedPoints) { nav }.ToArray();
                nav.connectedPoints = new[] { previous };
            }
            previous = nav;
        }
        foreach (NavPoint nav in t.GetComponentsInChildren<NavPoint>())
        {
            nav.animations = System.Array.ConvertAll(nav.connectedPoints, p => AnimationToPoint.Walk);
        }
        ark.LandNavPoint = t.Find("Land").GetComponent<NavPoint>();
        ark.CharacterProgressLocalPosition = t.Find("Land").GetComponent<NavPoint>();
        Build.Sprite(t, "HelmNotifier", "HelmNotifier", 0.8f * 2, 0.6f, -1.5f).gameObject.AddComponent<HelmNotifier>();
        Build.Sprite(t, "LibraryNotifier", "Notifier", 0.8f * -2, 0.6f, -1.5f).gameObject.AddComponent<LibraryNotifier>();
        Build.Sprite(t, "ProeNotifier", "Notifier", 0.8f * -13, 0.6f, -1.5f).gameObject.AddComponent<ProeNotifier>();
        for (int i = 0; i < 12; i++)
        {
            BoatSpawnPosition spawn = Build.Add<BoatSpawnPosition>(ark.SpawnPointParent.transform, "Spawn" + i, -9.5f + 0.8f * i, 0.05f, -0.8f);
            spawn.MinLocalX = spawn.transform.localPosition.x - 0.3f;
            spawn.MaxLocalX = spawn.transform.localPosition.x + 0.3f;
            ark.SpawnPositions.Add(spawn);
        }
        if (level >= 5)
        {
            ark.MastsParent = Build.Sprite(t, "Masts", "Masts", -4.5f, 2f, 1.5f).gameObject;
            ark.SailsParent = Build.Sprite(t, "Sails", "Sails", -4.5f, 2.2f, 1.4f).gameObject;
        }
        return ark;
    }
}
