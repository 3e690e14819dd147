using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class CorridorArtifact : CorridorCollidable
{
    public string ContainedArtifact;
    public tk2dSprite ArtifactSprite;
    public List<tk2dSprite> RequirementSprites;

    private static readonly TileType[] AcceptedTypes = { TileType.Sword, TileType.Staff, TileType.Key, TileType.Shield };
    private List<TileType> requirements = new List<TileType>();

    void Start()
    {
        foreach (tk2dSprite requirementSprite in RequirementSprites)
        {
            TileType required = AcceptedTypes[Random.Range(0, AcceptedTypes.Length)];
            requirements.Add(required);
            requirementSprite.SetSprite(required.GetSpriteForTileType());
        }
    }

    public bool WillAccept(TileType t)
    {
        return !Handled && requirements.Contains(t);
    }

    public bool NotifyTiles(MatchAttack withAttack)
    {
        int index = requirements.IndexOf(withAttack.tileType);
        if (Handled || index < 0)
        {
            return false;
        }

        requirements[index] = TileType.None;
        tk2dSprite fedSprite = RequirementSprites[index];
        fedSprite.gameObject.AddComponent<FadeSprite>().SetParams(1, 0.2f, 0.2f);
        iTween.PunchScale(fedSprite.gameObject, iTween.Hash("amount", new Vector3(0.5f, 0.5f, 0f), "time", 0.3f));
        Jukebox.Get().PlayWithPitch("ArtifactSmallHit", 1, Random.Range(0.9f, 1.1f));

        if (requirements.Exists(r => r != TileType.None))
        {
            return false;
        }

        Handled = true;
        QuestObserver.Get().NotifyArtifactFound(new ArtifactFoundData() { ArtifactName = ContainedArtifact });

        Quest quest = Dungeon.GetCurrentDungeon().CurrentlyIncludedQuests.Find(q => q.UnlockInformation == ContainedArtifact);
        ArtifactSprite.SetSprite(quest.RewardSprite);
        iTween.MoveBy(ArtifactSprite.gameObject, iTween.Hash("y", 1.2f, "time", 1f, "easetype", iTween.EaseType.easeOutCirc));
        FadeSprite artifactFade = ArtifactSprite.gameObject.AddComponent<FadeSprite>();
        artifactFade.SetParams(1, 0, 0.4f);
        artifactFade.fadeDelay = 1.2f;
        foreach (tk2dSprite requirementSprite in RequirementSprites)
        {
            requirementSprite.gameObject.AddComponent<FadeSprite>().SetParams(0.2f, 0, 0.2f);
        }

        TextMeshPro foundText = Instantiate(PrefabManager.Get().GenericSmallNotifier);
        foundText.text = ContainedArtifact + "!";
        foundText.transform.position = (transform.position + new Vector3(0, 1.6f, 0)).OnLayer(Layers.CorridorNotifications);
        Jukebox.Get().Play("ArtifactOpen");
        Shaker.Get().RequestCameraShake(new Vector3(0.3f, 0.3f, 0), 0.3f, JuicePriority.VeryImportant, true);
        return true;
    }
}
