/*
 * Exercises the UI, settings, shop, scene-loading, device-setup, tutorial and menu scripts in
 * scenes built by SceneTest, one fact per behaviour. Short helpers at the top create texts,
 * assets, toggle objects, player configurations and config screens with every field filled, so
 * each test sets only the values it checks. Settings tests save, reload prefs and reset the engine
 * to act as the next start, then build fresh objects that read the saved values. Timing tests use
 * EngineHost.RunSeconds and RunFrames, some with Time.timeScale at 0, to tell scaled delays from
 * real-time ones.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.Experimental.Rendering.LightweightPipeline;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreensSettingsToolsTests : SceneTest
{
    /// <summary>
    /// Each call makes a separate text object, so fields given a Text() never share output.
    /// </summary>
    private static TextMeshProUGUI Text() => new GameObject("text").AddComponent<TextMeshProUGUI>();

    private static T Asset<T>(Action<T> setup = null) where T : ScriptableObject => EngineHost.LoadAsset("", setup);

    private static string Shown(Component c) => c.GetComponent<TextMeshProUGUI>().text;

    /// <summary>
    /// True when the first object is active and the second is inactive, which is how a toggle pair
    /// shows its state.
    /// </summary>
    private static bool On(GameObject on, GameObject off) => on.activeSelf && !off.activeSelf;

    private static GameObject Go() => new GameObject("toggle");

    private static PlayerConfiguration Config(string language = "") =>
        Asset<PlayerConfiguration>(c => { c.vibration = Bool(); c.notification = Bool(); c.language = language; });

    private static PlayerConfigurationSetUp SetUp(PlayerConfiguration config, AudioMixer mixer) =>
        Spawn<PlayerConfigurationSetUp>(s => { s.playerConfig = config; s.configLoaded = Bool(); s.masterMixer = mixer; });

    private static LightweightPipelineAsset Tier() => ScriptableObject.CreateInstance<LightweightPipelineAsset>();

    /// <summary>
    /// Returns NaN when the mixer has no such value, so a value that was never set cannot pass as a
    /// stored 0.
    /// </summary>
    private static float Mixer(AudioMixer mixer, string name) => mixer.GetFloat(name, out float value) ? value : float.NaN;

    private static ConfigurationUI ConfigUI(PlayerConfiguration config) => Spawn<ConfigurationUI>(c =>
    {
        c.playerConfig = config; c.vibrationButtonOn = Go(); c.vibrationButtonOff = Go();
        c.englishOn = Go(); c.englishOff = Go(); c.portugueseOn = Go(); c.portugueseOff = Go();
    });

    [Fact]
    public void ResultsPanelShowsTheMatchInItsFormatsWhenEnabled()
    {
        // Fields are set before the object is activated, so the texts read in the assertions were
        // filled on enable.
        var ui = Spawn<ResultScoreUI>(r =>
        {
            r.thisMatchCrumbs = Float(12.6f); r.thisMatchJewelbugs = Float(2); r.thisMatchDistance = Float(345.4f);
            r.thisMatchDeaths = Float(2); r.thisMatchEatChain = Float(7); r.precision = Float(87.5f);
            r.crumbs = Float(120); r.jewelbugs = Float(45);
            r.crumbstxt = Text(); r.jewelbugtxt = Text(); r.distancetxt = Text(); r.eatChaintxt = Text();
            r.precisiontxt = Text(); r.deathstxt = Text(); r.totalCrumbstxt = Text(); r.totalJewelbugstxt = Text();
        });

        // Values are rounded for display: 12.6 → 13, 345.4 → 345, 87.5 → 88.
        Assert.Equal(("Comeu 13c", "Comeu 2j", "Distância 345cm"), (ui.crumbstxt.text, ui.jewelbugtxt.text, ui.distancetxt.text));
        Assert.Equal(("Seu maior combo foi 7", "Precisão 88%", "Atropelado 2 vezes"), (ui.eatChaintxt.text, ui.precisiontxt.text, ui.deathstxt.text));
        Assert.Equal(("120c", "45j"), (ui.totalCrumbstxt.text, ui.totalJewelbugstxt.text));

        ui.thisMatchCrumbs.value = 40;
        // Disabling and enabling again refreshes the texts, so the new value of 40 shows up.
        ui.gameObject.SetActive(false);
        ui.gameObject.SetActive(true);
        Assert.Equal("Comeu 40c", ui.crumbstxt.text);
    }

    [Fact]
    public void StatsShowEachAssetNameTwoSpacesAndItsValueWithPlayTimesInMinutes()
    {
        var stats = Spawn<ShowPlayerStats>(s =>
        {
            // Every FloatVariable field gets an asset named after the field with value 3, and
            // every other public field gets a text. Each line should show the asset's name, two
            // spaces and its value.
            foreach (FieldInfo f in typeof(ShowPlayerStats).GetFields())
                f.SetValue(s, f.FieldType == typeof(FloatVariable) ? Float(3, f.Name) : (object)Text());
            s.totalCrumbs = Float(12.6f, "Crumbs");
            // Play times are shown in minutes, rounded: 160 s → 3, 89 s → 1. The session count of
            // 150 is shown as it is.
            s.totalPlayTime.value = 160;
            s.averageSession.value = 89;
            s.totalSessions.value = 150;
        });

        Assert.Equal(("Crumbs  13", "comboRecord  3"), (stats.totalCrumbsTxt.text, stats.comboRecordTxt.text));
        Assert.Equal(("totalPlayTime  3", "averageSession  1", "totalSessions  150"),
            (stats.totalPlayTimeTxt.text, stats.averageSessionsTxt.text, stats.totalSessionsTxt.text));
    }

    [Fact]
    public void CounterTextsAndTotalsFollowTheirEvents()
    {
        FloatVariable total = Float(120), match = Float(50), bugs = Float(45), sessions = Float(7);
        GameEvent matchEnded = Event();
        var crumbText = Spawn<SetCrumbText>(t => { t.gameObject.AddComponent<TextMeshProUGUI>(); t.crumbs = total; });
        var bugText = Spawn<SetJewelbugText>(t => { t.gameObject.AddComponent<TextMeshProUGUI>(); t.jewelbug = bugs; });
        var session = Spawn<UpdateSessionUI>(u =>
        {
            u.sessiontxt = Text(); u.averageTimetxt = Text(); u.totalPlayTimetxt = Text();
            u.sessions = sessions; u.averageTime = Float(89); u.TotalTime = Float(160);
        });
        // Adds the match amounts into the totals: crumbs 120 + 50 = 170, jewelbugs 45 + 3 = 48.
        var totals = Spawn<UpdateTotalCrumbCount>(u => { u.crumbs = match; u.jewelbug = Float(3); u.totalCrumbs = total; u.totalJewelbugs = bugs; });
        // Raise calls the last registered listener first: totals before texts.
        foreach (UnityAction a in new UnityAction[] { crumbText.UpdateCrumbs, bugText.UpdateJewelbug, session.UpdateSession, totals.UpdateTotalJewelbugs, totals.UpdateTotalCrumb })
            Listen(matchEnded, a);
        // The first frame fills the texts from the current values, before any event is raised.
        EngineHost.RunFrames(1);

        Assert.Equal(("120C", "45J"), (Shown(crumbText), Shown(bugText)));
        Assert.Equal("You played: 7 sessions", session.sessiontxt.text);
        Assert.Equal(("Your Average play time is: 1m", "Your total playtime is: 3m"), (session.averageTimetxt.text, session.totalPlayTimetxt.text));

        sessions.value = 8;
        matchEnded.Raise();
        Assert.Equal(("170C", "48J"), (Shown(crumbText), Shown(bugText)));
        Assert.Equal("You played: 8 sessions", session.sessiontxt.text);
    }

    [Fact]
    public void SettingsSavedComeBackOnTheNextStartIntoTheMixerAndTheToggles()
    {
        PlayerConfiguration config = Config();
        // The first start saves settings through SetAllConfig after vibration is turned on by the
        // toggle component; language, both volumes and music are set directly.
        PlayerConfigurationSetUp setUp = SetUp(config, new AudioMixer());
        var vibrationToggle = Spawn<SetBoolVariable>(s => s.variable = config.vibration);
        EngineHost.RunFrames(1);
        vibrationToggle.SetBool(true);
        config.language = "Portuguese"; config.musicVolume = -10; config.sfxVolume = -20; config.musicOn = true;
        setUp.SetAllConfig();

        // The next start: prefs are reloaded and a blank config, mixer and screens are built to
        // read the saved values back.
        PlayerPrefs.Reload();
        EngineHost.Reset();
        config = Config();
        var mixer = new AudioMixer();
        setUp = SetUp(config, mixer);
        ConfigurationUI ui = ConfigUI(config);
        var buttons = Spawn<SetVibrationButton>(b =>
        {
            b.playerConfig = config; b.vibrationOn = Go(); b.vibrationOff = Go(); b.notificationOn = Go(); b.notificationOff = Go();
        });
        EngineHost.RunFrames(1);

        Assert.True(setUp.configLoaded.value);
        Assert.Equal("Portuguese", config.language);
        Assert.Equal((true, false, true, false), (config.vibration.value, config.notification.value, config.musicOn, config.sfxOn));
        // The saved volumes reach the mixer under musicVol and sfxVol. Music is on and sfx, never
        // turned on, is off.
        Assert.Equal((-10f, -20f), (Mixer(mixer, "musicVol"), Mixer(mixer, "sfxVol")));
        Assert.True(On(ui.vibrationButtonOn, ui.vibrationButtonOff) && On(ui.portugueseOn, ui.portugueseOff) && On(ui.englishOff, ui.englishOn));
        Assert.True(On(buttons.vibrationOn, buttons.vibrationOff) && On(buttons.notificationOff, buttons.notificationOn));
    }

    [Fact]
    public void FirstStartReadsMissingKeysAsOffAndKeepsSettingsOnUnknownValues()
    {
        // A stored vibration value of 2 is neither on nor off, so vibration keeps its true.
        // Notification and music have no keys and read as off.
        PlayerPrefs.SetInt("vibration", 2);
        PlayerConfiguration config = Config("English");
        config.vibration.value = config.notification.value = config.musicOn = true;
        config.musicVolume = -5;
        var mixer = new AudioMixer();
        SetUp(config, mixer);
        ConfigurationUI ui = ConfigUI(config);
        EngineHost.RunFrames(1);

        // The language is replaced by the empty value read from missing prefs, and the music
        // volume is read as 0 instead of the config's −5.
        Assert.Equal("", config.language);
        Assert.Equal((true, false, false), (config.vibration.value, config.notification.value, config.musicOn));
        Assert.Equal(0, Mixer(mixer, "musicVol"));
        // No known language: the four language objects stay as they were.
        Assert.True(ui.englishOn.activeSelf && ui.englishOff.activeSelf && ui.portugueseOn.activeSelf && ui.portugueseOff.activeSelf);
        Assert.True(On(ui.vibrationButtonOn, ui.vibrationButtonOff));
    }

    [Fact]
    public void SliderAndFloatSetterWriteTheirVariablesAsGiven()
    {
        FloatVariable volume = Float(1), speed = Float(1);
        var slide = Spawn<SlideToFloatVariable>(s => { s.gameObject.AddComponent<Slider>(); s.valueToChange = volume; });
        var setter = Spawn<SetFloatVariableValue>(s => s.variableToSet = speed);
        EngineHost.RunFrames(1);

        slide.GetComponent<Slider>().value = 0.25f;
        // Both setters copy their value as given, and baseValue stays at 1.
        slide.SetValue();
        setter.SetVariableValue(-3);

        Assert.Equal((0.25f, -3f, 1f), (volume.value, speed.value, speed.baseValue));
    }

    [Fact]
    public void ShopShowsAnItemACurrencyInTheConfiguredLanguageOrItsKeyAndASkin()
    {
        PlayerConfiguration config = Config("Portuguese");
        var texts = Spawn<TextLocalizationManager>(m => m.playerConfig = config);
        var shop = Spawn<SetItemDescription>(d => { d.name = Text(); d.price = Text(); d.description = Text(); });
        var skinShop = Spawn<SetSkinDescription>(d => { d.name = Text(); d.price = Text(); d.description = Text(); });
        EngineHost.RunFrames(1);

        // An item price gets a sprite tag, while a skin price is shown as a bare number.
        shop.UpdateDescriptionUI(Asset<Item>(i => { i.name = "Coffee"; i.price = 30; i.description = "Run faster."; }));
        Assert.Equal(("Coffee", "30 <sprite index=1>", "Run faster."), (shop.name.text, shop.price.text, shop.description.text));

        shop.UpdateCrumbDescriptionUI(Asset<CurrencyData>(c =>
        {
            c.nameKey = "currency_crumbs_name"; c.descriptionKey = "currency_crumbs_description"; c.crumbPrice = "R$ 4,99";
        }));
        // With Portuguese configured, the currency name and description are looked up by their
        // keys, and the price string is shown unchanged.
        Assert.Equal(("Migalhas", "R$ 4,99", "Um saco de migalhas para gastar em itens e skins."), (shop.name.text, shop.price.text, shop.description.text));
        config.language = "English";
        // Switching the config to English changes later lookups. An unknown key comes back as the
        // key itself.
        Assert.Equal(("Crumbs", "no_such_key"), (texts.GetLocalizedValue("currency_crumbs_name"), texts.GetLocalizedValue("no_such_key")));

        // The skin description text stays empty until an update is called.
        Assert.Equal("", skinShop.name.text);
        skinShop.UpdateSkinDescriptionUI(Asset<Skin>(s => { s.name = "Ninja"; s.price = 500; s.description = "Quiet."; }));
        Assert.Equal(("Ninja", "500", "Quiet."), (skinShop.name.text, skinShop.price.text, skinShop.description.text));
    }

    [Fact]
    public void ClearingUnequipsAndZeroesItemsAndGivesBackTheBaseSkin()
    {
        Item bean = Asset<Item>(i => i.quantity = 3), pepper = Asset<Item>(i => i.quantity = 1);
        var inventory = Asset<Inventory>(i =>
        {
            i.itemsList = new List<Item> { bean, pepper }; i.activeEquiped = new List<Item> { bean }; i.passiveEquiped = new List<Item> { pepper };
        });
        Skin basic = Asset<Skin>(), ninja = Asset<Skin>();
        var skins = Asset<SkinInventory>(s => { s.baseSkin = basic; s.currentEquipSkin = ninja; s.skins = new List<Skin> { basic, ninja }; });
        var clean = Spawn<CleanInventory>(c => c.inventory = inventory);
        var clearSkins = Spawn<ClearSkinInventory>(c => c.skinInventory = skins);

        // Clearing empties both equipped lists, sets every item quantity to 0, empties the skin
        // list and equips the base skin again.
        clean.Clear();
        clearSkins.clearSkinInventory();

        Assert.Equal((0, 0, 0, 0), (inventory.activeEquiped.Count, inventory.passiveEquiped.Count, bean.quantity, pepper.quantity));
        Assert.Empty(skins.skins);
        Assert.Same(basic, skins.currentEquipSkin);
    }

    [Fact]
    public void ScenesLoadAdditiveAtOnceOrAloneAfterTheDelayAndUnloadInScaledTime()
    {
        SceneManager.loadedScenes = new List<string> { "Menu" };
        var loader = Spawn<LoadSceneByNameWithDelay>(l => l.delay = 1);
        var unloader = Spawn<UnloadSceneByName>(u => u.delay = 0.5f);
        GameEvent closeShop = Event();
        Listen(closeShop, () => unloader.UnloadScene("Shop"));
        var swap = Spawn<LoadGameplayOnSameScene>(s => { s.CurrentScene = Go(); s.GameplayScene = Go(); s.GameplayScene.SetActive(false); });
        EngineHost.RunFrames(1);

        // An additive load is immediate. The unload asks for a 0.5 s delay, which is in scaled
        // time, so with timeScale 0 it is still pending after 2 s.
        loader.LoadSceneAdditive("Shop");
        Assert.Equal(new[] { "Menu", "Shop" }, SceneManager.loadedScenes);
        Time.timeScale = 0;
        closeShop.Raise();
        EngineHost.RunSeconds(2);
        Assert.Equal(new[] { "Menu", "Shop" }, SceneManager.loadedScenes);

        // LoadSceneSingle sets timeScale back to 1. After 0.6 s the pending unload has run; the
        // single load, with its 1 s delay, replaces everything only after 1.1 s.
        loader.LoadSceneSingle("Gameplay");
        Assert.Equal(1, Time.timeScale);
        EngineHost.RunSeconds(0.6f);
        Assert.Equal(new[] { "Menu" }, SceneManager.loadedScenes);
        EngineHost.RunSeconds(0.5f);
        Assert.Equal(new[] { "Gameplay" }, SceneManager.loadedScenes);

        swap.SwapScenes();
        Assert.Equal((false, true), (swap.CurrentScene.activeSelf, swap.GameplayScene.activeSelf));
        Spawn<UnloadAssets>().Unload();
    }

    [Fact]
    public void DeviceSetupFitsTheCameraSetsVSyncPicksTheTierAndKeepsBodiesAwake()
    {
        // Camera size and PPU are worked out on the first frame from 1440 × 1080. The later change
        // to 1920 × 1080 runs no frame, so it cannot affect the assertions.
        Screen.SetResolution(1440, 1080, true);
        var ratio = Spawn<ScreenRatio>(s => s.gameObject.AddComponent<Camera>());
        Spawn<SetApplicationTargetFrameRate>(s => s.vSync = 2);
        LightweightPipelineAsset low = Tier(), normal = Tier(), high = Tier();
        var memory = Spawn<ShowDeviceMemory>(m => { m.lowRes = low; m.normalRes = normal; m.highRes = high; m.systemTxt = Text(); m.textureTxt = Text(); });
        var body = Spawn<RigidBodyNeverSleep>(r => r.gameObject.AddComponent<Rigidbody2D>());
        EngineHost.RunFrames(1);
        Screen.SetResolution(1920, 1080, true);

        Assert.Equal(6.64f, ratio.GetComponent<Camera>().orthographicSize, 2);
        Assert.Equal(108, ratio.PPU);
        Assert.Equal(2, QualitySettings.vSyncCount);
        // The tier is picked from system memory: at least 2500 MB gives 2 (high), at least 1500 MB
        // gives 1, anything less gives 0. For example, 2048 MB gives tier 1 and the normal
        // pipeline asset.
        int mb = SystemInfo.systemMemorySize, tier = mb >= 2500 ? 2 : mb >= 1500 ? 1 : 0;
        Assert.Equal((mb.ToString(), tier.ToString()), (memory.systemTxt.text, memory.textureTxt.text));
        Assert.Same(new[] { low, normal, high }[tier], GraphicsSettings.renderPipelineAsset);
        Assert.Equal(RigidbodySleepMode2D.NeverSleep, body.GetComponent<Rigidbody2D>().sleepMode);
    }

    [Fact]
    public void PulserGrowsHoldsAndShrinksInRealTimeWhilePaused()
    {
        // With timeScale 0 the pulser must still animate, so it runs in real time. It reaches 1.1
        // by 1.3 s, is at 1.05 by 2.0 s and back to 1 by 2.8 s; since it loops, it is growing
        // again a second later.
        Time.timeScale = 0;
        var pulser = Spawn<Pulser>(p => p.loop = true);

        EngineHost.RunSeconds(1.3f);
        Assert.Equal(1.1f, pulser.transform.localScale.y, 3);
        EngineHost.RunSeconds(0.7f);
        Assert.Equal(1.05f, pulser.transform.localScale.x, 2);
        EngineHost.RunSeconds(0.8f);
        Assert.Equal(1f, pulser.transform.localScale.x, 3);
        EngineHost.RunSeconds(1.0f);
        Assert.True(pulser.transform.localScale.x > 1.02f);
    }

    [Fact]
    public void PulserBigAtStartShrinksOnceAndADisableRestoresItsScale()
    {
        // The pulser starts at 1.1 on spawn. Disabling it partway through the shrink puts it
        // straight back to 1, and after re-enabling it stays at 1, so it shrinks only once.
        var pulser = Spawn<Pulser>(p => p.isBigAtStart = true);
        Assert.Equal(1.1f, pulser.transform.localScale.x, 3);
        EngineHost.RunSeconds(0.5f);
        pulser.gameObject.SetActive(false);
        Assert.Equal(1f, pulser.transform.localScale.x);

        pulser.gameObject.SetActive(true);
        EngineHost.RunSeconds(3);
        Assert.Equal(1f, pulser.transform.localScale.x, 3);
    }

    // Counts the demos started (the hand pops in at 0.1 scale) and the hand's x range.
    private static (int demos, float min, float max) Watch(Transform hand, float seconds)
    {
        int demos = 0;
        float min = hand.position.x, max = min;
        // Runs 60 frames per simulated second. Each frame in which the hand is under 0.15 scale
        // adds one, so a pop-in lasting several frames counts more than once and the count only
        // bounds the number of demos from below.
        for (int i = 0; i < seconds * 60; i++)
        {
            EngineHost.RunFrames(1);
            if (hand.localScale.x < 0.15f) demos++;
            (min, max) = (Math.Min(min, hand.position.x), Math.Max(max, hand.position.x));
        }
        return (demos, min, max);
    }

    [Fact]
    public void SwipeTutorialRepeatsEachDemoUntilThePlayerSwipesThatWay()
    {
        Spawn<TouchInput>();
        Transform hand = Spawn<SwipeTutorial>().transform;

        // Before any swipe, the hand demonstrates rightward, moving x from 0 to 5.
        var (demos, min, max) = Watch(hand, 1.6f);
        Assert.True(demos >= 3);
        Assert.Equal((0f, 5f), (min, max));

        Swipe(new Vector2(100, 500), new Vector2(400, 500));
        // The 0.6 s watch lets the current demo finish before the range is measured; after a right
        // swipe the demo turns leftward, from 0 to −5.
        Watch(hand, 0.6f);
        (demos, min, max) = Watch(hand, 1.6f);
        Assert.True(demos >= 3);
        Assert.Equal((-5f, 0f), (min, max));

        Swipe(new Vector2(400, 500), new Vector2(100, 500));
        Watch(hand, 0.6f);
        // After the left swipe too, no demo runs and the hand stays at x 0.
        Assert.Equal((0, 0f, 0f), Watch(hand, 1.6f));
    }

    [Fact]
    public void DismissStoresTheRateKeysInTurnRateOpensTheStoreAndEachSocialButtonItsPage()
    {
        var rate = Spawn<RateUs>();
        var social = Spawn<SocialIcons>();

        rate.DismissRate();
        // The first dismiss stores the 7 key and the second the 15 key. Rating, even with the
        // prefs cleared, stores both keys as 1 and opens the store page for this app's identifier.
        Assert.Equal((true, false), (PlayerPrefs.HasKey("rate_us_7"), PlayerPrefs.HasKey("rate_us_15")));
        rate.DismissRate();
        Assert.True(PlayerPrefs.HasKey("rate_us_15"));
        PlayerPrefs.DeleteAll();
        rate.Rate();
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("rate_us_7"), PlayerPrefs.GetInt("rate_us_15")));
        Assert.Equal("market://details?id=" + Application.identifier, Application.lastOpenedURL);

        var pages = new List<string>();
        foreach (Action open in new Action[] { social.Instagram, social.Youtube, social.Facebook, social.Twitter, social.Site })
        {
            open();
            pages.Add(Application.lastOpenedURL);
        }
        // A button that opened nothing would repeat the URL before it.
        Assert.Equal(5, new HashSet<string>(pages).Count);
        // Pages are checked by position, in the order of the action list: Instagram first, Twitter
        // fourth.
        Assert.Contains("instagram.com", pages[0]);
        Assert.Contains("twitter.com", pages[3]);
    }

    [Fact]
    public void ResetMenuPutsEachVariableBackToItsBaseValueAndLogsIt()
    {
        FloatVariable speed = Float(1, "Speed"), crumbs = Float(0, "Crumbs");
        speed.value = 4; crumbs.value = 90;
        var reseter = Asset<ResetFloatVariables>(r => r.variablesToReset = new List<FloatVariable> { speed, crumbs });
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        // ResetVariables is not public, so it is called through reflection. Console output is
        // captured and restored in finally.
        try { typeof(ResetFloatVariables).GetMethod("ResetVariables", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(reseter, null); }
        finally { Console.SetOut(console); }

        Assert.Equal((1f, 0f), (speed.value, crumbs.value));
        // Each variable goes back to its baseValue (Speed 4 → 1, Crumbs 90 → 0), and one line is
        // logged per variable in list order.
        Assert.Equal("Speed Reset" + Environment.NewLine + "Crumbs Reset" + Environment.NewLine, log.ToString());
    }
}
