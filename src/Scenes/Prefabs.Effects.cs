using System.Collections.Generic;
using UnityEngine;

// Small prefabs: particles that destroy themselves, the sleeper's z's, the crew that wanders the ark.
public static partial class Prefabs
{
    private static readonly Dictionary<string, ParticleSystem> particles = new Dictionary<string, ParticleSystem>();
    private static Jukebox jukebox;
    private static Zee zee;
    private static BoatMob boatMob;

    public static ParticleSystem Particles(string name)
    {
        if (!particles.TryGetValue(name, out ParticleSystem system))
        {
            system = particles[name] = PlayerLoop.Prefab(name).AddComponent<ParticleSystem>();
            system.gameObject.AddComponent<DestroyParticles>();
        }
        return system;
    }

    // The sounds and music the scripts name, as blank clips.
    public static Jukebox Jukebox
    {
        get
        {
            if (jukebox != null)
            {
                return jukebox;
            }
            jukebox = PlayerLoop.Prefab("Jukebox").AddComponent<Jukebox>();
            jukebox.SoundSource = jukebox.gameObject.AddComponent<AudioSource>();
            jukebox.MusicSource = Build.Add<AudioSource>(jukebox.transform, "Music");
            const string names = "AnchorDown AnchorUp ArtifactBigHit ArtifactOpen ArtifactSmallHit ArtifactWind BoatTurn BulbBreak ChestLoot ChoirAah "
                + "ClothTear Denied Dodge Drink DustGet FastArrowArrive FireballHit FireballThrow Footstep FreezeStart GoodTap HeavyTileImpact IceBreak "
                + "IceCrack1 IceCrack2 InitialWaves ItemUse ItemUse2 Jump KeyTry LightTileImpact MagicFail MiniJump MobMoney ModifierAdded ModifierChange "
                + "MonsterRecruit NewArrowArrive OfferingDecided OrganicNav31 PirateAlarm PlayerFreeze PlayerWasHit QualityAscender QuestComplete "
                + "RealCorkFinal Register RevealerHit RevealerOpen RevealerTweenIn SecondCoinDrop Shock SoftWoosh03 SpeechBase SwishIn SwishOut "
                + "ThreeSecondOffering TransitionIn TwoSecondOffering VeryShortGlassBreak WhooshDrop poof_organic_03 poof_organic_05 quietclickmod "
                + "MobHit MobDeath Hammerhorn TileArrival CrateBreak TileBreak Row OverworldMusic1 WinLoop AlexRun SewerRun AnotherBattle WhitRun FleaHackedLoop";
            foreach (string name in names.Split(' '))
            {
                jukebox.Clips.Add(new AudioClip { name = name });
            }
            return jukebox;
        }
    }

    public static Zee Zee
    {
        get
        {
            if (zee == null)
            {
                zee = PlayerLoop.Prefab("Zee").AddComponent<Zee>();
                zee.zeeText = Build.Text(zee.transform, "ZeeText", "z");
            }
            return zee;
        }
    }

    public static BoatMob BoatMob
    {
        get
        {
            if (boatMob == null)
            {
                boatMob = PlayerLoop.Prefab("BoatMob").AddComponent<BoatMob>();
                boatMob.mySprite = Build.Sprite(boatMob.transform, "BoatMobSprite", "RoomMob_Skeleton");
            }
            return boatMob;
        }
    }
}
