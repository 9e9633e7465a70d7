/*
 * Drives the daily reward, achievement, sign-in and save scripts through the scene helpers
 * inherited from SceneTest, then checks the variables, saved prefs, spawned objects and reports
 * they leave behind. Reward tests share one panel plus the crumb, jewelbug and counter variables
 * held in fields, so Manager() must be called before a test reads Offered() or presses a button.
 * Each reward button points at two panel prefabs built by RewardPanel, and each panel points at
 * its own popup prefab. Restart stands for the next app start: it reloads the saved prefs and
 * resets the engine, so only values written to prefs survive it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RewardsAchievementsSaveTests : SceneTest
{
    /// <summary>
    /// Crumbs start at 100 so that a credited reward shows up as an increase rather than as the
    /// reward itself, for example 100 + 2 × 1500 = 3100 after a doubled third-day claim.
    /// </summary>
    private readonly FloatVariable crumbs = Float(100), jewelbugs = Float(), collected = Float(), allRewards = Float();
    private readonly GameEvent doubled = Event(), weekly = Event();
    /// <summary>
    /// Parent object that Manager() hands to the reward manager as the place where it spawns
    /// offered buttons; Offered() reads the buttons back from here.
    /// </summary>
    private readonly GameObject panel;

    public RewardsAchievementsSaveTests()
    {
        panel = new GameObject("Panel");
    }

    // J15: a new day offers the reward; the claim credits it doubled by an ad and stores the day.
    [Fact]
    public void NewDayRewardIsClaimedDoubledByAnAdAndTheDayStored()
    {
        // Having the first-reward key already set keeps the claim off the first-claim jewelbug
        // path, so the crumb panel is opened.
        PlayerPrefs.SetInt("the_first_reward", 1);
        // Yesterday's stored date makes a reward due; with 2 rewards collected, this claim is day
        // 3, which shows 1500 crumbs and day labels 1 to 3.
        PlayerPrefs.SetString("CurrentStoredDate", DateTime.Today.AddDays(-1).ToString());
        collected.value = 2;
        SetAchievementsProgress progress = Progress(null);
        Listen(doubled, progress.SetDoubleRewardProgress);
        DailyRewardManager manager = Manager();
        EngineHost.RunFrames(1);

        panel.GetComponentInChildren<RewardButton>().SetRewardPanel();
        GiveReward give = Find<GiveReward>("CrumbPanel(Clone)");
        Assert.Equal("<sprite index=1>1500", give.rewardTxt.text);
        Assert.Equal(new[] { "1", "2", "3" }, Texts(give.dayPanel));
        give.GiveCrumbReward();
        DoubleRewards popup = Find<DoubleRewards>("Popup(Clone)");
        Assert.Equal(100, crumbs.value);
        // The ad finishes by default, so the claim pays double: 100 + 2 × 1500 = 3100 crumbs. The
        // event listener also counts one doubled reward.
        popup.WatchAd();

        Assert.Equal(3100, crumbs.value);
        Assert.Equal(1, progress.totalDoubleRewards.value);
        Assert.Equal(3, collected.value);
        Assert.Null(GameObject.Find("Popup(Clone)"));
        // Checking again on the same day still lists just the one Normal button, because the claim
        // stored today's date, as the last assertion confirms.
        manager.CheckAvailableReward();
        Assert.Equal(new[] { "Normal(Clone)" }, Offered());
        Assert.Equal(DateTime.Today, DateTime.Parse(PlayerPrefs.GetString("CurrentStoredDate")));
    }

    [Fact]
    public void RewardIsOfferedByTheStoredDayAndTheWeekAndTheButtonPicksThePanel()
    {
        // The first-reward key is never set in this test, so the button below opens the jewelbug
        // panel instead of the crumb panel.
        DailyRewardManager manager = Manager();
        var prize = Spawn<SetRewardText>(t => { t.rewardsCollected = Float(6); t.gameObject.AddComponent<TextMeshProUGUI>(); });
        var countdown = Spawn<SetRewardText>(t => { t.rewardsCollected = Float(3); t.gameObject.AddComponent<TextMeshProUGUI>(); });
        EngineHost.RunFrames(1);
        // Six rewards collected and a date from yesterday bring up the Special button. The second
        // check, with today's date, must not add a third button.
        PlayerPrefs.SetString("CurrentStoredDate", DateTime.Today.AddDays(-1).ToString());
        collected.value = 6;
        manager.CheckAvailableReward();
        PlayerPrefs.SetString("CurrentStoredDate", DateTime.Today.ToString());
        manager.CheckAvailableReward();

        Assert.Equal(new[] { "Normal(Clone)", "Special(Clone)" }, Offered());
        panel.GetComponentInChildren<RewardButton>().SetRewardPanel();
        Assert.NotNull(GameObject.Find("JewelbugPanel(Clone)"));
        Assert.Null(GameObject.Find("CrumbPanel(Clone)"));
        // The text given a count of 6 shows the prize message, and the text given a count of 3
        // shows a countdown starting "Em 3 Dias".
        Assert.Equal("Pegue seu Prêmio do Pipoco", prize.GetComponent<TextMeshProUGUI>().text);
        Assert.StartsWith("Em 3 Dias", countdown.GetComponent<TextMeshProUGUI>().text);
    }

    // J15: the week played claim by claim: the first claim ever pays jewelbugs, the seventh day offers
    // the weekly prize, and the eighth starts the week over.
    [Fact]
    public void AWeekOfClaimsReachesTheWeeklyPrizeOnTheSeventhDayAndStartsOver()
    {
        DailyRewardManager manager = Manager();
        Func<int> weeklyRaised = Counter(weekly);
        EngineHost.RunFrames(1);
        var days = new List<string>();
        // Eight claims in a row. From day 2 on, the stored date is moved back one day before each
        // check so a new reward is due; the claimed button and panel are destroyed and a frame is
        // run so the next loop finds only fresh objects.
        for (int day = 1; day <= 8; day++)
        {
            if (day > 1)
            {
                PlayerPrefs.SetString("CurrentStoredDate", DateTime.Today.AddDays(-1).ToString());
                manager.CheckAvailableReward();
            }
            RewardButton button = panel.GetComponentInChildren<RewardButton>();
            button.SetRewardPanel();
            GameObject shown = GameObject.Find("CrumbPanel(Clone)") ?? GameObject.Find("JewelbugPanel(Clone)");
            GiveReward give = shown.GetComponent<GiveReward>();
            days.Add(button.name + " " + give.rewardTxt.text + " " + string.Join(",", Texts(give.dayPanel)));
            // Only jewelbug panels go through the ad: a skipped ad must leave the total at 2, and
            // then a finished ad is watched. Crumb days are only collected, so their crumbs are
            // credited once, without doubling.
            if (give.isJewelbugReward) give.GiveJewelbugReward(); else give.GiveCrumbReward();
            DoubleRewards popup = Find<DoubleRewards>("Popup(Clone)");
            if (give.isJewelbugReward)
            {
                Advertisement.nextResult = ShowResult.Skipped;
                popup.WatchAd();
                Assert.Equal(2, jewelbugs.value);
                Advertisement.nextResult = ShowResult.Finished;
                popup.WatchAd();
            }
            // Collect is pressed twice to check that a second press adds nothing.
            popup.Collect();
            popup.Collect();
            UnityEngine.Object.Destroy(button.gameObject);
            UnityEngine.Object.Destroy(shown);
            EngineHost.RunFrames(1);
        }

        // Crumb days pay 1000 + 250 × (day − 1): 1250 on day 2, up to 2250 on day 6. Day 7 offers
        // 4 jewelbugs on the Special button, and day 8 is back to 1000 with a single day label.
        Assert.Equal(new[]
        {
            "Normal(Clone) <sprite index=0> 2 1",
            "Normal(Clone) <sprite index=1>1250 1,2",
            "Normal(Clone) <sprite index=1>1500 1,2,3",
            "Normal(Clone) <sprite index=1>1750 1,2,3,4",
            "Normal(Clone) <sprite index=1>2000 1,2,3,4,5",
            "Normal(Clone) <sprite index=1>2250 1,2,3,4,5,6",
            "Special(Clone) <sprite index=0> 4 1,2,3,4,5,6,7,7",
            "Normal(Clone) <sprite index=1>1000 1",
        }, days);
        // The jewelbug total is expected as 2 + 8, and the crumb total as the starting 100 plus
        // each crumb day once. After the restart, collected is back at 1, the all-rewards counter
        // is at 7 and the weekly event was raised exactly once.
        Assert.Equal(2 + 8, jewelbugs.value);
        Assert.Equal(100 + 1250 + 1500 + 1750 + 2000 + 2250 + 1000, crumbs.value);
        Assert.Equal(1, collected.value);
        Assert.Equal(7, allRewards.value);
        Assert.Equal(1, weeklyRaised());
    }

    // J16: crumb tiers reach the manager, which reports the achievement and unlocks the story level.
    [Fact]
    public void CrumbTiersReachTheManagerWhichReportsAndUnlocksTheStoryLevel()
    {
        // Signed in first, because the signed-out test shows that an unauthenticated user gets no
        // reports.
        Social.localUser.Authenticate(null);
        SetAchievementsProgress progress = Progress(null);
        progress.totalCrumbs.value = 1080;
        var manager = Spawn<AchievementsManager>(m => { m.totalCrumbs = progress.totalCrumbs; m.HC1 = EngineHost.LoadAsset<HistoryCrumb>("HC1"); });
        // Only the fourth crumb event is wired to the manager, so any report or unlock here comes
        // through that event.
        Listen(progress.crumbsAch4, manager.GiveTotalCrumbsReward);
        Func<int> first = Counter(progress.crumbsAch1);

        // 1080 + 120 + 120 = 1320. The two calls must raise the first tier only once.
        progress.SetCrumbProgress(120);
        progress.SetCrumbProgress(120);

        Assert.Equal(1, first());
        Assert.Equal(1320, progress.totalCrumbs.value);
        Assert.Equal(new[] { "ACHIEVEMENT_ID_CRUMB_NOVICE" }, Social.reported);
        // After the restart the HC1 asset is reloaded, so its first level being open shows that
        // the unlock was saved to prefs and not only set in memory.
        Restart();
        Assert.Equal(new[] { true, false, false, false }, EngineHost.LoadAsset<HistoryCrumb>("HC1").levels);
    }

    [Fact]
    public void SignedOutNothingIsReportedSignedInEveryLowerTierIsAndTheUnlockerOpensAnyLevel()
    {
        HistoryCrumb hc1 = EngineHost.LoadAsset<HistoryCrumb>("HC1"), hc6 = EngineHost.LoadAsset<HistoryCrumb>("HC6");
        var manager = Spawn<AchievementsManager>(m =>
        {
            m.totalCrumbs = Float(50000);
            m.HC1 = hc1;
            m.HC6 = hc6;
            m.HC16 = EngineHost.LoadAsset<HistoryCrumb>("HC16");
        });
        // With 50000 crumbs but no signed-in user, nothing is reported and no HC1 level opens.
        manager.GiveTotalCrumbsReward();
        Assert.Empty(Social.reported);
        Assert.DoesNotContain(true, hc1.levels);

        Social.localUser.Authenticate(null);
        manager.GiveTotalCrumbsReward();
        // Signed in, every tier 50000 reaches is reported, highest first. Besides HC1, level 0 of
        // HC6 and HC16 opens too.
        Assert.Equal(new[] { "ACHIEVEMENT_ID_CRUMB_KING", "ACHIEVEMENT_ID_CRUMB_HERO", "ACHIEVEMENT_ID_CRUMB_NOVICE" }, Social.reported);
        Assert.True(manager.HC16.levels[0] && hc6.levels[0]);

        // Unlock(3) opens index 2 of the four levels, next to the index 0 opened by the crumb
        // reward; both survive the restart.
        Spawn<HistoryCrumbLevelUnlocker>(u => u.HC1 = hc1).Unlock(3);
        Restart();
        Assert.Equal(new[] { true, false, true, false }, EngineHost.LoadAsset<HistoryCrumb>("HC1").levels);
    }

    [Fact]
    public void DeathHeroTiersUnlockTheirOwnStoryPieceByDifficulty()
    {
        Social.localUser.Authenticate(null);
        var manager = Spawn<AchievementsManager>(m =>
        {
            m.totalDeathsEasy = Float(20); m.totalDeathsMonster = Float(20);
            m.HC3 = EngineHost.LoadAsset<HistoryCrumb>("HC3"); m.HC7 = EngineHost.LoadAsset<HistoryCrumb>("HC7"); m.HC8 = EngineHost.LoadAsset<HistoryCrumb>("HC8");
        });
        // Easy deaths open HC7 level 0 and monster deaths open HC7 level 3, while HC8 stays
        // closed.
        manager.GiveDeathCountEasyReward();
        manager.GiveDeathCountMonsterReward();
        Assert.Equal(new[] { true, false, false, true }, manager.HC7.levels);
        Assert.DoesNotContain(true, manager.HC8.levels);
    }

    [Fact]
    public void DeathReviveAdAndRewardCountersRaiseTheirTiersAsCommented()
    {
        SetAchievementsProgress p = Progress(null);
        Func<int> easy = Counter(p.easyDeathsAch1), front = Counter(p.frontDeathAch1), paid = Counter(p.paidRevivesAch1);
        Func<int> ads = Counter(p.totalAdsAch2), adRevive = Counter(p.adRevivesAch1), daily = Counter(p.dailyRewardsAch1);

        // Six easy deaths raise the first easy tier twice. Front deaths raise nothing through 99
        // calls and once after 101. The total death count sums both: 6 + 101 = 107.
        for (int i = 0; i < 6; i++) p.SetEasyDeathProgress();
        for (int i = 0; i < 99; i++) p.SetFrontDeathProgress();
        Assert.Equal(0, front());
        p.SetFrontDeathProgress();
        p.SetFrontDeathProgress();
        p.SetPaidRevivesProgress();
        // Twenty ad calls raise the second ad tier once and never the ad-revive tier. Two daily
        // reward calls raise their first tier once and leave the total at 2.
        for (int i = 0; i < 20; i++) p.SetAdsProgress();
        p.SetDailyRewardProgress();
        p.SetDailyRewardProgress();

        Assert.Equal(2, easy());
        Assert.Equal(1, front());
        Assert.Equal(107, p.totalDeathsCount.value);
        Assert.Equal(1, paid());
        Assert.Equal(1, ads());
        Assert.Equal(0, adRevive());
        Assert.Equal(1, daily());
        Assert.Equal(2, p.totalDailyRewards.value);
    }

    [Fact]
    public void ItemAndShopAchievementsRaiseOnceAndTheSkinCheckReadsTheSnapshotSkin()
    {
        // The wizard skin has a name that the check accepts. The key-only skin has only a matching
        // nameKey, so equipping it must not raise the achievement.
        Skin wizard = EngineHost.LoadAsset<Skin>("", s => { s.constname = "Bruxo2"; s.nameKey = "Wizard"; });
        Skin keyOnly = EngineHost.LoadAsset<Skin>("", s => s.nameKey = "Bruxo4");
        SetAchievementsProgress p = Progress(keyOnly);
        Func<int> bean = Counter(p.beanUseAch1), shop = Counter(p.itemShopInteractionsAch1), bruxo = Counter(p.BruxoAchievement);

        for (int i = 0; i < 11; i++) p.SetBeanUseProgress();
        for (int i = 0; i < 19; i++) p.SetItemShopInteractionsProgress();
        Assert.Equal(0, shop());
        p.SetItemShopInteractionsProgress();
        p.SetBruxoAchievement();
        p.skinInventory.currentEquipSkin = wizard;
        // Equipping the wizard without calling GetCurrentSkin raises nothing, so the check reads
        // the skin captured by GetCurrentSkin, not the equipped one.
        p.SetBruxoAchievement();
        Assert.Equal(0, bruxo());
        p.GetCurrentSkin();
        // After the snapshot, two checks still raise the achievement only once, and eleven bean
        // uses raise their tier once.
        p.SetBruxoAchievement();
        p.SetBruxoAchievement();

        Assert.Equal(1, bean());
        Assert.Equal(11, p.beanUse.value);
        Assert.Equal(1, shop());
        Assert.Equal(1, bruxo());
    }

    // J17: sign-in is retried until it works, remembered for the next start, and opens the screens.
    [Fact]
    public void SignInIsRetriedRememberedForTheNextStartAndTheButtonsOpenTheScreens()
    {
        Spawn<GooglePlayManager>();
        var conect = Spawn<GoogleConect>();
        Social.signInAvailable = false;
        // At 5.1 s with sign-in unavailable, no prefs key is saved. When sign-in becomes
        // available, the retry within the next 5 s saves the key.
        conect.ConectToGoogle();
        EngineHost.RunSeconds(5.1f);
        Assert.False(PlayerPrefs.HasKey("GoogleConnected"));
        Social.signInAvailable = true;
        EngineHost.RunSeconds(5);
        Assert.True(PlayerPrefs.HasKey("GoogleConnected"));

        Restart();
        // After the restart and a sign-out, the saved key alone makes GoogleConnectStart sign in
        // within one frame.
        Social.SignOut();
        Spawn<GooglePlayManager>();
        Spawn<GoogleConnectStart>();
        EngineHost.RunFrames(1);
        Assert.True(Social.localUser.authenticated);
        var button = Spawn<GoogleFunctionButton>();
        // The button calls are checked through console output, captured by Log.
        string log = Log(() => { button.Leaderboard(); button.Achievements(); });
        Assert.Contains("leaderboard screen", log);
        Assert.Contains("achievements screen", log);
    }

    [Fact]
    public void SignInStopsRetryingAfterAttemptsPlusTwoTries()
    {
        Spawn<GooglePlayManager>();
        // With 1 attempt and a 1 s delay, 10 s of failures log exactly 3 failed tries (attempts +
        // 2), and nothing is remembered.
        var conect = Spawn<GoogleConect>(c => { c.attempts = 1; c.delay = 1; });
        Social.signInAvailable = false;

        string log = Log(() => { conect.ConectToGoogle(); EngineHost.RunSeconds(10); });

        Assert.Equal(3, log.Split("sign-in: failed").Length - 1);
        Assert.False(PlayerPrefs.HasKey("GoogleConnected"));
    }

    // J19: a local save comes back on the next start.
    [Fact]
    public void LocalSaveComesBackOnTheNextStart()
    {
        FloatVariable total = Float(1500, "TotalCrumbs"), unsaved = Float(3, "Other");
        // Only total is registered with the saver, so "Other" is never written to prefs.
        var save = Spawn<SaveComponent>(s => s.saveLoad = Saver(total));
        save.SaveLocally();

        Restart();
        total = Float(0, "TotalCrumbs");
        unsaved = Float(8, "Other");
        // Creating the saver after the restart loads the saved values into the given variables:
        // total gets back 1500, while "Other" has no saved key and keeps 8.
        Saver(total, unsaved);

        Assert.Equal(1500, total.value);
        Assert.Equal(8, unsaved.value);
    }

    [Fact]
    public void CloudSaveIsWrittenOnlyWhenSignedInAndForcingSignsInFirst()
    {
        FloatVariable total = Float(7, "TotalJewelbugs");
        var save = Spawn<SaveComponent>(s => s.saveLoad = Saver(total));
        // Signed out, SaveToGoogle still writes the value to prefs but sends nothing to the cloud.
        // Forcing the save while sign-in is unavailable also sends nothing.
        save.SaveToGoogle();
        Assert.Empty(CloudSave.saved);
        Assert.Equal(7, PlayerPrefs.GetFloat("TotalJewelbugs"));
        Social.signInAvailable = false;
        save.ForceSaveToGoogle();
        Assert.Empty(CloudSave.saved);

        Social.signInAvailable = true;
        // Once sign-in works, forcing the save signs in and uploads, and later plain SaveToGoogle
        // calls upload the current value.
        save.ForceSaveToGoogle();
        Assert.Equal(7, CloudSave.saved["TotalJewelbugs"]);
        total.value = 9;
        save.SaveToGoogle();
        Assert.Equal(9, CloudSave.saved["TotalJewelbugs"]);
    }

    private static SaveLoadSystem Saver(params FloatVariable[] saved)
    {
        return EngineHost.LoadAsset<SaveLoadSystem>("Save", l => l.savedVariables.AddRange(saved));
    }

    private static void Restart()
    {
        // Reload comes before Reset so that the scripts spawned afterwards read the prefs saved
        // before the restart.
        PlayerPrefs.Reload();
        EngineHost.Reset();
    }

    private static T Find<T>(string name)
    {
        // Throws if no object has that name, which makes the test fail where a missing popup or
        // panel is expected to appear.
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// The captured count goes up on each raise of the event and is read later through the returned
    /// function.
    /// </summary>
    private static Func<int> Counter(GameEvent e)
    {
        int n = 0;
        Listen(e, () => n++);
        return () => n;
    }

    private static string Log(Action run)
    {
        TextWriter old = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        // The console is restored in finally, so a throwing run cannot leave later output
        // redirected.
        try { run(); } finally { Console.SetOut(old); }
        return writer.ToString();
    }

    private static string[] Texts(GameObject parent)
    {
        return parent.GetComponentsInChildren<TextMeshProUGUI>().Select(t => t.text).ToArray();
    }

    private string[] Offered()
    {
        return panel.GetComponentsInChildren<RewardButton>().Select(b => b.gameObject.name).ToArray();
    }

    // Every counter and event of the progress script is a fresh asset.
    private static SetAchievementsProgress Progress(Skin skin)
    {
        return Spawn<SetAchievementsProgress>(p =>
        {
            foreach (var f in typeof(SetAchievementsProgress).GetFields())
            {
                if (f.FieldType == typeof(GameEvent)) f.SetValue(p, Event());
                if (f.FieldType == typeof(FloatVariable)) f.SetValue(p, Float());
            }
            p.skinInventory = EngineHost.LoadAsset<SkinInventory>("", s => s.currentEquipSkin = skin);
        });
    }

    // The scene's reward set: the manager with its two buttons, their panels and the popup.
    private DailyRewardManager Manager()
    {
        GameObject crumbPanel = RewardPanel(false), jewelbugPanel = RewardPanel(true);
        Func<string, GameObject> button = name => EngineHost.Prefab(() =>
        {
            var b = new GameObject(name).AddComponent<RewardButton>();
            b.crumbReward = crumbPanel;
            b.jewelbugReward = jewelbugPanel;
            b.rewardsCollected = collected;
            b.dailyRewardCalled = Event();
            return b.gameObject;
        });
        GameObject normal = button("Normal"), special = button("Special");
        return Spawn<DailyRewardManager>(m =>
        {
            m.panelToSpawn = panel;
            m.rewardsCollected = collected;
            m.normalRewardButton = normal;
            m.especialRewardButton = special;
        });
    }

    private GameObject RewardPanel(bool jewelbugReward)
    {
        return EngineHost.Prefab(() =>
        {
            var popup = new GameObject("Popup");
            // The popup is created inside the same prefab factory as the panel, and its doubled
            // event is the field the first test listens to.
            popup.AddComponent<DoubleRewards>().doubleRewardShown = doubled;
            var link = new GameObject("Link");
            link.AddComponent<TextMeshProUGUI>();
            var root = new GameObject(jewelbugReward ? "JewelbugPanel" : "CrumbPanel");
            var give = root.AddComponent<GiveReward>();
            give.crumb = crumbs;
            give.jewelbug = jewelbugs;
            give.rewardsCollected = collected;
            give.allDailyRewardCollected = allRewards;
            give.rewardCollectedSuccess = Event();
            give.weeklyReward = weekly;
            give.isJewelbugReward = jewelbugReward;
            give.rewardTxt = Child<TextMeshProUGUI>(root);
            give.dayPanel = new GameObject("Days");
            give.dayPanel.transform.SetParent(root.transform);
            // Normal and special day chains share one link object, so either chain clones the same
            // text.
            give.dayChainNormal = give.dayChainSpecial = link;
            give.doubleReward = popup;
            return root;
        });
    }
}
