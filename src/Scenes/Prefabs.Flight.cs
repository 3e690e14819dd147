using UnityEngine;

// The end of the game: the Helm's "go?" confirmer, the preflight (rowing back through the dungeons, tapping up the wind, the flight)
// and the flight's credits (balloons the crew's teams knock down) up to the very end and its rewind.
public static partial class Prefabs
{
    private static GoConfirmer goConfirmer;

    // Made where the Helm's GUI stood (DungeonSelectGui moves itself away).
    public static GoConfirmer GoConfirmer
    {
        get
        {
            if (goConfirmer != null)
            {
                return goConfirmer;
            }
            goConfirmer = PlayerLoop.Prefab("GoConfirmer").AddComponent<GoConfirmer>();
            Transform t = goConfirmer.transform;
            Build.Sprite(t, "GoConfirmerBack", "Panel", 0f, 0f, 0.5f);
            Build.Text(t, "GoConfirmerHeader", "Take Flight", 0f, 1f);
            Build.Text(t, "GoConfirmerWords", "Leave the river for good?", 0f, 0.3f);
            goConfirmer.ConfirmGo = Build.Tappable(t, "ConfirmGo", -1f, -0.8f, -0.1f, 1.6f, 0.5f);
            Build.Text(goConfirmer.ConfirmGo.transform, "ConfirmGoText", "Go");
            goConfirmer.CancelGo = Build.Tappable(t, "CancelGo", 1f, -0.8f, -0.1f, 1.6f, 0.5f);
            Build.Text(goConfirmer.CancelGo.transform, "CancelGoText", "Cancel");
            goConfirmer.PreflightPrefab = Preflight();
            return goConfirmer;
        }
    }

    // Put under CameraParent at local z 460 (world z -40), in front of the ark and its GUIs.
    private static PreflightRunner Preflight()
    {
        PreflightRunner runner = PlayerLoop.Prefab("PreflightRunner").AddComponent<PreflightRunner>();
        Transform t = runner.transform;
        runner.LowerBar = Build.Sprite(t, "LowerBar", "Blackout", 0f, -8f, 0f);
        runner.LowerBar.scale = new Vector3(30f, 3f, 1f);
        runner.UpperBar = Build.Sprite(t, "UpperBar", "Blackout", 0f, 8f, 0f);
        runner.UpperBar.scale = new Vector3(30f, 3f, 1f);
        runner.FadeToBlacker = Build.Sprite(t, "FadeToBlacker", "Blackout", 0f, 0f, 1f);
        runner.FadeToBlacker.scale = new Vector3(40f, 40f, 1f);
        runner.FadeToBlacker.color = Color.black.WithA(0f);
        runner.CurrentBoatSpeed = 1.5f;

        runner.WindTapParent = Build.Child(t, "WindTapParent", 0f, 0f, -1f);
        // Big enough to stay under the finger while the taps shake the camera and the runner.
        runner.WindButton = Build.Button(runner.WindTapParent.transform, "WindButton", "Blow", 0f, -1.5f);
        runner.WindButton.tappable.GetComponent<BoxCollider>().size = new Vector3(3f, 1.5f, 1f);
        runner.ProgressBar = Build.Add<tk2dUIProgressBar>(runner.WindTapParent.transform, "WindProgress", 0f, -0.6f);
        runner.ProgressBar.BackgroundSprite = Build.Sprite(runner.ProgressBar.transform, "WindProgressBack", "ProgressBack", 0f, 0f, 0.01f);
        runner.ProgressBar.clippedSpriteBar = Build.Sprite<tk2dClippedSprite>(runner.ProgressBar.transform, "WindProgressBar", "ProgressBar");
        runner.PunchMesh = Build.Text(runner.WindTapParent.transform, "PunchMesh", "", 0f, 1.2f);
        runner.PunchMesh.color = runner.PunchMesh.color.WithA(0f);
        runner.WindTapParent.SetActive(false);

        runner.Harkener = Build.Sprite(t, "Harkener", "Harkener", 0f, 2f, 0.5f).gameObject;
        runner.HarkenerParticles = Build.Particles(runner.Harkener.transform, "HarkenerParticles");
        runner.Harkener.SetActive(false);
        runner.FirstBreathParticles = Build.Particles(t, "FirstBreathParticles");
        runner.FirstBreathParticles.gameObject.SetActive(false);
        runner.GoParticles = Build.Particles(t, "GoParticles");
        runner.GoParticles.gameObject.SetActive(false);
        runner.tapParticles = PlayerLoop.Prefab("WindTapParticles").AddComponent<ParticleSystem>();

        runner.TakeFlightX = Build.Curve(0f, 1f);
        runner.TakeFlightY = Build.Curve(0f, 1f);
        runner.TakeFlightRot = Build.Curve(0f, 20f);
        runner.FlightRunnerPrefab = Flight();
        return runner;
    }

