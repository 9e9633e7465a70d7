/*
 * Drives the gameplay scripts through EngineHost's simulated frames and seconds, wiring each one
 * to fresh shared variables and events and checking the results by value. Per-section helpers
 * build a small scene, keep its variables in fields for the test to read, and count raised events
 * in one-element arrays. Each test then advances time, fires triggers, swipes or events, and
 * asserts the resulting positions, values and counts. The sections cover background scrolling,
 * distance and difficulty, crumb spawning, eating and score, and the trip combo with its time and
 * camera effects.
 */
using System.Collections.Generic;
using System.Linq;
using EZCameraShake;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class GameplayCoreTests : SceneTest
{
    /// <summary>
    /// Returns a one-element array that the listener increments, so the caller still reads the
    /// count after later raises; a returned int would be a copied snapshot.
    /// </summary>
    private static int[] Count(GameEvent e)
    {
        var n = new int[1];
        Listen(e, () => n[0]++);
        return n;
    }

    /// <summary>
    /// Builds a Skin holding the given background and crumb table, then an inventory with that skin
    /// equipped, for components that take a skin inventory.
    /// </summary>
    private static SkinInventory Skins(Background bg = null, CrumbSpawnTable table = null)
    {
        Skin skin = EngineHost.LoadAsset<Skin>("", s => { s.background = bg; s.crumbTable = table; });
        return EngineHost.LoadAsset<SkinInventory>("", i => i.currentEquipSkin = skin);
    }

    // ---- J1: background

    private static BackgroundManager Backdrop(BoolVariable loaded, BoolVariable scrolling, bool loads)
    {
        // There are two layers with parallax factors 0.5 and 1. When loads is false the loader is
        // disabled and its background is set beforehand, so the bundles never report loaded and
        // the manager has to fall back on its time limit.
        Background bg = EngineHost.LoadAsset<Background>("", b =>
        {
            b.layer.AddRange(new Sprite[] { null, null });
            b.parallaxSpeed.AddRange(new[] { 0.5f, 1f });
        });
        Spawn<BackgroundAssetLoader>(l =>
        {
            l.skinInventory = Skins(bg); l.bundlesLoaded = loaded;
            l.currentBackground = loads ? null : bg; l.enabled = loads;
        });
        return Spawn<BackgroundManager>(m =>
        {
            m.globalScroolSpeed = Float(4); m.isScrolling = scrolling; m.bgScale = 1; m.bundlesLoaded = loaded;
        });
    }

    /// <summary>
    /// Gives the world x of each ScrollBackground under root in GetComponentsInChildren order,
    /// rounded to two places so that float drift doesn't break exact comparisons.
    /// </summary>
    private static float[] Xs(Component root)
    {
        return root.GetComponentsInChildren<ScrollBackground>().Select(s => (float)System.Math.Round(s.transform.position.x, 2)).ToArray();
    }

    [Fact]
    public void BackgroundScrollsTheSkinsLayersWithParallaxAndWraps()
    {
        BoolVariable loaded = Bool(), scrolling = Bool();
        BackgroundManager manager = Backdrop(loaded, scrolling, true);
        EngineHost.RunFrames(3);

        Assert.True(loaded.value);
        Assert.Equal(new[] { 0, 0, 22.26f, 22.26f }, Xs(manager));
        scrolling.value = true;
        EngineHost.RunSeconds(1);
        // Global speed 4 times parallax 0.5 and 1 over one second moves the layers 2 and 4 units
        // left: the two at 0 go to -2 and -4, and the two at 22.26 go to 20.26 and 18.26.
        Assert.Equal(new[] { -2, -4, 20.26f, 18.26f }, Xs(manager));

        scrolling.value = false;
        Transform layer = manager.GetComponentInChildren<ScrollBackground>().transform;
        // With scrolling off, the first layer pushed to -22.3 is wrapped forward by 44.52, twice
        // 22.26 (-22.3 + 44.52 = 22.22), while the other layers stay where they were.
        layer.position = new Vector2(-22.3f, 0);
        EngineHost.RunSeconds(0.5f);
        Assert.Equal(new[] { 22.22f, -4, 20.26f, 18.26f }, Xs(manager));
    }

    [Fact]
    public void BackgroundSpawnsAtTheOneSecondLimitIfBundlesNeverLoad()
    {
        BoolVariable loaded = Bool();
        Backdrop(loaded, Bool(), false);

        // There is nothing at 0.9 s, but by 1.1 s BG1 exists with both layers, even though loaded
        // never became true.
        EngineHost.RunSeconds(0.9f);
        Assert.Null(GameObject.Find("BG1"));
        EngineHost.RunSeconds(0.2f);
        Assert.Equal(2, GameObject.Find("BG1").GetComponentsInChildren<ScrollBackground>().Length);
    }

    // ---- J2: distance and difficulty

    private FloatVariable difDelta, dificulty, speed;
    private DistanceSignal signal;
    private int[] changes;

    /// <summary>
    /// Difficulty and scroll speed both start at 1. The distance signal and the change counter both
    /// listen to the difficulty-changed event, and the variables stay in fields for the tests.
    /// </summary>
    private DistanceToDificulty Levels()
    {
        difDelta = Float(); dificulty = Float(1); speed = Float(1);
        GameEvent changed = Event();
        var levels = Spawn<DistanceToDificulty>(d =>
        {
            d.dificultyDeltaDistance = difDelta; d.dificulty = dificulty; d.globalScrollSpeed = speed;
            d.slowMotion = Bool(); d.dificultyChanged = changed;
        });
        signal = Spawn<DistanceSignal>(s =>
        {
            s.signal = new GameObject("signal");
            s.signal.AddComponent<TextMeshProUGUI>();
            s.lastSignal = new GameObject("last");
            s.lastSignal.SetActive(false);
            s.dificulty = dificulty;
        });
        Listen(changed, signal.ShowSignal);
        changes = Count(changed);
        return levels;
    }

    [Fact]
    public void RulersCountDistanceAndDifficultyRisesOnceWithItsSignal()
    {
        FloatVariable distance = Float(), delta = Float();
        GameEvent add = Event();
        int[] adds = Count(add);
        Levels();
        var counter = Spawn<DistanceCounter>(c =>
        {
            c.distance = distance; c.deltaDistance = delta; c.dificultyDeltaDistance = difDelta; c.addToDistance = add;
        });
        EngineHost.RunFrames(1);

        // Each ruler entry adds 1 to each of the three distances and raises the add event once, so
        // three rulers give 3 everywhere.
        for (int i = 0; i < 3; i++) counter.SendMessage("OnTriggerEnter2D", Tagged("Ruler"));
        Assert.Equal(new[] { 3f, 3f, 3f, 3f }, new[] { distance.value, delta.value, difDelta.value, adds[0] });

        // A difficulty distance of 50 lifts difficulty from 1 to 2 within two frames, raising one
        // change and setting scroll speed to 1.15. The signal shows with green 0.85 and is hidden
        // again 1.6 s later.
        difDelta.value = 50;
        EngineHost.RunFrames(2);
        Assert.Equal(new[] { 2f, 1.15f, 1f }, new[] { dificulty.value, speed.value, changes[0] });
        Assert.True(signal.signal.activeSelf);
        Assert.Equal(0.850f, signal.signal.GetComponent<TextMeshProUGUI>().color.g);
        EngineHost.RunSeconds(1.6f);
        Assert.False(signal.signal.activeSelf);
    }

    [Fact]
    public void SignalYellowFromFiveLastAtEightAndResetRearms()
    {
        DistanceToDificulty levels = Levels();
        EngineHost.RunFrames(1);

        // A jump to 250 lands on difficulty 5 in one frame. From 5 the signal's green is 0.887,
        // while the last-level signal stays hidden.
        difDelta.value = 250;
        EngineHost.RunFrames(1);
        Assert.Equal(5, dificulty.value);
        Assert.Equal(0.887f, signal.signal.GetComponent<TextMeshProUGUI>().color.g);
        Assert.False(signal.lastSignal.activeSelf);

        // At 700 difficulty reaches 8 and the last-level signal shows. The count of 7 is one
        // change per level from 1 to 8, even though the levels were passed in two jumps.
        difDelta.value = 700;
        EngineHost.RunFrames(1);
        Assert.True(signal.lastSignal.activeSelf);
        Assert.Equal(new[] { 8f, 7f }, new[] { dificulty.value, changes[0] });

        // ResetChangeFlags zeroes the difficulty distance and rearms the levels: 50 again gives
        // difficulty 2 and one more change, 8 in all.
        levels.ResetChangeFlags();
        Assert.Equal(0, difDelta.value);
        difDelta.value = 50;
        EngineHost.RunFrames(1);
        Assert.Equal(new[] { 2f, 8f }, new[] { dificulty.value, changes[0] });
    }

    [Fact]
    public void ScrollObjectMovesAndResetBackgroundSpeedRestoresBase()
    {
        FloatVariable global = Float(1);
        // The speed is created at 1 and raised to 2.5; after a second it is back at 1, the value
        // it was created with.
        global.value = 2.5f;
        BoolVariable scrolling = Bool(true);
        Spawn<ResetBackgroundSpeed>(r => r.value = global);
        var obj = Spawn<ScrollObject>(s =>
        {
            s.gameObject.AddComponent<Rigidbody2D>();
            s.globalScrollSpeed = global; s.scrollSpeed = Float(5); s.isScrolling = scrolling;
        });

        EngineHost.RunSeconds(1);
        Assert.Equal(1, global.value);
        // Speed 5 times global 1 over one second moves the object 5 left; with scrolling off it
        // stays at -5.
        Assert.Equal(-5f, obj.transform.position.x, 3);
        scrolling.value = false;
        EngineHost.RunSeconds(1);
        Assert.Equal(-5f, obj.transform.position.x, 3);
    }

    // ---- J3: crumb spawning

    private FloatVariable distance, delta;

    /// <summary>
    /// The prefab's CrumbId carries the id the tests check and a spawn offset; offset 2 shows up as
    /// x 14 instead of 12 at the spawn point.
    /// </summary>
    private static GameObject CrumbPrefab(int id, int offset = 0)
    {
        return EngineHost.Prefab(() =>
        {
            CrumbId c = new GameObject("crumb").AddComponent<CrumbId>();
            c.id = id; c.spawnOffset = offset;
            return c.gameObject;
        });
    }

    /// <summary>
    /// Without a setup, the skin's table holds one prefab, id 1, at probability 100, so any spawn
    /// is that crumb. The maximum gap is 8 and the prize jewelbug sits far off at 1000 unless the
    /// setup changes them.
    /// </summary>
    private CrumbPool Pool(System.Action<CrumbPool> setup = null)
    {
        distance = Float(); delta = Float();
        // With a setup the pool keeps its inspector defaults: the skin has no table.
        CrumbSpawnTable table = setup != null ? null : EngineHost.LoadAsset<CrumbSpawnTable>("", t =>
        {
            t.crumbPrefabs.Add(CrumbPrefab(1));
            t.probabilities = new List<float> { 100 };
        });
        return Spawn<CrumbPool>(p =>
        {
            p.skinInventory = Skins(table: table); p.distance = distance; p.deltaDistance = delta;
            p.isScrolling = Bool(true); p.eatChain = Float(); p.adCrumbs = Bool(); p.crumbsActive = Bool();
            p.maxSpawnDistance = 8; p.prizeJewelbugDistance = 1000;
            setup?.Invoke(p);
        });
    }

    [Fact]
    public void RulersBringATableCrumbToTheSpawnPoint()
    {
        CrumbPool pool = Pool();
        var counter = Spawn<DistanceCounter>(c =>
        {
            c.distance = distance; c.deltaDistance = delta; c.dificultyDeltaDistance = Float(); c.addToDistance = Event();
        });
        EngineHost.RunFrames(1);

        // Nineteen rulers bring no crumb; the twentieth does, at (12, -3.1), and the pool takes
        // the delta distance back to 0.
        for (int i = 0; i < 19; i++) counter.SendMessage("OnTriggerEnter2D", Tagged("Ruler"));
        EngineHost.RunFrames(1);
        Assert.Null(pool.GetComponentInChildren<CrumbId>());
        counter.SendMessage("OnTriggerEnter2D", Tagged("Ruler"));
        EngineHost.RunFrames(1);

        CrumbId crumb = pool.GetComponentInChildren<CrumbId>();
        Assert.Equal(1, crumb.id);
        Assert.Equal(new Vector2(12, -3.1f), (Vector2)crumb.transform.position);
        Assert.Equal(0, delta.value);
    }

    [Fact]
    public void AdCrumbsComeEverySixUnitsWhateverTheMaximumGap()
    {
        CrumbPool pool = Pool();
        (pool.adCrumbs.value, pool.maxSpawnDistance) = (true, 100);
        // With ad crumbs on and a maximum gap of 100, after a first frame at 20 and a ResetCrumbs,
        // a gap of 6 is enough to bring a crumb.
        EngineHost.RunFrames(1);
        delta.value = 20;
        EngineHost.RunFrames(1);
        pool.ResetCrumbs();
        delta.value = 6;
        EngineHost.RunFrames(1);
        Assert.NotNull(pool.GetComponentInChildren<CrumbId>());
    }

    [Fact]
    public void DefaultsPrizeJewelbugAndABusyCrumbWaitingForResetCrumbs()
    {
        CrumbPool pool = Pool(p =>
        {
            p.crumbPrefabs.Add(CrumbPrefab(7, 2));
            p.jewelbugPrefabs.Add(CrumbPrefab(9));
            p.probabilities = new List<float> { 100 };
            p.prizeJewelbugDistance = 20;
        });
        EngineHost.RunFrames(1);

        // At distance 20, the prize distance, the jewelbug prefab with id 9 comes instead of a
        // crumb, at the plain spawn point.
        distance.value = delta.value = 20;
        EngineHost.RunFrames(1);
        CrumbId bug = pool.GetComponentInChildren<CrumbId>();
        Assert.Equal(9, bug.id);
        Assert.Equal(new Vector2(12, -3.1f), (Vector2)bug.transform.position);

        // With the bug hidden, 8 more units bring the pool's own crumb with id 7, its offset of 2
        // moving it to x 14.
        bug.gameObject.SetActive(false);
        distance.value = 28;
        delta.value = 8;
        EngineHost.RunFrames(1);
        CrumbId crumb = pool.GetComponentInChildren<CrumbId>();
        Assert.Equal(7, crumb.id);
        Assert.Equal(new Vector2(14, -3.1f), (Vector2)crumb.transform.position);

        // While the only crumb object is still out, a further gap brings no second crumb.
        // ResetCrumbs parks it at (-30, -20), and the next frame reuses it at the spawn point.
        delta.value = 9;
        EngineHost.RunFrames(2);
        Assert.Equal(8, delta.value);
        pool.ResetCrumbs();
        Assert.Equal(new Vector2(-30, -20), (Vector2)crumb.transform.position);
        EngineHost.RunFrames(1);
        Assert.Equal(new Vector2(14, -3.1f), (Vector2)crumb.transform.position);
    }

    // ---- J4: eating and score

    private GameEvent canEat, hasEaten, normal, super, jewel, autoEaten;
    private FloatVariable crumbs, jewelbugs, edible, eaten, precision;
    private BoolVariable autoEat, adDouble, tripMode;
    private IntVariable closes;

    /// <summary>
    /// TouchInput is spawned ahead of the eating scripts. The eat counter and the score listen to
    /// the crumb events, so raising an event by hand scores the same way a collected crumb does.
    /// </summary>
    private void EatingScene()
    {
        Spawn<TouchInput>();
        canEat = Event(); hasEaten = Event(); normal = Event(); super = Event(); jewel = Event(); autoEaten = Event();
        crumbs = Float(); jewelbugs = Float(); edible = Float(); eaten = Float(); precision = Float();
        autoEat = Bool(); adDouble = Bool(); tripMode = Bool(); closes = Int();
        var counter = Spawn<CrumbEatCounter>(c => { c.canEat = edible; c.hasEaten = eaten; c.precision = precision; });
        var score = Spawn<UpdateCrumbScore>(s =>
        {
            s.thisMatchCrumbs = crumbs; s.thisMatchJewelbugs = jewelbugs;
            s.doubleCatch = Bool(); s.adDouble = adDouble; s.tripMode = tripMode;
            s.closeEscapeAmmount = closes; s.currentCrumbMultiplier = Int(); s.ammountEaten = Float();
            s.showCrumbEaten = Event(); s.showJewelbugEaten = Event();
        });
        Listen(canEat, counter.AddCrumbCanEatCount);
        Listen(hasEaten, counter.AddCrumbHasEatenCount);
        Listen(normal, score.AddNormalCrumb);
        Listen(super, score.AddSuperCrumb);
        Listen(jewel, score.AddJewelbug);
    }

    /// <summary>
    /// Each crumb sits under its own group holding a Rigidbody2D, and has a collider, an animator
    /// and two sprite children, which the eat test expects to be switched off.
    /// </summary>
    private CrumbCollect Crumb(bool isSuper = false, bool isJewelbug = false)
    {
        var group = new GameObject("group");
        group.AddComponent<Rigidbody2D>();
        return Spawn<CrumbCollect>(c =>
        {
            c.gameObject.AddComponent<BoxCollider2D>();
            c.gameObject.AddComponent<Animator>();
            Child<SpriteRenderer>(c.gameObject);
            Child<SpriteRenderer>(c.gameObject);
            c.addNormalCrumb = normal; c.addSuperCrumb = super; c.addJewelbug = jewel;
            c.canEat = canEat; c.hasEaten = hasEaten; c.autoEaten = autoEaten; c.passedTrought = Event();
            c.comboStoped = Bool(); c.isSuper = Bool(); c.isJewelbugVar = Bool(); c.autoEat = autoEat;
            c.isSuperCrumb = isSuper; c.isJewelbug = isJewelbug;
        }, group);
    }

    /// <summary>
    /// Hands the component one trigger entry per tag, in the order given, all within the same
    /// frame.
    /// </summary>
    private static void Send(Component c, params string[] tags)
    {
        foreach (string tag in tags) c.SendMessage("OnTriggerEnter2D", Tagged(tag));
    }

    [Fact]
    public void SwipeDownEatsTheOverlappedCrumbOnceAndScoresIt()
    {
        EatingScene();
        CrumbCollect a = Crumb(), b = Crumb();
        EngineHost.RunFrames(1);

        // Both crumbs are entered by the eat zone but b leaves again, so the two downward swipes
        // eat only a, and the second swipe finds nothing left to eat.
        Send(a, "Eat");
        Send(b, "Eat");
        b.SendMessage("OnTriggerExit2D", Tagged("Eat"));
        for (int i = 0; i < 2; i++)
        {
            Swipe(new Vector2(960, 700), new Vector2(960, 400));
            EngineHost.RunFrames(3);
        }

        // Precision 50 is one crumb eaten of the two that could be eaten. The eaten crumb's
        // sprites and collider go off, and the collider is back within 0.8 s.
        Assert.Equal(new[] { 1f, 2f, 1f, 50f }, new[] { crumbs.value, edible.value, eaten.value, precision.value });
        Assert.False(b.beenEaten);
        Assert.All(a.GetComponentsInChildren<SpriteRenderer>(), r => Assert.False(r.enabled));
        Assert.False(a.GetComponent<Collider2D>().enabled);
        EngineHost.RunSeconds(0.8f);
        Assert.True(a.GetComponent<Collider2D>().enabled);
    }

    [Fact]
    public void AutoEatOnlyWhileOnAndFactorsMultiplyCrumbsSuperJewelbugsAndCloseEscapes()
    {
        EatingScene();
        CrumbCollect plain = Crumb(), superCrumb = Crumb(isSuper: true), bug = Crumb(isJewelbug: true);
        int[] autos = Count(autoEaten);
        BoolVariable isClose = Bool(true);
        var close = Spawn<CloseSignal>(c => { c.signal = new GameObject("close"); c.isClose = isClose; c.currentCloseAmmount = closes; });
        EngineHost.RunFrames(1);
        // With ad double and trip mode both on, a plain crumb scores 4.
        adDouble.value = tripMode.value = true;

        // Eat and Auto Eat while auto-eat is off eat nothing; once auto-eat is on, Auto Eat alone
        // takes the crumb.
        Send(plain, "Eat", "Auto Eat");
        Assert.False(plain.beenEaten);
        autoEat.value = true;
        Send(plain, "Auto Eat");
        Assert.Equal(4, crumbs.value);

        // An Eat entry marks the crumb as super, and its auto-eat adds 40 (4 to 44). The jewelbug
        // adds 4 crumbs and 4 jewelbugs, and each of the three auto-eats raised autoEaten.
        Send(superCrumb, "Eat");
        Assert.True(superCrumb.isSuper.value);
        Send(superCrumb, "Auto Eat");
        Assert.Equal(44, crumbs.value);

        Send(bug, "Eat", "Auto Eat");
        Assert.Equal(new[] { 48f, 4f, 3f }, new[] { crumbs.value, jewelbugs.value, autos[0] });

        // Four close signals stop the count at 3. With that count a normal crumb adds 16 rather
        // than 4, and a signal given while not close zeroes the count.
        for (int i = 0; i < 4; i++) close.ShowSignal();
        Assert.Equal(3, closes.value);
        normal.Raise();
        Assert.Equal(64, crumbs.value);
        isClose.value = false;
        close.ShowSignal();
        Assert.Equal(0, closes.value);
    }

    // ---- J5: combo, trip mode and time effects

    private FloatVariable chain;
    private BoolVariable trip, stop;
    private int[] enters, exits;

    /// <summary>
    /// Sets the chain length that starts trip mode and counts the trip enters and exits.
    /// </summary>
    private CrumbEatChain Combo(float comboStart)
    {
        chain = Float(); trip = Bool(); stop = Bool();
        GameEvent enter = Event(), exit = Event();
        enters = Count(enter); exits = Count(exit);
        return Spawn<CrumbEatChain>(c =>
        {
            c.comboStart = comboStart; c.eatChain = chain; c.comboStop = stop;
            c.tripMode = trip; c.enterTrip = enter; c.exitTrip = exit;
        });
    }

    [Fact]
    public void ChainStartsTripWithAShakeAndAMissedWindowEndsIt()
    {
        var shaker = Spawn<CameraShaker>();
        CrumbEatChain combo = Combo(3);
        GameEvent eat = Event();
        Listen(eat, combo.AddToEatChain);
        EngineHost.RunFrames(1);

        // Three eats 0.3 s apart reach the start of 3: trip begins with one enter and one camera
        // shake that moves the shaker.
        for (int i = 0; i < 3; i++)
        {
            eat.Raise();
            EngineHost.RunSeconds(0.3f);
        }
        Assert.Equal(new[] { 3f, 1f }, new[] { chain.value, enters[0] });
        Assert.True(trip.value);
        Assert.Single(shaker.ShakeInstances);
        Assert.NotEqual(Vector3.zero, shaker.transform.localPosition);

        // At 0.6 s after the last eat the window has run out: trip ends, the chain drops to 0 and
        // one exit is raised. By 1.1 s later the shake has faded back to x 0.
        EngineHost.RunSeconds(0.3f);
        Assert.False(trip.value);
        Assert.Equal(new[] { 0f, 1f }, new[] { chain.value, exits[0] });
        EngineHost.RunSeconds(1.1f);
        Assert.Equal(0f, shaker.transform.localPosition.x, 5);
    }

    [Fact]
    public void TripHalvesTheWindowComboStopRunsOutExitOfChainRestarts()
    {
        Spawn<CameraShaker>();
        CrumbEatChain combo = Combo(2);
        EngineHost.RunFrames(1);

        // Outside trip a 0.9 s gap still keeps the chain, which reaches the start of 2. In trip
        // with combo stop set, trip ends 0.2 s after one more eat.
        combo.AddToEatChain();
        EngineHost.RunSeconds(0.9f);
        combo.AddToEatChain();
        EngineHost.RunSeconds(0.4f);
        Assert.True(trip.value);
        stop.value = true;
        combo.AddToEatChain();
        EngineHost.RunSeconds(0.2f);
        Assert.False(trip.value);
        Assert.Equal(1, exits[0]);

        // Two eats in one frame restart trip. ExitOfChain ends it at once with a second exit, and
        // the next eat starts the chain over at 1.
        stop.value = false;
        combo.AddToEatChain();
        combo.AddToEatChain();
        EngineHost.RunFrames(1);
        Assert.True(trip.value);
        combo.ExitOfChain();
        Assert.False(trip.value);
        Assert.Equal(2, exits[0]);
        combo.AddToEatChain();
        Assert.Equal(1, chain.value);
    }

    [Fact]
    public void FrameHoldAndSlowMotionHoldTimeScaleForTheirRealTime()
    {
        var mixer = new AudioMixer();
        var hold = Spawn<EatChainFrameHold>(h => { h.holdTime = 0.1f; h.holdTimeTripMode = 0.5f; h.tripMode = Bool(true); });
        var slow = Spawn<SlowMotion>(s => { s.mixer = mixer; s.slowMoOn = Bool(); s.speed = 0.5f; s.holdTime = 1; });
        EngineHost.RunFrames(1);

        // Trip mode is on, so the 0.5 s hold applies rather than 0.1 s: time scale is still 0 at
        // 0.4 s and back to 1 at 0.6 s, even though scaled time stood still.
        hold.FrameHoldMethod();
        EngineHost.RunSeconds(0.4f);
        Assert.Equal(0, Time.timeScale);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal(1, Time.timeScale);

        // SlowMotionMethod does nothing until SetSlowMo(true). After that, time scale is 0.5 and
        // the mixer's masterPitch 0.9, and both are back to 1 after the one-second hold.
        slow.SlowMotionMethod();
        Assert.Equal(1, Time.timeScale);
        slow.SetSlowMo(true);
        slow.SlowMotionMethod();
        mixer.GetFloat("masterPitch", out float pitch);
        Assert.Equal(new[] { 0.5f, 0.9f }, new[] { Time.timeScale, pitch });
        EngineHost.RunSeconds(1.1f);
        mixer.GetFloat("masterPitch", out pitch);
        Assert.Equal(new[] { 1f, 1f }, new[] { Time.timeScale, pitch });
    }

    [Fact]
    public void CameraShakeComponentAndShakeTestShakeOnce()
    {
        var shaker = Spawn<CameraShaker>();
        var component = Spawn<CameraShakeComponent>();
        var test = Spawn<ShakeTest>(t => { t.magnitude = 2; t.roughness = 3; t.fadeIn = 0.1f; t.fadeOut = 0.2f; t.posInfluence = Vector3.one; });
        EngineHost.RunFrames(1);

        // The two components each add a shake instance. Both have faded out by 0.5 s, and the
        // shaker is back at zero.
        component.ShakeCamera();
        test.Shake();
        EngineHost.RunSeconds(0.1f);
        Assert.Equal(2, shaker.ShakeInstances.Count);
        Assert.NotEqual(Vector3.zero, shaker.transform.localPosition);
        EngineHost.RunSeconds(0.4f);
        Assert.Empty(shaker.ShakeInstances);
        Assert.Equal(Vector3.zero, shaker.transform.localPosition);
    }
}
