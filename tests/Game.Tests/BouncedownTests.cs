using UnityEngine;
using Xunit;

[Collection("In-process engine")]
public class BouncedownTests
{
    [Fact]
    public void BounceRisesThenFallsAndCallsBackAtTheBottom()
    {
        bool hitBottom = false;
        Bouncedown bounce = null;
        InProcess.Load(() =>
        {
            bounce = new GameObject("Coin").AddComponent<Bouncedown>();
            bounce.callback = () => hitBottom = true;
        });

        PlayerLoop.Run(0.4f);
        Assert.InRange(bounce.transform.position.y, 0.5f, 1f);
        Assert.False(hitBottom);

        PlayerLoop.Run(1.2f);
        Assert.True(hitBottom);
        Assert.Equal(-3f, bounce.transform.position.y, 3);
    }
}