    // FlightRun moves itself (and the camera) up to y=1000, out of the river's way.
    private static FlightRunner Flight()
    {
        FlightRunner flight = PlayerLoop.Prefab("FlightRunner").AddComponent<FlightRunner>();
        Transform t = flight.transform;
        Animation flyAway = Build.Animation(flight.gameObject, "FlyAway", "LandscapeFlyAway");
        flyAway.clip = flyAway.GetClip("FlyAway");
        flight.BarBack = Build.Sprite(t, "FlightBarBack", "FlightBar", 4f, 0f, -5f);
        flight.HeaderSprite = Build.Sprite(t, "FlightHeader", "FlightHeader", 4f, flight.YStart, -5.1f);
        flight.warningback = Build.Sprite(t, "WarningBack", "WarningBack", 0f, 2f, -5f);
        flight.warningback.GetComponent<Renderer>().enabled = false;
        flight.WarningText = Build.Text(t, "WarningText", "Pirates Ahead!", 0f, 2f, -5.1f);
        flight.WarningText.GetComponent<Renderer>().enabled = false;

        CreditBaloon baloon = flight.BaloonPrefab = PlayerLoop.Prefab("CreditBaloon").AddComponent<CreditBaloon>();
        baloon.transform.position = new Vector3(2f, 1001.5f, -5f);
        baloon.PayloadSprite = Build.Sprite(baloon.transform, "CreditPayload", "AirshipPayload_Empty", 0f, -0.6f);
        baloon.FirstLine = Build.Text(baloon.transform, "CreditFirstLine", "", 0f, 0.6f);
        baloon.SecondLine = Build.Text(baloon.transform, "CreditSecondLine", "", 0f, 0.3f);
        baloon.ThirdLine = Build.Text(baloon.transform, "CreditThirdLine", "", 0f, 0f);
        baloon.FourthLine = Build.Text(baloon.transform, "CreditFourthLine", "", 0f, -0.3f);
        baloon.SingleLine = Build.Text(baloon.transform, "CreditSingleLine", "", 0f, 0.2f);

        flight.TheAttacker = Build.Add<TeamAttacker>(t, "TeamAttacker");
        flight.TheAttacker.ShoutText = Build.Text(flight.TheAttacker.transform, "AttackerShout", "", -1f, -1.5f, -5f);
        flight.TheAttacker.ShoutText.color = flight.TheAttacker.ShoutText.color.WithA(0f);
        flight.TheAttacker.AttackerPrefab = PlayerLoop.Prefab("CreditAttacker").AddComponent<tk2dSprite>();

        VeryEnder ender = flight.VeryEnder = Build.Add<VeryEnder>(t, "VeryEnder", 0f, 0f, -20f);
        Build.Sprite(ender.transform, "VeryEnderBack", "Blackout", 0f, 0f, 1f).scale = new Vector3(40f, 40f, 1f);
        ender.CongratsLine = Build.Text(ender.transform, "CongratsLine", "Congratulations", 0f, 1.8f);
        ender.BuiltABoatLine = Build.Text(ender.transform, "BuiltABoatLine", "You Built A Boat", 0f, 1f);
        ender.EndingLine = Build.Text(ender.transform, "EndingLine", "", 0f, 0.2f);
        ender.LucaLine = Build.Text(ender.transform, "LucaLine", "Thank you for playing", 0f, -0.6f);
        ender.RewindButton = Build.Button(ender.transform, "RewindButton", "Rewind", 0f, -1.8f, -0.1f);
        Resetter(Build.Child(ender.transform, "EnderResetter", 0f, 0f, -0.5f).transform);
        ender.gameObject.SetActive(false);
        return flight;
    }
}
