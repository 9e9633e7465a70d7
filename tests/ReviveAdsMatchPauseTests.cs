/*
 * Exercises the revive, roadside ad, match restart and pause components in a simulated scene,
 * moving time with EngineHost and reading results through shared variable and event assets. Each
 * fixture helper spawns one component and fills its unset variable and event fields through Wire.
 * It then links the collaborators that component needs and runs a frame before the test acts.
 * Track records raised event names in order in raised, so tests compare exact sequences. Tests
 * that read popup text call Popups before building the component under test, so those singletons
 * exist when an ad path reaches them.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ReviveAdsMatchPauseTests : SceneTest
{
    /// <summary>
    /// Names of tracked events in the order they were raised; xUnit builds a new class instance for
    /// each test, so every test starts with an empty list.
    /// </summary>
    readonly List<string> raised = new List<string>();
    /// <summary>
    /// Set by DeadPlayer and Match to the player's Animator, so tests can read its bools and played
    /// state.
    /// </summary>
    Animator anim;
    GameObject player;
    /// <summary>
    /// The event that kills the player in DeadPlayer; the ad test raises it again to die a second
    /// time.
    /// </summary>
    GameEvent died;

    // The variables and events the inspector would hold, each its own asset unless already set.
    static T Wire<T>(T c)
    {
        // Only public fields of the static type T are visited, and only the three variable and
        // event types are filled; scene objects and other fields are left for the caller.
        foreach (var f in typeof(T).GetFields())
        {
            if (f.GetValue(c) != null) continue;
            if (f.FieldType == typeof(FloatVariable)) f.SetValue(c, Float());
            else if (f.FieldType == typeof(BoolVariable)) f.SetValue(c, Bool());
            else if (f.FieldType == typeof(GameEvent)) f.SetValue(c, Event());
        }
        return c;
    }

    /// <summary>
    /// Each raise of e appends name, so repeated raises show up as duplicates in raised.
    /// </summary>
    void Track(GameEvent e, string name) => Listen(e, () => raised.Add(name));

    /// <summary>
    /// The equipped skin and the base skin are the same asset, so its delays apply whichever one
    /// the component reads.
    /// </summary>
    static SkinInventory Skins(Skin skin) =>
        EngineHost.LoadAsset<SkinInventory>("", s => { s.currentEquipSkin = s.baseSkin = skin; });

    static Image Img() => new GameObject("image").AddComponent<Image>();

    // The singletons the ad paths reach; returns the popup's text.
    static TextMeshProUGUI Popups()
    {
        Spawn<GoldVersionManager>();
        // English is chosen so the popup messages asserted in the tests are the English strings.
        Spawn<TextLocalizationManager>(t => t.playerConfig = EngineHost.LoadAsset<PlayerConfiguration>("", c => c.language = "English"));
        var text = new GameObject("popup text").AddComponent<TextMeshProUGUI>();
        Spawn<PopUpManager>(p => { p.popUp = new GameObject("popup"); p.popUpText = text; });
        return text;
    }

    /// <summary>
    /// Builds a ReviveCheck and a PlayerDeath on one player that share the same state variables,
    /// then kills the player with thisMatchDeaths preset to 1.
    /// </summary>
    ReviveCheck DeadPlayer()
    {
        died = Event();
        player = new GameObject("Player");
        var r = Spawn<ReviveCheck>(c =>
        {
            Wire(c);
            c.player = player;
            // A half-second revive delay; the tests expect the player still dead at 0.4 s and
            // alive at 0.6 s.
            c.skinInventory = Skins(EngineHost.LoadAsset<Skin>("", s => s.reviveDelay = 0.5f));
            c.globalScroll.value = 1.5f;
            // With one death the paid revive costs 300; with zero deaths the cost check gives 100,
            // as the second test shows.
            c.thisMatchDeaths.value = 1;
        });
        var death = Spawn<PlayerDeath>(d =>
        {
            // The next line hands PlayerDeath the same variable assets that Wire gave ReviveCheck,
            // so a death and a revive change one shared state that AssertAlive reads.
            anim = d.gameObject.AddComponent<Animator>();
            (d.isDead, d.canMove, d.isScrolling, d.vehiclesActive, d.crumbsActive) = (r.isDead, r.canMove, r.isScrolling, r.vehicleActive, r.crumbsActive);
            d.hasExtraLife = Bool();
            d.thisMatchDeaths = r.thisMatchDeaths;
            d.deathMenu = new GameObject("death menu");
        }, player);
        // Raising died runs PlayerDeath.Die, which is how these tests kill the player.
        Listen(died, death.Die);
        foreach (var (e, name) in new[] { (r.revivedNormal, "normal"), (r.revivedFree, "free"), (r.adShown, "adShown"), (r.adLimit, "adLimit") }) Track(e, name);
        // One frame lets the spawned components start before the death is raised.
        EngineHost.RunFrames(1);
        died.Raise();
        return r;
    }

    /// <summary>
    /// Alive means isDead false and movement, scrolling, vehicles and crumbs all on; dead expects
    /// each of them reversed.
    /// </summary>
    static void AssertAlive(ReviveCheck r, bool alive)
    {
        Assert.Equal(alive, !r.isDead.value);
        Assert.All(new[] { r.canMove, r.isScrolling, r.vehicleActive, r.crumbsActive }, v => Assert.Equal(alive, v.value));
    }

    [Fact]
    public void PaidReviveTakesThreeHundredFromMatchCrumbsAndRevivesAfterTheSkinDelay()
    {
        ReviveCheck r = DeadPlayer();
        // 350 covers the 300 cost from match crumbs alone, leaving 50.
        r.thisMatchCrumbs.value = 350;

        r.Revive();

        Assert.Equal(300, r._reviveCost.value);
        Assert.Equal(50, r.thisMatchCrumbs.value);
        Assert.True(anim.GetBool("Recovery"));
        Assert.Equal(new[] { "normal" }, raised);
        EngineHost.RunSeconds(0.4f);
        AssertAlive(r, false);
        EngineHost.RunSeconds(0.2f);
        AssertAlive(r, true);
        // The Run state is expected between 2.4 s and 2.6 s after the revive, well after the
        // player is alive again.
        EngineHost.RunSeconds(1.8f);
        Assert.Null(anim.playedState);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal("Run", anim.playedState);
    }

    [Fact]
    public void PaidReviveTakesTheTotalWhenMatchCrumbsFallShortAndNothingWhenBothDo()
    {
        ReviveCheck r = DeadPlayer();
        // Neither 100 match crumbs nor 299 total crumbs reach 300, so the first revive must change
        // nothing, raise nothing and leave the player dead.
        r.thisMatchCrumbs.value = 100;
        r.crumbs.value = 299;

        r.Revive();
        EngineHost.RunSeconds(1);
        Assert.Equal((100f, 299f), (r.thisMatchCrumbs.value, r.crumbs.value));
        Assert.Empty(raised);
        AssertAlive(r, false);

        // With 500 total, the 300 comes out of the total while the 100 match crumbs stay, leaving
        // 200.
        r.crumbs.value = 500;
        r.Revive();
        Assert.Equal((100f, 200f), (r.thisMatchCrumbs.value, r.crumbs.value));
        EngineHost.RunSeconds(0.6f);
        AssertAlive(r, true);
        r.thisMatchDeaths.value = 0;
        r.CheckReviveCost();
        Assert.Equal(100, r._reviveCost.value);
    }

    [Fact]
    public void AdReviveRevivesFreeOnlyAfterAFinishedAdOrAtOnceForGold()
    {
        TextMeshProUGUI popup = Popups();
        ReviveCheck r = DeadPlayer();
        Advertisement.nextResult = ShowResult.Failed;

        // A failed ad shows the failure popup and revives nobody.
        r.AdRevive();
        EngineHost.RunSeconds(1);
        Assert.Equal("The ad failed. Nothing was lost.", popup.text);
        Assert.Empty(raised);
        AssertAlive(r, false);

        Advertisement.nextResult = ShowResult.Finished;
        // A finished ad raises revivedFree before adShown, and the loading text is still in the
        // popup after one frame.
        r.AdRevive();
        EngineHost.RunFrames(1);
        Assert.Equal("Loading ad...", popup.text);
        Assert.Equal(new[] { "free", "adShown" }, raised);
        EngineHost.RunSeconds(0.6f);
        AssertAlive(r, true);

        // The player dies again so the gold path starts dead; a count of 4 means that call added
        // two events at once, without waiting a frame.
        died.Raise();
        GoldVersionManager.instance.isGold = true;
        // A failing ad would grant nothing: gold revives without one.
        Advertisement.nextResult = ShowResult.Failed;
        r.AdRevive();
        Assert.Equal(4, raised.Count);
        EngineHost.RunSeconds(0.6f);
        AssertAlive(r, true);
    }

    [Fact]
    public void AdThatNeverGetsReadyGivesUpAfterThirtyRealSeconds()
    {
        TextMeshProUGUI popup = Popups();
        ReviveCheck r = DeadPlayer();
        Advertisement.ready = false;
        // With timeScale 0 scaled time is frozen, so the 30 s limit can only pass if it counts
        // real time: nothing at 29.9 s, adLimit and the timeout message by 30.1 s.
        Time.timeScale = 0;

        r.AdRevive();
        EngineHost.RunSeconds(29.9f);
        Assert.Empty(raised);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal(new[] { "adLimit" }, raised);
        Assert.Equal("The ad took too long to load. Try again later.", popup.text);

        // The limit stopped the wait: a late ad is not shown.
        Advertisement.ready = true;
        EngineHost.RunSeconds(1);
        Assert.Equal(new[] { "adLimit" }, raised);
        AssertAlive(r, false);
    }

    [Fact]
    public void GiveUpResetsTheRunThenLoadsInitialization()
    {
        // Cleared so that the empty check below shows no scene was loaded in the first 0.9 s.
        SceneManager.loadedScenes.Clear();
        ReviveCheck r = DeadPlayer();
        FloatVariable[] run = { r.distance, r.thisMatchCrumbs, r.canEat, r.hasEaten, r.eatPrecision };
        foreach (FloatVariable v in run) v.value = 40;

        // Give Up plays at once; the reset and the load of Initialization come only after a delay
        // between 0.9 s and 1.1 s, and run values stay at 40 until then.
        r.GiveUp();
        Assert.True(anim.GetBool("Give Up"));
        EngineHost.RunSeconds(0.9f);
        Assert.Empty(SceneManager.loadedScenes);
        Assert.Equal(40, r.distance.value);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal("Initialization", SceneManager.GetActiveScene().name);
        Assert.All(run, v => Assert.Equal(0, v.value));
        Assert.False(r.isDead.value);
        Assert.True(r.isScrolling.value && r.vehicleActive.value && r.crumbsActive.value);
    }

    /// <summary>
    /// Spawns an AdOutdoor whose three billboards are 20 by 8 sprites named after their bonus, with
    /// probability 100 and a 0.1 s check so a billboard comes soon, and bonus durations of 50
    /// distance units.
    /// </summary>
    AdOutdoor Outdoor()
    {
        GameObject Board(string n) => EngineHost.Prefab(() =>
        {
            var g = new GameObject(n);
            g.AddComponent<SpriteRenderer>().sprite = new Sprite { size = new Vector2(20, 8) };
            return g;
        });
        var a = Spawn<AdOutdoor>(o =>
        {
            Wire(o);
            (o.outdoorPrefabDouble, o.outdoorPrefabLife, o.outdoorPrefabDistance) = (Board("Double"), Board("Life"), Board("Crumbs"));
            (o.probability, o.checkTimer) = (100, 0.1f);
            o.doubleDuration = o.lifeDuration = o.crumbsDuration = 50;
            o.isScrolling.value = o.vehicleActive.value = true;
            o.globalScroolSpeed.value = 2;
        });
        Track(a.returnFromAd, "returnFromAd");
        Track(a.adShown, "adShown");
        // Two frames pass before the component is returned, and the first billboard test expects
        // outdoorActive already true by then.
        EngineHost.RunFrames(2);
        return a;
    }

    [Fact]
    public void BillboardComesInByChanceScrollsWithTheGroundAndReturnsToThePool()
    {
        AdOutdoor a = Outdoor();
        // The connection check answered without a network.
        Assert.True(a.outdoorActive.value);

        GameObject board = null;
        // Polls up to 300 frames for whichever of the three billboards spawned first; clones carry
        // the prefab name plus (Clone).
        for (int i = 0; board == null && i < 300; i++)
        {
            EngineHost.RunFrames(1);
            board = new[] { "Double", "Life", "Crumbs" }.Select(n => GameObject.Find(n + "(Clone)")).FirstOrDefault(g => g != null);
        }
        Transform holder = board.transform.parent;
        float x = holder.position.x;
        // The holder starts near x 20 and should sit about 10 units further left a second later at
        // global scroll speed 2, while vehicles stay off during the showing.
        Assert.InRange(x, 19.7f, 20f);
        Assert.False(a.vehicleActive.value);
        Assert.True(a.outdoorShown.value);
        EngineHost.RunSeconds(1);
        Assert.InRange(holder.position.x, x - 10.3f, x - 9.7f);

        EngineHost.RunSeconds(3);
        // The run goes on past the margin between billboards.
        a.distance.value = 301;
        EngineHost.RunFrames(6);
        Assert.False(board.activeSelf);
        Assert.Equal(new Vector3(15, -35, 0), holder.position);
        Assert.True(a.vehicleActive.value);
    }

    [Fact]
    public void WatchedAdGrantsItsBonusForADistanceFailedOrSkippedGrantNothing()
    {
        TextMeshProUGUI popup = Popups();
        AdOutdoor a = Outdoor();
        // A check timer of 1000 s keeps any billboard from spawning during this test.
        a.checkTimer = 1000;
        a.distance.value = 1000;
        // A skipped ad for index 3 and a failed one for index 2 both grant nothing, and the popup
        // read after them shows the failure message.
        Advertisement.nextResult = ShowResult.Skipped;
        a.ShowAd(3);
        Advertisement.nextResult = ShowResult.Failed;
        a.ShowAd(2);
        EngineHost.RunFrames(1);
        Assert.Equal("The ad failed. Nothing was lost.", popup.text);
        Assert.False(a.adLife.value || a.adCrumbs.value);
        Assert.Empty(raised);

        // Index 1 maps to adDouble, 2 to adLife and 3 to adCrumbs; a finished ad raises
        // returnFromAd, then adShown.
        Advertisement.nextResult = ShowResult.Finished;
        a.ShowAd(1);
        Assert.True(a.adDouble.value);
        Assert.Equal(new[] { "returnFromAd", "adShown" }, raised);
        EngineHost.RunSeconds(0.5f);
        // The double bonus started at distance 1000 and lasts 50 units: still on at 1050, off at
        // 1051.
        a.distance.value = 1050;
        EngineHost.RunSeconds(0.5f);
        Assert.True(a.adDouble.value);
        a.distance.value = 1051;
        EngineHost.RunSeconds(0.5f);
        Assert.False(a.adDouble.value);

        a.ShowAd(2);
        a.ShowAd(3);
        Assert.True(a.adLife.value && a.adCrumbs.value);
    }

    /// <summary>
    /// Builds a MatchRestartSystem whose pools, fader, difficulty and items share its variables;
    /// passive adds an equipped passive item, and loaded presets both bundle flags before the first
    /// frame.
    /// </summary>
    MatchRestartSystem Match(Item passive = null, bool loaded = false)
    {
        Spawn<TouchInput>();
        // A startDelay of 1 puts scrolling on between 0.9 s and 1.1 s after the intro starts.
        SkinInventory skins = Skins(EngineHost.LoadAsset<Skin>("", s => { s.startDelay = 1; s.giveUpDelay = 0.5f; }));
        player = new GameObject("Player");
        // The player is expected here once the match starts, and 10 units to the left while the
        // bundles load.
        player.AddComponent<PlayerControl>().startPosition = new Vector2(-4, -2);
        Spawn<PlayerDeath>(d => anim = d.gameObject.AddComponent<Animator>(), player);
        var m = Spawn<MatchRestartSystem>(c =>
        {
            Wire(c);
            if (loaded) Loaded(c);
            (c.skinInventory, c.player, c.anim, c.loadPanel) = (skins, player, anim, new GameObject("load panel"));
            c.saveSystem = EngineHost.LoadAsset<SaveLoadSystem>("");
            c.fader = Spawn<Fader>(f => f.fadePanel = Img());
            c.distanceToD = Spawn<DistanceToDificulty>(d => { (d.dificulty, d.globalScrollSpeed) = (c.dificulty, c.globalScrollSpeed); Wire(d); });
            // Spawn times of 999 keep vehicles from spawning during a test.
            c.vehiclesLogic = Spawn<VehiclePool>(v => (v.vehiclesActive, v.minSpawnTime, v.maxSpawnTime) = (c.vehiclesActive, 999, 999));
            c.crumbsLogic = Spawn<CrumbPool>(p =>
            {
                Wire(p);
                (p.skinInventory, p.distance, p.crumbsActive, p.prizeJewelbugDistance) = (skins, c.distance, c.crumbsActive, 1000);
                // A single crumb prefab at probability 100, so every spawn is a Crumb clone the
                // reset test can find.
                p.crumbPrefabs.Add(EngineHost.Prefab(() => new GameObject("Crumb").AddComponent<CrumbId>().gameObject));
                p.probabilities = new List<float> { 100 };
            });
            c.itemsManager = Spawn<ItemsManager>(i =>
            {
                Wire(i);
                (i.inventory, i.isDead) = (EngineHost.LoadAsset<Inventory>(""), c.isDead);
                if (passive != null) i.inventory.passiveEquiped.Add(passive);
                // All six slot images share one Image.
                i.slot1BG = i.slot1Img = i.slot2BG = i.slot2Img = i.passiveSlotBG = i.passiveSlotImg = Img();
            });
        });
        EngineHost.RunFrames(1);
        return m;
    }

    /// <summary>
    /// Sets both bundle flags; the match waits for them before the intro.
    /// </summary>
    static void Loaded(MatchRestartSystem m) => m.allBundlesLoaded.value = m.bundlesLoaded.value = true;

    [Fact]
    public void MatchStartsOnceLoadedAndRunsAfterTheIntro()
    {
        MatchRestartSystem m = Match();
        // Without the flags nothing plays for 2 s, the load panel stays up and the player sits at
        // (-14, -2).
        EngineHost.RunSeconds(2);
        Assert.Null(anim.playedState);
        Assert.True(m.loadPanel.activeSelf);
        Assert.Equal(new Vector3(-14, -2, 0), player.transform.position);

        Loaded(m);
        EngineHost.RunFrames(2);
        Assert.Equal("Intro", anim.playedState);
        Assert.Equal(new Vector3(-4, -2, 0), player.transform.position);
        Assert.False(m.isDead.value || m.isScrolling.value || m.vehiclesActive.value || m.crumbsActive.value);
        Assert.True(m.fader.fadePanel.gameObject.activeSelf);
        // By 1.1 s the fade has ended and scrolling, vehicles and crumbs are on at scroll speed 1.
        EngineHost.RunSeconds(0.9f);
        Assert.False(m.isScrolling.value);
        Assert.False(m.fader.fadePanel.gameObject.activeSelf);
        Assert.Equal(0, m.fader.fadePanel.color.a);
        EngineHost.RunSeconds(0.2f);
        Assert.True(m.isScrolling.value && m.vehiclesActive.value && m.crumbsActive.value);
        Assert.Equal(1, m.globalScrollSpeed.value);
        Assert.False(m.loadPanel.activeSelf);
    }

    [Fact]
    public void AStartWithTheFlagsAlreadySetStartsTheMatchAtOnce()
    {
        // With the flags preset, the intro has already played when Match returns after its single
        // frame.
        MatchRestartSystem m = Match(loaded: true);
        Assert.Equal("Intro", anim.playedState);
        Assert.Equal(new Vector3(-4, -2, 0), player.transform.position);
        EngineHost.RunSeconds(1.1f);
        Assert.True(m.isScrolling.value && m.vehiclesActive.value);
    }

    [Fact]
    public void PepperPassiveRunsThePepperIntroWithVehiclesHeldOff()
    {
        // Quantity 1 is used up at match start: it drops to 0 as the use event fires once.
        Item pepper = EngineHost.LoadAsset<Item>("", i => (i.constName, i.quantity, i.isPassive, i.useEvent) = ("Pepper", 1, true, Event()));
        Track(pepper.useEvent, "pepper");
        MatchRestartSystem m = Match(pepper);

        Loaded(m);
        // Three frames after loading, the pepper intro has scrolling and crumbs on, vehicles and
        // the load panel off.
        EngineHost.RunFrames(3);
        Assert.Equal(new[] { "pepper" }, raised);
        Assert.Equal(0, pepper.quantity);
        Assert.True(anim.GetBool("Pepper Item"));
        Assert.True(m.isScrolling.value && m.crumbsActive.value);
        Assert.False(m.vehiclesActive.value || m.loadPanel.activeSelf);
    }

    [Fact]
    public void EachResetZeroesTheMatchBanksWhereItSaysAndStartsTheNext()
    {
        MatchRestartSystem m = Match();
        Loaded(m);
        EngineHost.RunSeconds(1.2f);
        FloatVariable[] counters = { m.distance, m.thisMatchCrumbs, m.thisMatchJewelbugs, m.thisMatchReviveLimit, m.eatChain, m.eatPrecision,
            m.hasEaten, m.canEat, m.thisMatchReviveCost, m.thisMatchDeaths, m.thisMatchEatChain };
        // Each entry is a reset method, the total crumbs expected after it and whether it plays
        // Give Up; 140 is the 100 total plus the 40 match crumbs, and ExitMatchNoDelay keeps 100.
        var resets = new (System.Action reset, float banked, bool giveUp)[] {
            (m.ResetMatchNoDelay, 140, false), (m.ExitMatchNoDelay, 100, false), (m.ExitMatchNoDelayAndSave, 140, false),
            (m.StartResetMatch, 140, false), (m.ResetMatch, 140, true) };
        foreach (var (reset, banked, giveUp) in resets)
        {
            // Every round starts from the same values, so crumbs banked in an earlier round do not
            // add up.
            foreach (FloatVariable v in counters) v.value = 7;
            (m.thisMatchCrumbs.value, m.crumbs.value) = (40, 100);
            // With these delta distances one frame raises difficulty to 2 and spawns the crumb
            // found next, which the reset must deactivate.
            m.distanceToD.dificultyDeltaDistance.value = 60;
            m.crumbsLogic.deltaDistance.value = 100;
            EngineHost.RunFrames(1);
            Assert.Equal(2, m.dificulty.value);
            GameObject crumb = GameObject.Find("Crumb(Clone)");

            reset();
            // Only ResetMatch plays Give Up and banks after its delay; the others bank at once.
            Assert.Equal(giveUp, anim.GetBool("Give Up"));
            Assert.Equal(giveUp ? 100 : banked, m.crumbs.value);
            // After 1.7 s every reset has zeroed the counters, put difficulty back to 1 and
            // restarted scrolling.
            EngineHost.RunSeconds(1.7f);
            Assert.Equal(banked, m.crumbs.value);
            Assert.All(counters, v => Assert.Equal(0, v.value));
            Assert.Equal((1f, 0f), (m.dificulty.value, m.distanceToD.dificultyDeltaDistance.value));
            Assert.False(crumb.activeSelf);
            Assert.True(m.isScrolling.value);
            Assert.False(m.loadPanel.activeSelf);
        }
    }

    /// <summary>
    /// Spawns a PauseScript, records its resume event and pauses once, so every pause test starts
    /// paused.
    /// </summary>
    PauseScript Pause()
    {
        var p = Spawn<PauseScript>(c =>
        {
            Wire(c);
            (c.pauseCountOverlay, c.pausedMenu) = (new GameObject("overlay"), EngineHost.Prefab(() => new GameObject("PauseMenu")));
            c.pauseText = new GameObject("pause text").AddComponent<TextMeshProUGUI>();
            (c.source, c.resumeSound) = (c.gameObject.AddComponent<AudioSource>(), new AudioClip());
        });
        Track(p.resume, "resume");
        EngineHost.RunFrames(1);
        p.Pause();
        return p;
    }

    [Fact]
    public void PauseFreezesTimeAndResumeCountsDownInRealTime()
    {
        PauseScript p = Pause();
        float time = Time.time;
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(GameObject.Find("PauseMenu(Clone)"));
        Assert.True(p.isPaused.value);
        Assert.Equal("PAUSADO", p.pauseText.text);

        // Pausing again starts the resume countdown: the menu is removed, 3 shows and the resume
        // sound plays once.
        p.Pause();
        Assert.Null(GameObject.Find("PauseMenu(Clone)"));
        Assert.Equal("3", p.pauseText.text);
        Assert.Same(p.resumeSound, p.source.lastOneShot);
        // Each digit holds about half a second of real time, and Time.time stays put because
        // timeScale is 0 during the count.
        EngineHost.RunSeconds(0.55f);
        Assert.Equal("2", p.pauseText.text);
        EngineHost.RunSeconds(0.5f);
        Assert.Equal("1", p.pauseText.text);
        Assert.Empty(raised);
        Assert.Equal(time, Time.time);
        // Around 1.55 s time runs again, resume is raised once and the overlay hides.
        EngineHost.RunSeconds(0.5f);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(new[] { "resume" }, raised);
        Assert.False(p.isPaused.value || p.pauseCountOverlay.activeSelf);
    }

    [Fact]
    public void ResumeCountdownOnlyFromPauseResumesOnce()
    {
        PauseScript p = Pause();

        // Called while paused, the countdown alone still resumes exactly once within 1.6 s.
        p.ResumeCountdownOnly();
        EngineHost.RunSeconds(1.6f);
        Assert.Equal(new[] { "resume" }, raised);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ResumeWithoutCountdownRunsTimeAtOnce()
    {
        PauseScript p = Pause();

        // Without a countdown, time, the resume event and the hidden menu and text all take effect
        // in the same call.
        p.ResumeNoCountdown();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(new[] { "resume" }, raised);
        Assert.False(p.isPaused.value || p.pauseText.gameObject.activeSelf);
        Assert.Null(GameObject.Find("PauseMenu(Clone)"));
    }
}
