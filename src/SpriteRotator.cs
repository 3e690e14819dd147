using UnityEngine;
using System.Collections.Generic;

public class SpriteRotator : MonoBehaviour {

    public List<tk2dSprite> Sprites;
    public float TimePerSprite = 0.25f;

    int current;
    float timeShowing;

    void Start () {
        ShowOnly(current);
    }

    void Update () {
        timeShowing += Time.deltaTime;
        if (timeShowing < TimePerSprite) {
            return;
        }
        timeShowing = 0;
        current = (current + 1) % Sprites.Count;
        ShowOnly(current);
    }

    void ShowOnly(int index) {
        for (int i = 0; i < Sprites.Count; i++) {
            Sprites[i].GetComponent<Renderer>().enabled = i == index;
        }
    }

    internal void SetColors(Color c) {
        foreach (tk2dSprite sprite in Sprites) {
            sprite.color = c;
        }
    }
}
