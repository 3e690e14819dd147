using System.Collections.Generic;
using UnityEngine;

// The prefabs the scenes and scripts instantiate, each built once (on first use, while a scene is being built) and kept as an asset.
public static partial class Prefabs
{
    private static LoadPackage loadPackage;
    private static Dungeon dungeon;

    // The PrefabManager of each scene: every prefab the scripts ask it for.
    public static void Fill(PrefabManager pm)
    {
        pm.DungeonPrefab = dungeon ?? (dungeon = PlayerLoop.Prefab("Dungeon").AddComponent<Dungeon>());
        pm.Zeefab = Zee;
        pm.BoatMobPrefab = BoatMob;
        pm.GoodTapParticles = Particles("GoodTapParticles").gameObject;
        pm.BadTapParticles = Particles("BadTapParticles").gameObject;
        pm.BlinkEffect = Particles("BlinkEffect");
        pm.LoadGameGui = LoadGameGui;
        FillGuis(pm);
        FillDungeon(pm);
        FillTutorials(pm);
    }

    static partial void FillGuis(PrefabManager pm);

    static partial void FillDungeon(PrefabManager pm);

    static partial void FillTutorials(PrefabManager pm);

    // Kept across scenes by the Initialiser: the data (Repository, its TextAssets read from Data/) and the saves (SaveGameManager).
    public static LoadPackage LoadPackage
    {
        get
        {
            if (loadPackage != null)
            {
                return loadPackage;
            }
            loadPackage = PlayerLoop.Prefab("LoadPackage").AddComponent<LoadPackage>();
            Repository repo = Build.Add<Repository>(loadPackage.transform, "Repository");
            repo.TileList = Build.Data("TileList");
            repo.MobList = Build.Data("MobList");
            repo.LootList = Build.Data("LootList");
            repo.DungeonList = Build.Data("DungeonList");
            repo.WeaponList = Build.Data("WeaponList");
            repo.StaffList = Build.Data("StaffList");
            repo.ShieldList = Build.Data("ShieldList");
            repo.SpellList = Build.Data("SpellList");
            repo.ArtifactList = Build.Data("ArtifactList");
            repo.LibraryList = Build.Data("LibraryList");
            repo.DungeonModifierList = Build.Data("DungeonModifierList");
            repo.MobTeamList = Build.Data("MobTeamList");
            foreach (string dungeon in new[] { "Pyramid", "Thicket", "Jail", "Clockwork Ruins", "Sewers", "Hell", "Pagoda", "Vault", "Mage Tower", "Gallery" })
            {
                string prefix = dungeon.Replace(" ", "");
                GauntletDungeonSpecification spec = Build.Add<GauntletDungeonSpecification>(repo.transform, prefix + "Spec");
                spec.ForDungeon = dungeon;
                spec.backgroundName = prefix + "_Corridor";
                spec.dungeonDoodads = new List<DoodadDefinition>
                {
                    new DoodadDefinition { spriteName = prefix + "_Doodad1", minY = -0.2f, maxY = 0.2f },
                    new DoodadDefinition { spriteName = prefix + "_Doodad2", minY = -0.2f, maxY = 0.2f },
                };
                if (dungeon == "Gallery")
                {
                    spec.dungeonDoodads.Add(new DoodadDefinition { spriteName = "Gallery_Goo", minY = -0.2f, maxY = 0f });
                }
                repo.DungeonSpecs.Add(spec);
            }
            Build.Add<SaveGameManager>(loadPackage.transform, "SaveGameManager");
            return loadPackage;
        }
    }
}
