using System;
using UnityEngine;

// The 14 tutorials (PrefabManager.TutorialPrefabs[i] is tutorial i+1): two sayers that pop up and talk, a fader that dims the
// screen, an occluder that stops taps reaching what lies behind, and the hints each tutorial's own script shows.
public static partial class Prefabs
{
    private static TutorialBase[] tutorials;

    static partial void FillTutorials(PrefabManager pm)
    {
        if (tutorials == null)
        {
            tutorials = new[]
            {
                Tutorial<Tutorial01EnterDungeon>(1, (s, t) => { s.HintSprite = Hint(t, "HintSprite"); s.ButtonHintParticles = HintParticles(t, "ButtonHintParticles"); }),
                Tutorial<Tutorial02Encounters>(2, (s, t) =>
                {
                    s.HorizontalAdviceMask = Build.Sprite(t, "HorizontalAdviceMask", "AdviceMask", 0f, -1f, 1.8f).gameObject;
                    s.VerticalAdviceMask = Build.Sprite(t, "VerticalAdviceMask", "AdviceMask", 1f, -1f, 1.8f).gameObject;
                    s.HorizontalAdviceMask.SetActive(false);
                    s.VerticalAdviceMask.SetActive(false);
                    s.FingerNotifierSprite = Hint(t, "FingerNotifier");
                    s.HintSprite = Hint(t, "HintSprite");
                }),
                Tutorial<Tutorial03GoodHit>(3, null),
                Tutorial<Tutorial04Treasure>(4, null),
                Tutorial<Tutorial05HowLong>(5, null),
                Tutorial<Tutorial06FirstLoss>(6, null),
                Tutorial<Tutorial07CantCross>(7, null),
                Tutorial<Tutorial08CrateOpen>(8, (s, t) => { s.HintOne = Hint(t, "HintOne"); s.HintTwo = Hint(t, "HintTwo"); }),
                Tutorial<Tutorial09NextSegement>(9, null),
                Tutorial<Tutorial10SecondEnter>(10, (s, t) => s.ButtonHintParticles = HintParticles(t, "ButtonHintParticles")),
                Tutorial<Tutorial11ShieldTile>(11, (s, t) => { s.HintOne = Hint(t, "HintOne"); s.HintTwo = Hint(t, "HintTwo"); }),
                Tutorial<Tutorial12PowerAndThought>(12, null),
                Tutorial<Tutorial13Traps>(13, (s, t) => { s.HintOne = Hint(t, "HintOne"); s.HintTwo = Hint(t, "HintTwo"); }),
                Tutorial<Tutorial14RowRow>(14, null),
            };
        }
        pm.TutorialPrefabs.AddRange(tutorials);
    }

    private static TutorialBase Tutorial<T>(int number, Action<T, Transform> extras) where T : MonoBehaviour
    {
        TutorialBase tutorial = PlayerLoop.Prefab("Tutorial" + number.ToString("00")).AddComponent<TutorialBase>();
        Transform t = tutorial.transform;
        tutorial.occluder = Build.Child(t, "TutorialOccluder", 0f, 0f, 0.5f).AddComponent<BoxCollider>();
        ((BoxCollider)tutorial.occluder).size = new Vector3(40f, 40f, 1f);
        tutorial.occluder.enabled = false;
        tutorial.FaderSprite = Build.Sprite(t, "TutorialFader", "Blackout", 0f, 0f, 1f);
        tutorial.FaderSprite.scale = new Vector3(40f, 40f, 1f);
        tutorial.FaderSprite.color = Color.black.WithA(0f);
        // Init swaps the two: the object in SkeletonSayer ends up as the zombie on the right, the other as the skeleton on the left.
        tutorial.SkeletonSayer = Sayer(t, "ZombieSayer", "RoomMob_Zombie", 3f);
        tutorial.ZombieSayer = Sayer(t, "SkeletonSayer", "RoomMob_Skeleton", -3f);
        T script = tutorial.gameObject.AddComponent<T>();
        if (extras != null)
        {
            extras(script, t);
        }
        return tutorial;
    }

    private static TutorialSayer Sayer(Transform parent, string name, string spriteName, float x)
    {
        TutorialSayer sayer = Build.Add<TutorialSayer>(parent, name, x, -9f, -1f);
        sayer.DormantPosition = new Vector3(x, -9f, -1f);
        sayer.LivePosition = new Vector3(x, -1.2f, -1f);
        sayer.characterSprite = Build.Sprite(sayer.transform, name + "Sprite", spriteName);
        sayer.theMesh = Build.Text(sayer.transform, name.Replace("Sayer", "Says"), "", 0f, 1f);
        return sayer;
    }

    private static tk2dSprite Hint(Transform parent, string name)
    {
        tk2dSprite hint = Build.Sprite(parent, name, name, 0f, 0f, -0.5f);
        hint.color = hint.color.WithA(0f);
        return hint;
    }

    private static ParticleSystem HintParticles(Transform parent, string name)
    {
        ParticleSystem particles = Build.Particles(parent, name);
        particles.gameObject.SetActive(false);
        return particles;
    }
}
