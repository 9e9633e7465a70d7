using TMPro;
using UnityEngine;
using Xunit;

public class BuildTests : SceneTest
{
    [Fact]
    public void RulerTriggerRaisesAddToDistanceHeardThroughAListener()
    {
        FloatVariable distance = Float(), delta = Float(), dificultyDelta = Float();
        GameEvent addToDistance = Event();
        var counter = Spawn<DistanceCounter>(c =>
        {
            c.distance = distance;
            c.deltaDistance = delta;
            c.dificultyDeltaDistance = dificultyDelta;
            c.addToDistance = addToDistance;
        });
        FloatVariable dificulty = Float(3);
        var signal = Spawn<DistanceSignal>(s =>
        {
            s.signal = new GameObject("signal");
            s.signal.AddComponent<TextMeshProUGUI>();
            s.lastSignal = new GameObject("last");
            s.dificulty = dificulty;
        });
        Listen(addToDistance, signal.ShowSignal);
        EngineHost.RunFrames(1);

        counter.SendMessage("OnTriggerEnter2D", Tagged("Ruler"));

        Assert.Equal(1, distance.value);
        Assert.Equal(1, delta.value);
        Assert.Equal(1, dificultyDelta.value);
        Assert.True(signal.signal.activeSelf);
        EngineHost.RunSeconds(1.6f);
        Assert.False(signal.signal.activeSelf);
    }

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
