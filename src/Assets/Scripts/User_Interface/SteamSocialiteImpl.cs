using System.Collections;
using UnityEngine;
using Steamworks;

public class SteamSocialiteImpl : SocialiteImplBase
{
    private bool steamRunning;

    public override void Init()
    {
        steamRunning = SteamAPI.Init();
        if (!steamRunning)
        {
            Debug.Log("Steam is not running: achievements will not be reported");
            return;
        }
        StartCoroutine(ReadyNextFrame());
    }

    // Socialite listens for ReadyToReport only once Init has returned.
    IEnumerator ReadyNextFrame()
    {
        yield return 0;
        FireReadyToReport();
    }

    public override void ReportAchievement(string p)
    {
        if (!steamRunning)
        {
            Debug.Log("Steam is not running: achievement " + p + " not reported");
        }
    }
}
