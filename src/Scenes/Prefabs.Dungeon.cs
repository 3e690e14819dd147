using System.Collections.Generic;
using TMPro;
using UnityEngine;

// The dungeon run's prefabs: tiles and their specials, the corridor's rooms and what comes through them, effects and notifications, the end screen and the rewards.
public static partial class Prefabs
{
    private static readonly string[] SpecialSprites =
    {
        "Tile_Spell_Arrow", "Tile_Spell_Tomato", "Tile_Spell_Fish", "Tile_Spell_Chicken", "Tile_Bomb_Crate",
        "Tile_Spell_Fireball", "Tile_Spell_FlashFreeze", "Tile_Spell_Shock", "Tile_Spell_Shell", "Item_WavewoodBow",
    };

    private static Tile tilePrefab;
    private static Dictionary<SpecialType, GameObject> specialTiles;
    private static ExplodeBreaky breaky;
    private static SevenScroller sevenScroller;
    private static tk2dSprite fakeBufferTile, simpleSprite;
    private static TileFlash tileFlash;
    private static CorridorFlash corridorFlash;
    private static Room roomPrefab, firstRoom;
    private static Mob mobPrefab;
    private static Chest chestPrefab;
    private static Lock lockPrefab;
    private static TrapFlyer trapPrefab;
    private static CorridorArtifact artifactPrefab;
    private static ParabolicMovement enemyProjectile;
    private static ItemNotification itemNotification;
    private static TwoLineNotification multiMatch, longBoard;
    private static DoomIndicator doomIndicator;
    private static Enchant enchantIndicator;
    private static TextMeshPro smallNotifier, mobSubtitles;
    private static TwentyEndLevel twentyEndLevel;
    private static RewardAnimationScreen rewardScreen;
    private static HammerhornEffect hammerhornEffect;
    private static readonly Dictionary<string, ParticleSystem> effects = new Dictionary<string, ParticleSystem>();

    static partial void FillDungeon(PrefabManager pm)
    {
        pm.TilePrefab = TilePrefab;
        foreach (KeyValuePair<SpecialType, GameObject> special in SpecialTiles)
        {
            pm.specialTilePrefabKeys.Add(special.Key);
            pm.specialTilePrefabValues.Add(special.Value);
        }
        pm.SevenScroller = sevenScroller ?? (sevenScroller = BuildSevenScroller());
        pm.FakeBufferTile = fakeBufferTile ?? (fakeBufferTile = Build.Sprite(PlayerLoop.Prefab("FakeBufferTile").transform, "FakeBufferSprite", "Tile_Sword"));
        pm.TileFlash = tileFlash ?? (tileFlash = BuildTileFlash());
        pm.CorridorFlashPrefab = CorridorFlash;
        pm.RoomPrefab = roomPrefab ?? (roomPrefab = BuildRoom("Room"));
        pm.FirstRoom = firstRoom ?? (firstRoom = BuildRoom("FirstRoom"));
        pm.NoColliderSimpleSprite = simpleSprite ?? (simpleSprite = PlayerLoop.Prefab("NoColliderSimpleSprite").AddComponent<tk2dSprite>());
        pm.MobPrefab = mobPrefab ?? (mobPrefab = BuildMob());
        pm.ChestPrefab = chestPrefab ?? (chestPrefab = BuildChest());
        pm.LockPrefab = LockPrefab;
        pm.TrapPrefab = trapPrefab ?? (trapPrefab = BuildTrap());
        pm.ArtifactPrefab = artifactPrefab ?? (artifactPrefab = BuildArtifact());
        pm.EnemyProjectile = enemyProjectile ?? (enemyProjectile = BuildProjectile());
        pm.EnchantIndicator = enchantIndicator ?? (enchantIndicator = BuildEnchant());
        pm.ItemNotificationPrefab = ItemNotification;
        pm.MultiMatchNotification = multiMatch ?? (multiMatch = BuildTwoLine("MultiMatchNotification"));
        pm.LongBoardNotification = longBoard ?? (longBoard = BuildTwoLine("LongBoardNotification"));
        pm.DoomIndicator = doomIndicator ?? (doomIndicator = BuildDoom());
        pm.CrateItemParticles = Effect("CrateItemParticles").gameObject;
        pm.ShockParticles = Effect("ShockParticles");
        pm.ShellParticles = Effect("ShellParticles");
        pm.WandererParticles = Effect("WandererParticles");
        pm.GenericSmallNotifier = smallNotifier ?? (smallNotifier = BuildSmallNotifier());
        pm.MobSubtitles = mobSubtitles ?? (mobSubtitles = Build.Text(PlayerLoop.Prefab("MobSubtitles").transform, "MobSubtitleText"));
        pm.TwentyEndLevel = twentyEndLevel ?? (twentyEndLevel = BuildEndLevel());
        pm.RewardAnimationScreen = rewardScreen ?? (rewardScreen = BuildRewardScreen());
    }

