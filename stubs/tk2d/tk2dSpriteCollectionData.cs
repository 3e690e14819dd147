// Stand-in for 2D Toolkit's tk2dSpriteCollectionData and tk2dSpriteDefinition (sprite plug-in): a list of sprite names, any name valid, art a blank placeholder.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
    private static tk2dSpriteCollectionData shared;

    [SerializeField]
    private List<string> m_SpriteNames = new List<string>();

    // The one collection every sprite uses unless it is given another; a plain object, on no GameObject.
    public static tk2dSpriteCollectionData Default
    {
        get { return shared ?? (shared = new tk2dSpriteCollectionData()); }
    }

    // Ids are handed out in the order names are first seen.
    internal int IdFor(string name)
    {
        name = name ?? "";
        int id = m_SpriteNames.IndexOf(name);
        if (id < 0)
        {
            m_SpriteNames.Add(name);
            id = m_SpriteNames.Count - 1;
        }
        return id;
    }

    internal string NameOf(int id)
    {
        return id >= 0 && id < m_SpriteNames.Count ? m_SpriteNames[id] : "";
    }
}

public class tk2dSpriteDefinition
{
    public string name = "";

    // The four corners of a unit square: bottom left, bottom right, top left, top right.
    public Vector2[] uvs = new[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };

    // Nominal size in world units (the placeholder art is a 1x1 square).
    public Vector2 size = new Vector2(1f, 1f);
}
