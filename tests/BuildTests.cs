/*
 * Checks that CloseSignal.ShowSignal shows its signal object at once, adds one to the shared close
 * count, and hides the object between 0.9 and 1.1 simulated seconds later.
 */
using UnityEngine;
using Xunit;

public class BuildTests : SceneTest
{
    [Fact]
    public void CloseSignalShowsAndHidesAfterOneSecond()
    {
        IntVariable closeCount = Int();
        var close = Spawn<CloseSignal>(c =>
        {
            c.signal = new GameObject("close");
            c.isClose = Bool(true);
            c.currentCloseAmmount = closeCount;
        });
        EngineHost.RunFrames(1);

        close.ShowSignal();

        Assert.True(close.signal.activeSelf);
        Assert.Equal(1, closeCount.value);
        EngineHost.RunSeconds(0.9f);
        Assert.True(close.signal.activeSelf);
        EngineHost.RunSeconds(0.2f);
        Assert.False(close.signal.activeSelf);
    }
}