    // Every sprite a tile, a crate bomb or a trap's payload can show when it breaks, for TileInfo's lookups.
    public static List<string> BreakableTileSprites()
    {
        List<string> names = new List<string>(SpecialSprites);
        foreach (string type in new[] { "Sword", "Staff", "Key", "Shield", "Crate", "Power", "Thought" })
        {
            string sprite = "Tile_" + type;
            names.Add(sprite);
            names.Add(sprite + "Double");
            names.Add(sprite + "Triple");
            for (int level = 1; level <= 8; level++)
            {
                names.Add(sprite + level);
            }
        }
        return names;
    }

    public static HammerhornEffect HammerhornEffect
    {
        get
        {
            if (hammerhornEffect == null)
            {
                hammerhornEffect = PlayerLoop.Prefab("HammerhornEffect").AddComponent<HammerhornEffect>();
                hammerhornEffect.HornSprite = Build.Sprite(hammerhornEffect.transform, "HornSprite", "Hammerhorn");
            }
            return hammerhornEffect;
        }
    }

    // Particles that stay until the script that made them lets them go.
    private static ParticleSystem Effect(string name)
    {
        if (!effects.TryGetValue(name, out ParticleSystem system))
        {
            system = effects[name] = PlayerLoop.Prefab(name).AddComponent<ParticleSystem>();
        }
        return system;
    }

    // ---- the board ----

    private static Tile TilePrefab
    {
        get
        {
            if (tilePrefab == null)
            {
                tilePrefab = NewTile("Tile", "Tile_Sword");
            }
            return tilePrefab;
        }
    }

