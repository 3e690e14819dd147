using System.IO;
using TMPro;
using UnityEngine;

// What the scene builders share: named objects under a parent, with the components the scripts look for. Art is a blank placeholder.
public static class Build
{
    public static GameObject Child(Transform parent, string name, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    public static T Add<T>(Transform parent, string name, float x = 0f, float y = 0f, float z = 0f) where T : Component
    {
        return Child(parent, name, x, y, z).AddComponent<T>();
    }

    public static tk2dSprite Sprite(Transform parent, string name, string spriteName, float x = 0f, float y = 0f, float z = 0f)
    {
        tk2dSprite sprite = Add<tk2dSprite>(parent, name, x, y, z);
        sprite.SetSprite(spriteName);
        return sprite;
    }

    public static T Sprite<T>(Transform parent, string name, string spriteName, float x = 0f, float y = 0f, float z = 0f) where T : tk2dBaseSprite
    {
        T sprite = Add<T>(parent, name, x, y, z);
        sprite.SetSprite(spriteName);
        return sprite;
    }

    public static TextMeshPro Text(Transform parent, string name, string text = "", float x = 0f, float y = 0f, float z = -0.01f)
    {
        TextMeshPro mesh = Add<TextMeshPro>(parent, name, x, y, z);
        mesh.text = text;
        return mesh;
    }

    // A tappable: a FingerTappable with a box collider of the given size (a unit box by default).
    public static FingerTappable Tappable(Transform parent, string name, float x = 0f, float y = 0f, float z = 0f, float width = 1f, float height = 1f)
    {
        FingerTappable tappable = Add<FingerTappable>(parent, name, x, y, z);
        tappable.gameObject.AddComponent<BoxCollider>().size = new Vector3(width, height, 1f);
        return tappable;
    }

    // A button: a tappable with its sprite and a text child called NAMEText.
    public static SimpleButton Button(Transform parent, string name, string text, float x = 0f, float y = 0f, float z = 0f)
    {
        FingerTappable tappable = Tappable(parent, name, x, y, z, 1.6f, 0.5f);
        tk2dSprite sprite = tappable.gameObject.AddComponent<tk2dSprite>();
        sprite.SetSprite("NormalButton");
        return new SimpleButton { tappable = tappable, ButtonSprite = sprite, ButtonText = Text(tappable.transform, name + "Text", text) };
    }

    public static Animation Animation(GameObject go, params string[] clipNames)
    {
        Animation animation = go.AddComponent<Animation>();
        foreach (string clipName in clipNames)
        {
            animation.AddClip(new AnimationClip(), clipName);
        }
        return animation;
    }

    public static ParticleSystem Particles(Transform parent, string name, float x = 0f, float y = 0f, float z = 0f)
    {
        return Add<ParticleSystem>(parent, name, x, y, z);
    }

    public static AnimationCurve Curve(float from, float to)
    {
        return AnimationCurve.Linear(0f, from, 1f, to);
    }

    public static TextAsset Data(string fileName)
    {
        return new TextAsset(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Data", fileName + ".json")));
    }
}
