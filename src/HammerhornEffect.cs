using System.Collections;
using UnityEngine;

public class HammerhornEffect : MonoBehaviour
{
    public tk2dSprite HornSprite;

    void Start()
    {
        transform.position = (InteractionController.Get().CharacterParent.position + new Vector3(0, 1f, 0)).OnLayer(Layers.CorridorNotifications);
        StartCoroutine(DoHorn());
    }

    IEnumerator DoHorn()
    {
        Jukebox.Get().Play("Hammerhorn");
        Fricter.Get().RequestFriction(Fricter.Get().BackupHornPrefire, 1f, JuicePriority.OutragouslyImportant);
        iTween.PunchScale(HornSprite.gameObject, iTween.Hash("amount", new Vector3(1f, 1f, 0f), "time", 1f, "ignoretimescale", true));

        yield return StartCoroutine(Helpers.WaitForRealSeconds(1f));

        CorridorFlash flash = Instantiate(PrefabManager.Get().CorridorFlashPrefab);
        flash.targetAlpha = 0.8f;
        flash.timeAlphaHold = 0.1f;
        flash.alphaTimeIn = 0.02f;
        flash.alphaTimeOut = 0.4f;
        flash.Go(Color.white);
        Shaker.Get().RequestCameraShake(new Vector3(0.6f, 0.6f, 0), 0.5f, JuicePriority.OutragouslyImportant, true);

        foreach (Mob mob in FindObjectsOfType<Mob>())
        {
            float x = mob.transform.position.x;
            if (!mob.Handled && x > Locator.LevelFailPosition().x && x < Locator.RankUpPosition().x)
            {
                Attack blow = new Attack(AttackSource.SwordTile);
                blow.PresetDamage = (int)(mob.StartHP * 10);
                mob.Hit(blow);
            }
        }
        QuestObserver.Get().NotifyHammerhornUse(new HammerhornData());

        HornSprite.gameObject.AddComponent<FadeSprite>().SetParams(1, 0, 0.5f);
        yield return new WaitForSeconds(1f);

        InteractionController.Get().HammerhornProtect = false;
        Destroy(gameObject);
    }
}