    // A tile: the collider the finger lands on (a tile's width, so neighbours never overlap), its sprite, and the pieces it breaks into.
    private static Tile NewTile(string name, string sprite)
    {
        Tile tile = PlayerLoop.Prefab(name).AddComponent<Tile>();
        tile.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.85f, 0.85f, 1f);
        tile.TileSprite = Build.Sprite(tile.transform, "TileSprite", sprite);
        tile.explodePrefab = Breaky;
        return tile;
    }

    private static ExplodeBreaky Breaky
    {
        get
        {
            if (breaky == null)
            {
                breaky = PlayerLoop.Prefab("TileBreaky").AddComponent<ExplodeBreaky>();
                breaky.index = 0;
                breaky.timeUntilDestroy = 0.6f;
                for (int i = 0; i < 4; i++)
                {
                    Build.Add<Rigidbody>(breaky.transform, "Shard" + i, (i % 2 - 0.5f) * 0.4f, (i / 2 - 0.5f) * 0.4f);
                }
            }
            return breaky;
        }
    }

    // The specials every dungeon can roll (with the food swap), each a tile that casts its spell when tapped, or a crate bomb.
    private static Dictionary<SpecialType, GameObject> SpecialTiles
    {
        get
        {
            if (specialTiles != null)
            {
                return specialTiles;
            }
            specialTiles = new Dictionary<SpecialType, GameObject>
            {
                { SpecialType.Spell_Arrow, SpellTile(SpecialType.Spell_Arrow, "Tile_Spell_Arrow", ArrowSpell()) },
                { SpecialType.Spell_Fireball, SpellTile(SpecialType.Spell_Fireball, "Tile_Spell_Fireball", FireballSpell()) },
                { SpecialType.Spell_FlashFreeze, SpellTile(SpecialType.Spell_FlashFreeze, "Tile_Spell_FlashFreeze", SimpleSpell<FlashFreezeSpell>("Flash Freeze")) },
                { SpecialType.Spell_Shock, SpellTile(SpecialType.Spell_Shock, "Tile_Spell_Shock", SimpleSpell<ShockSpell>("Shock")) },
                { SpecialType.Spell_Shell, SpellTile(SpecialType.Spell_Shell, "Tile_Spell_Shell", SimpleSpell<ShellSpell>("Shell")) },
                { SpecialType.Spell_Tomato, SpellTile(SpecialType.Spell_Tomato, "Tile_Spell_Tomato", Food("Tomato", 0.1f)) },
                { SpecialType.Spell_Fish, SpellTile(SpecialType.Spell_Fish, "Tile_Spell_Fish", Food("Fish", 0.15f)) },
                { SpecialType.Spell_Chicken, SpellTile(SpecialType.Spell_Chicken, "Tile_Spell_Chicken", Food("Chicken", 0.2f)) },
            };

            Tile crateBomb = NewTile("Bomb_Crate", "Tile_Bomb_Crate");
            crateBomb.TileType = TileType.Special;
            crateBomb.SpecialType = SpecialType.Bomb_Crate;
            TileBomb bomb = crateBomb.bomb = crateBomb.gameObject.AddComponent<TileBomb>();
            bomb.TheTile = crateBomb;
            bomb.OfType = TileType.Crate;
            bomb.FlashParticles = Build.Particles(crateBomb.transform, "BombFlash", 0f, 0f, -0.1f);
            bomb.BombSpell = SimpleSpell<Loot>("Crate Bomb");
            specialTiles[SpecialType.Bomb_Crate] = crateBomb.gameObject;
            return specialTiles;
        }
    }

    private static GameObject SpellTile(SpecialType type, string sprite, Spell spell)
    {
        Tile tile = NewTile(type.ToString(), sprite);
        tile.TileType = TileType.Special;
        tile.SpecialType = type;
        SpellTile spellTile = tile.spell = tile.gameObject.AddComponent<SpellTile>();
        spellTile.TheTile = tile;
        spellTile.SpellToInvoke = spell;
        spellTile.BackgroundParticleParent = Build.Child(tile.transform, "SpellGlow", 0f, 0f, 0.1f);
        spellTile.particleList = new[] { spellTile.BackgroundParticleParent.AddComponent<ParticleSystem>() };
        return tile.gameObject;
    }

    private static T SimpleSpell<T>(string spellName) where T : Spell
    {
        T spell = PlayerLoop.Prefab(spellName.Replace(" ", "") + "Spell").AddComponent<T>();
        spell.SpellName = spellName;
        return spell;
    }

    private static FoodSpell Food(string name, float boost)
    {
        FoodSpell food = SimpleSpell<FoodSpell>(name);
        food.ProgressBoost = boost;
        return food;
    }

    // The arrow falls on the first mob ahead, between two telltales that close in on it.
    private static Spell_Arrow ArrowSpell()
    {
        Spell_Arrow arrow = SimpleSpell<Spell_Arrow>("Arrow");
        Transform t = arrow.transform;
        arrow.ArrowSprite = Build.Sprite(t, "ArrowSprite", "ArrowHitter");
        arrow.LeftTelltale = Build.Sprite(t, "LeftTelltale", "ArrowTelltale", -1.5f, 0.4f);
        arrow.RightTelltale = Build.Sprite(t, "RightTelltale", "ArrowTelltale", 1.5f, 0.4f);
        arrow.hitParticles = Build.Particles(t, "ArrowHitParticles");
        arrow.whiteOutMaterial = new Material(Shader.Find("GUI/Text Shader"));
        return arrow;
    }

    // The fireball flies along the corridor; its trigger, deep enough to reach the mobs' layer, burns the first it meets.
    private static FireballSpell FireballSpell()
    {
        FireballSpell fireball = SimpleSpell<FireballSpell>("Fireball");
        fireball.fireballSprite = fireball.gameObject.AddComponent<tk2dSprite>();
        fireball.fireballSprite.SetSprite("Fireball");
        BoxCollider trigger = fireball.gameObject.AddComponent<BoxCollider>();
        trigger.size = new Vector3(0.6f, 1f, 10f);
        trigger.isTrigger = true;
        fireball.tailSystem = Build.Particles(fireball.transform, "FireballTail");
        fireball.destroyEffect = Build.Particles(fireball.transform, "FireballBurst");
        fireball.whiteOutMaterial = new Material(Shader.Find("GUI/Text Shader"));
        fireball._corridorFlashPrefab = CorridorFlash;
        return fireball;
    }

    private static SevenScroller BuildSevenScroller()
    {
        SevenScroller scroller = PlayerLoop.Prefab("SevenScroller").AddComponent<SevenScroller>();
        scroller.PopInCurve = Build.Curve(0.6f, 1f);
        return scroller;
    }

    private static TileFlash BuildTileFlash()
    {
        TileFlash flash = PlayerLoop.Prefab("TileFlash").AddComponent<TileFlash>();
        flash.theSprite = Build.Sprite(flash.transform, "TileFlashSprite", "TileFlash");
        return flash;
    }

    private static TwoLineNotification BuildTwoLine(string name)
    {
        TwoLineNotification note = PlayerLoop.Prefab(name).AddComponent<TwoLineNotification>();
        note.TopText = Build.Text(note.transform, name + "Top", "", 0f, 0.25f);
        note.BottomText = Build.Text(note.transform, name + "Bottom", "", 0f, -0.25f);
        return note;
    }

    private static DoomIndicator BuildDoom()
    {
        DoomIndicator doom = PlayerLoop.Prefab("DoomIndicator").AddComponent<DoomIndicator>();
        doom.flashSprite = Build.Sprite(doom.transform, "DoomFlash", "TileFlash");
        doom.DoomText = Build.Text(doom.transform, "DoomText", "", 0f, 0f, -0.05f);
        doom.DoomParticles = Build.Particles(doom.transform, "DoomParticles");
        return doom;
    }

    // ---- the corridor ----

    // A flash over the whole corridor (its sprite is stretched by the script).
    private static CorridorFlash CorridorFlash
    {
        get
        {
            if (corridorFlash == null)
            {
                corridorFlash = PlayerLoop.Prefab("CorridorFlash").AddComponent<CorridorFlash>();
                corridorFlash._sprite = Build.Sprite(corridorFlash.transform, "CorridorFlashSprite", "WhiteSquare");
            }
            return corridorFlash;
        }
    }

    // A room of the corridor, as wide as RoomGenerator.GetRoomXSize.
    private static Room BuildRoom(string name)
    {
        Room room = PlayerLoop.Prefab(name).AddComponent<Room>();
        room.CorridorSprite = Build.Sprite(room.transform, name + "Corridor", "Pyramid_Corridor", 3.08f, 0f);
        room.CorridorSprite.scale = new Vector3(6.16f, 1.6f, 1f);
        room.SelfDestructX = -20f;
        return room;
    }

    private static Mob BuildMob()
    {
        Mob mob = PlayerLoop.Prefab("Mob").AddComponent<Mob>();
        mob.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.8f, 1f, 1f);
        mob.mySprite = Build.Sprite(mob.transform, "MobSprite", "RoomMob_Mummy");
        return mob;
    }

    private static Chest BuildChest()
    {
        Chest chest = PlayerLoop.Prefab("Chest").AddComponent<Chest>();
        chest.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.8f, 1f, 1f);
        chest.ChestSprite = Build.Sprite(chest.transform, "ChestSprite", "Chest1_Closed");
        return chest;
    }

    // A lock in two halves that fly apart when it opens, each with its white flash.
    private static Lock LockPrefab
    {
        get { return lockPrefab ?? (lockPrefab = NewLock(PlayerLoop.Prefab("Lock").transform)); }
    }

    private static Lock NewLock(Transform t)
    {
        Lock newLock = t.gameObject.AddComponent<Lock>();
        newLock.TopHalfSprite = Build.Sprite(t, "LockTop", "Lock_Top", 0f, 0.1f);
        newLock.BottomHalfSprite = Build.Sprite(t, "LockBottom", "Lock_Bottom", 0f, -0.1f);
        newLock.TopHalfSprite.scale = newLock.BottomHalfSprite.scale = new Vector3(0.3f, 0.2f, 1f);
        newLock.TopHalf = newLock.TopHalfSprite.gameObject.AddComponent<Rigidbody>();
        newLock.BottomHalf = newLock.BottomHalfSprite.gameObject.AddComponent<Rigidbody>();
        newLock.TopHalf.isKinematic = newLock.BottomHalf.isKinematic = true;
        newLock.TopFlash = Build.Sprite(newLock.TopHalfSprite.transform, "LockTopFlash", "Lock_Top", 0f, 0f, -0.01f);
        newLock.BottomFlash = Build.Sprite(newLock.BottomHalfSprite.transform, "LockBottomFlash", "Lock_Bottom", 0f, 0f, -0.01f);
        newLock.TopFlash.GetComponent<Renderer>().enabled = false;
        newLock.BottomFlash.GetComponent<Renderer>().enabled = false;
        newLock.whiteoutMaterial = new Material(Shader.Find("GUI/Text Shader"));
        return newLock;
    }

    private static CorridorArtifact BuildArtifact()
    {
        CorridorArtifact artifact = PlayerLoop.Prefab("CorridorArtifact").AddComponent<CorridorArtifact>();
        artifact.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.8f, 1f, 1f);
        artifact.ArtifactSprite = Build.Sprite(artifact.transform, "ArtifactSprite", "DoodadIndicator");
        for (int i = 0; i < 3; i++)
        {
            artifact.RequirementSprites.Add(Build.Sprite(artifact.transform, "ArtifactRequirement" + (i + 1), "Tile_Key", -0.4f + 0.4f * i, 0.8f, -0.1f));
        }
        return artifact;
    }

    // A trap flies in over the character and drops its payload, unless a match of its tile type breaks it first.
    private static TrapFlyer BuildTrap()
    {
        TrapFlyer trap = PlayerLoop.Prefab("TrapFlyer").AddComponent<TrapFlyer>();
        trap.PerlinParent = Build.Child(trap.transform, "TrapPerlin");
        trap.PayloadSprite = Build.Sprite(trap.PerlinParent.transform, "TrapPayload", "Tile_Key", 0f, 0.9f);
        trap.ReleaseParticles = Build.Particles(trap.PerlinParent.transform, "TrapRelease", 0f, 0.9f);
        trap.SwordEffectPrefab = PlayerLoop.Prefab("SwordTrapEffect").AddComponent<SwordTrapEffect>();
        trap.KeyEffectPrefab = PlayerLoop.Prefab("IceTrapEffect").AddComponent<IceTrapEffect>();
        trap.StaffEffectPrefab = PlayerLoop.Prefab("ShockTrapEffect").AddComponent<ShockTrapEffect>();
        ShieldTrapEffect shield = PlayerLoop.Prefab("DisarmTrapEffect").AddComponent<ShieldTrapEffect>();
        shield.BangParticles = Build.Particles(shield.transform, "DisarmBang");
        trap.ShieldEffectPrefab = shield;
        trap.explodePrefab = Breaky;
        return trap;
    }

    // A mob's shot: hidden while the mob winds up, then its sprite's collider flies to the character and hits the watcher.
    private static ParabolicMovement BuildProjectile()
    {
        ParabolicMovement shot = PlayerLoop.Prefab("EnemyProjectile").AddComponent<ParabolicMovement>();
        shot.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 1f);
        shot.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        shot._sprite = Build.Sprite(shot.transform, "ProjectileSprite", "RoomMob_Mummy_Projectile");
        BoxCollider hitBox = shot._sprite.gameObject.AddComponent<BoxCollider>();
        hitBox.size = new Vector3(0.3f, 0.3f, 1f);
        hitBox.enabled = false;
        Projectile projectile = shot._sprite.gameObject.AddComponent<Projectile>();
        projectile.projectiveSprite = shot._sprite;
        return shot;
    }

    private static Enchant BuildEnchant()
    {
        Enchant enchant = PlayerLoop.Prefab("EnchantIndicator").AddComponent<Enchant>();
        enchant.EnchantParticles = Build.Particles(enchant.transform, "EnchantParticles");
        return enchant;
    }

    private static ItemNotification ItemNotification
    {
        get
        {
            if (itemNotification == null)
            {
                itemNotification = PlayerLoop.Prefab("ItemNotification").AddComponent<ItemNotification>();
                itemNotification.CurrencySprite = Build.Sprite(itemNotification.transform, "ItemNotificationIcon", "Icon_Gold", -0.3f);
                itemNotification.AmountText = Build.Text(itemNotification.transform, "ItemNotificationText", "", 0.2f);
            }
            return itemNotification;
        }
    }

    // A short text over the corridor that fades and goes by itself.
    private static TextMeshPro BuildSmallNotifier()
    {
        TextMeshPro text = PlayerLoop.Prefab("SmallNotifier").AddComponent<TextMeshPro>();
        text.gameObject.AddComponent<FadeText>().SetParams(1f, 0f, 0.4f, 1.2f);
        text.gameObject.AddComponent<DestroyParticles>().time = 2f;
        return text;
    }

    // ---- the end of a run ----

    private static TwentyEndLevel BuildEndLevel()
    {
        TwentyEndLevel end = PlayerLoop.Prefab("TwentyEndLevel").AddComponent<TwentyEndLevel>();
        Transform t = end.transform;
        end.background = Build.Sprite(t, "EndBackground", "EndBackground", 0f, 0f, 1f);
        end.background.scale = new Vector3(10f, 6f, 1f);
        end.WinTextParent = Build.Child(t, "WinTextParent", 0f, 2.2f);
        Build.Text(end.WinTextParent.transform, "EndDistanceHeader", "Distance", 0f, 0.4f);
        end.WinText = Build.Text(end.WinTextParent.transform, "EndDistance", "0");
        end.DungeonBestHeader = Build.Text(t, "DungeonBestHeader", "", 2.5f, 1.2f);
        end.DungeonBestValue = Build.Text(t, "DungeonBestValue", "", 2.5f, 0.6f);
        end.AllTimeBestHeader = Build.Text(t, "AllTimeBestHeader", "All Time Best", -2.5f, 1.2f);
        end.AllTimeBestText = Build.Text(t, "AllTimeBestText", "", -2.5f, 0.6f);
        end.retryDungeonButton = Build.Tappable(t, "RetryButton", -1.2f, -2.6f, -0.1f, 1.6f, 0.5f);
        Build.Text(end.retryDungeonButton.transform, "RetryButtonText", "Retry");
        end.returnHomeButton = Build.Tappable(t, "ReturnHomeButton", 1.2f, -2.6f, -0.1f, 1.6f, 0.5f);
        Build.Text(end.returnHomeButton.transform, "ReturnHomeButtonText", "Return\nHome");
        return end;
    }

    // The rewards, one quest at a time: a rescued character walks on, a mob is revealed between the sidings, an artifact's cube is tapped open, a chest's locks are slid off.
    private static RewardAnimationScreen BuildRewardScreen()
    {
        RewardAnimationScreen screen = PlayerLoop.Prefab("RewardAnimationScreen").AddComponent<RewardAnimationScreen>();
        Transform t = screen.transform;
        screen.rewardSprite = Build.Sprite(t, "RewardSprite", "", 0f, 0.3f, -0.2f);
        screen.rewardName = Build.Text(t, "RewardName", "", 0f, 2.2f);
        screen.rewardText = Build.Text(t, "RewardText", "", 0f, -1.4f);
        screen.rescuedPlatform = Build.Sprite(t, "RescuedPlatform", "RescuePlatform", 0f, -0.6f);
        screen.rescuedSprite = Build.Sprite(t, "RescuedSprite", "", 0f, 0f, -0.1f).gameObject.AddComponent<tk2dSpriteAnimator>();
        screen.returnHomeButton = Build.Tappable(t, "RewardReturnHomeButton", 0f, -2.6f, -0.3f, 1.6f, 0.5f);
        Build.Text(screen.returnHomeButton.transform, "RewardReturnHomeText", "Return\nHome");
        screen.SidingParent = Build.Child(t, "SidingParent", 0f, 0.3f, -0.3f);
        screen.LeftSiding = Build.Sprite(screen.SidingParent.transform, "LeftSiding", "RevealerSiding", -8f);
        screen.RightSiding = Build.Sprite(screen.SidingParent.transform, "RightSiding", "RevealerSiding", 8f);
        screen.SidingOpenParticles = Build.Particles(screen.SidingParent.transform, "SidingOpenParticles");

        FingerTappable cube = Build.Tappable(t, "ArtifactCube", 0f, 0.3f, -0.4f, 1.5f, 1.5f);
        Build.Animation(cube.gameObject, "CubeDrop");
        cube.GetComponent<Collider>().enabled = false;
        screen.cubeBase = cube.gameObject;
        GameObject fractured = PlayerLoop.Prefab("ArtifactCubeShards");
        for (int i = 0; i < 4; i++)
        {
            Build.Add<Rigidbody>(fractured.transform, "CubeShard" + i, (i % 2 - 0.5f) * 0.6f, (i / 2 - 0.5f) * 0.6f);
        }
        screen.fracturedPrefab = fractured;
        screen.crateDestroyParticles = Effect("CrateDestroyParticles");

        TreasureUnlockBar unlock = PlayerLoop.Prefab("TreasureUnlockBar").AddComponent<TreasureUnlockBar>();
        Build.Sprite(unlock.transform, "TreasureSlideBack", "SlideBar", 1.2f, 0f, 0.1f).scale = new Vector3(3f, 0.5f, 1f);
        unlock.theSlideBar = Build.Add<tk2dUIScrollbar>(unlock.transform, "TreasureSlideBar");
        unlock.theSlideBar.scrollBarLength = 2.6f;
        unlock.TheSlider = Build.Sprite(unlock.theSlideBar.transform, "TreasureSlider", "SliderThumb", 0f, 0f, -0.2f);
        unlock.TheSlider.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 1f);
        unlock.sliderUIItem = unlock.TheSlider.gameObject.AddComponent<tk2dUIItem>();
        unlock.theSlideBar.thumbTransform = unlock.TheSlider.transform;
        unlock.theSlideBar.thumbBtn = unlock.sliderUIItem;
        for (int i = 0; i < 3; i++)
        {
            unlock.LockList.Add(NewLock(Build.Child(unlock.transform, "TreasureLock" + (i + 1), 0.7f + 0.8f * i, -1.1f, -0.1f).transform));
        }
        screen.treasureUnlockPrefab = unlock;

        screen.ReminderPanel = QuestPanel(Build.Child(t, "ReminderPanel", 0f, 0f, -5f).transform);
        return screen;
    }

    // A quest shown in a panel (the Helm's, the end screen's and the rewards' reminder).
    private static SingleQuestPanel QuestPanel(Transform root)
    {
        SingleQuestPanel panel = root.gameObject.AddComponent<SingleQuestPanel>();
        root.gameObject.AddComponent<BoxCollider>().size = new Vector3(5.4f, 1.1f, 0.2f);
        panel.BackgroundSprite = Build.Sprite(root, "QuestPanelBack", "QuestPanel", 0f, 0f, 0.05f);
        panel.BackgroundSprite.scale = new Vector3(5.4f, 1.1f, 1f);
        panel.questIcon = Build.Sprite(root, "QuestIcon", "MobRevealerBase", -2.3f, 0f, -0.1f);
        panel.MobSpriteForCollectionLookup = Build.Sprite(root, "MobCollection", "MobRevealerBase");
        panel.CharacterSpriteForCollectionLookup = Build.Sprite(root, "CharacterCollection", "DoodadIndicator");
        panel.MobSpriteForCollectionLookup.GetComponent<Renderer>().enabled = false;
        panel.CharacterSpriteForCollectionLookup.GetComponent<Renderer>().enabled = false;
        panel.QuestTitle = Build.Text(root, "QuestTitle", "", -0.3f, 0.3f);
        panel.questTypeMesh = Build.Text(root, "QuestType", "", 1.6f, -0.3f);
        panel.questDescriptionMesh = Build.Text(root, "QuestDescription", "", -0.3f, -0.2f);
        panel.CloseButton = Build.Tappable(root, "QuestCloseButton", 1.9f, 0.3f, -0.2f, 0.4f, 0.4f);
        Build.Sprite(panel.CloseButton.transform, "QuestCloseCross", "CrossIcon");
        return panel;
    }
}
