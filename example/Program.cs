// The start: plays the engine's part for one gameplay scene built from the game's own classes,
// runs a match on the stand-in loop, sends what physics and the player would, prints the results.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static UnityEngine.EngineHost;

// Invariant culture makes every printed float use a decimal point, so the output reads the same on
// any machine.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Starts from an empty host and empty PlayerPrefs, so the save asset finds no value from an
// earlier run and the banked crumbs begin at 200. The fixed seed makes Unity's random draws repeat
// from run to run.
EngineHost.Reset();
PlayerPrefs.DeleteAll();
UnityEngine.Random.InitState(8);

// The variables and events: assets shared by the scene's scripts (those only one script uses are
// made where it is wired).
BoolVariable isDead = B(true), canMove = B(), isScrolling = B(), vehiclesActive = B(), crumbsActive = B(),
    lastDeathIsActive = B(), doubleCatch = B(), adDouble = B(), adCrumbs = B(), bundlesLoaded = B(),
    tripMode = B(), comboStop = B(), isSuper = B(), isJewelbug = B(), autoEat = B();
// F sets value and baseValue alike, so a reset to baseValue returns these starting numbers:
// difficulty and scroll speed 1, ground speed 8, banked crumbs 200. The six named ones go into the
// save list below, which keys PlayerPrefs by name.
FloatVariable distance = F(), deltaDistance = F(), dificultyDeltaDistance = F(), dificulty = F(1),
    globalScrollSpeed = F(1), groundSpeed = F(8), thisMatchCrumbs = F(), thisMatchJewelbugs = F(),
    eatChain = F(), eatPrecision = F(), canEat = F(), hasEaten = F(), reviveCost = F(), thisMatchDeaths = F(),
    vehicleDificulty = F(), crumbs = F(200, "Crumbs"), jewelbugs = F(0, "Jewelbugs"),
    totalDistance = F(0, "Total Distance"), totalCrumbs = F(0, "Total Crumbs"),
    totalJewelbugs = F(0, "Total Jewelbugs"), lastDied = F(0, "Last Death");
// Each E() is a separate event with its own listener list, so the script that raises an event and
// the listener that answers it must hold the same instance.
GameEvent dificultyChanged = E(), addNormalCrumb = E(), addSuperCrumb = E(), addJewelbug = E(),
    canEatEvent = E(), hasEatenEvent = E(), autoEaten = E(), passedTrought = E(), exitTrip = E(),
    backDeath = E(), frontDeath = E(), middleDeath = E(), lastDeathReset = E();
// The setup callback fills the save list with the six banked totals; TranslateSave and SaveData
// write only those.
var save = EngineHost.LoadAsset<SaveLoadSystem>("Save", s => s.savedVariables.AddRange(
    new[] { crumbs, jewelbugs, totalDistance, totalCrumbs, totalJewelbugs, lastDied }));

// The crumb prefab: a row of four crumbs on one body that scrolls with the ground.
GameObject crumbRow = EngineHost.Prefab(() =>
{
    // Only the row gets a body and a ScrollObject, so the four crumbs, as its children, move
    // together.
    var row = Ground(new GameObject("Crumb Row")).gameObject;
    row.AddComponent<CrumbId>();
    // Crumbs sit 1.5 units apart, at local x 0, 1.5, 3 and 4.5. Frame finds the last one by its
    // name, Crumb 3, so the names must stay.
    for (int i = 0; i < 4; i++)
    {
        var crumb = new GameObject("Crumb " + i);
        crumb.transform.SetParent(row.transform);
        crumb.transform.localPosition = new Vector3(i * 1.5f, 0, 0);
        crumb.AddComponent<SpriteRenderer>();
        crumb.AddComponent<BoxCollider2D>();
        crumb.AddComponent<Animator>();
        new GameObject("Shadow").AddComponent<SpriteRenderer>().transform.SetParent(crumb.transform);
        // Every crumb gets the same event and variable instances that the listeners and scripts
        // below use.
        var c = crumb.AddComponent<CrumbCollect>();
        c.addNormalCrumb = addNormalCrumb; c.addSuperCrumb = addSuperCrumb; c.addJewelbug = addJewelbug;
        c.canEat = canEatEvent; c.hasEaten = hasEatenEvent; c.autoEaten = autoEaten;
        c.comboStoped = comboStop; c.passedTrought = passedTrought;
        c.isSuper = isSuper; c.isJewelbugVar = isJewelbug; c.autoEat = autoEat;
    }
    return row;
});

// The skin with its background and crumb table, and the other assets.
var table = EngineHost.LoadAsset<CrumbSpawnTable>("Crumb Table", t =>
{
    // One prefab with one weight leaves the table a single choice, the crumb row.
    t.probabilities = new List<float> { 100 };
    t.crumbPrefabs.Add(crumbRow);
});
var city = EngineHost.LoadAsset<Background>("City", b =>
{
    // There are two layers, with one parallax speed per layer in the same order: 0.5 for the first
    // and 1 for the second.
    b.layer.AddRange(new[] { new Sprite(), new Sprite() });
    b.parallaxSpeed.AddRange(new[] { 0.5f, 1f });
});
var skin = EngineHost.LoadAsset<Skin>("Bug", s =>
{
    s.name = "Bug"; s.crumbTable = table; s.background = city; s.markController = new RuntimeAnimatorController();
    s.reviveDelay = s.startDelay = s.giveUpDelay = 1;
});
// The one skin is both the base and the equipped skin, so currentEquipSkin hands out this
// background and crumb table.
var skins = EngineHost.LoadAsset<SkinInventory>("Skins", s => { s.baseSkin = s.currentEquipSkin = skin; s.skins.Add(skin); });
var carAsset = EngineHost.LoadAsset<Vehicle>("Car", v =>
{
    v.vehicleObject = EngineHost.Prefab(() =>
    {
        var car = new GameObject("Car");
        car.AddComponent<SpriteRenderer>();
        car.AddComponent<Animator>();
        car.AddComponent<VehicleInfo>();
        car.AddComponent<BoxCollider2D>();
        return car;
    });
    v.telegraphTime = 1; v.warningId = 1;
});

// The scene objects. TouchInput comes first: the scripts that read it update after it.
Spawn<TouchInput>();
Spawn<BackgroundAssetLoader>(l => { l.skinInventory = skins; l.bundlesLoaded = bundlesLoaded; });
Spawn<SkinAssetLoader>(l => { l.skinInventory = skins; l.skinsLoaded = B(); });
Spawn<BackgroundManager>(m =>
{
    m.skinInventory = skins; m.globalScroolSpeed = globalScrollSpeed; m.isScrolling = isScrolling;
    m.bgScale = 1; m.bundlesLoaded = bundlesLoaded;
});

// The player stays inactive while its scripts are added. Unity runs Awake only when the object
// becomes active, so each script gets its fields first; PlayerDeath.Awake, for one, looks up the
// Animator added in its own setup.
var player = new GameObject("Player");
player.SetActive(false);
player.AddComponent<PlayerControl>().startPosition = new Vector2(-5, -3);
var playerDeath = Spawn<PlayerDeath>(d =>
{
    d.gameObject.AddComponent<Animator>();
    // A fresh hasExtraLife starts false, so Die does not skip the first death.
    d.isDead = isDead; d.canMove = canMove; d.isScrolling = isScrolling; d.vehiclesActive = vehiclesActive;
    d.crumbsActive = crumbsActive; d.hasExtraLife = B(); d.thisMatchDeaths = thisMatchDeaths;
    d.deathMenu = new GameObject("Death Menu");
    d.deathMenu.SetActive(false);
}, player);
var counter = Spawn<DistanceCounter>(c =>
{
    c.distance = distance; c.deltaDistance = deltaDistance; c.dificultyDeltaDistance = dificultyDeltaDistance;
    c.addToDistance = E();
}, player);
var deathCheck = Spawn<DeathCheck>(d =>
{
    d.backDeath = backDeath; d.frontDeath = frontDeath; d.middleDeath = middleDeath;
    d.easyDeath = E(); d.normalDeath = E(); d.hardDeath = E(); d.monsterDeath = E(); d.lastDeathIsMiddle = B();
    d.lastDeath = lastDied; d.distance = distance;
    d.currentVehicleDificulty = vehicleDificulty; d.vibration = 400;
}, player);
// isFront is left false, so this is the back hitbox: a collider under a VehicleInfo sets
// deathCheck.backDead.
var backHitbox = Spawn<DeathCollider>(h => h.deathCheck = deathCheck, player);
// The Eat tag and this collider are what Frame hands to each crumb as it enters and leaves the
// player's eating window.
var eat = new GameObject("Eat") { tag = "Eat" };
eat.transform.SetParent(player.transform);
Collider2D eatCollider = eat.AddComponent<BoxCollider2D>();
player.SetActive(true);

var score = Spawn<UpdateCrumbScore>(s =>
{
    s.thisMatchCrumbs = thisMatchCrumbs; s.thisMatchJewelbugs = thisMatchJewelbugs; s.doubleCatch = doubleCatch;
    s.adDouble = adDouble; s.tripMode = tripMode; s.ammountEaten = F();
    s.closeEscapeAmmount = EngineHost.LoadAsset<IntVariable>("Close Escapes");
    s.currentCrumbMultiplier = EngineHost.LoadAsset<IntVariable>("Crumb Multiplier");
    s.showCrumbEaten = E(); s.showJewelbugEaten = E();
});
var eatCounter = Spawn<CrumbEatCounter>(c => { c.canEat = canEat; c.hasEaten = hasEaten; c.precision = eatPrecision; });
var combo = Spawn<CrumbEatChain>(c =>
{
    c.comboStart = 10; c.eatChain = eatChain; c.comboStop = comboStop; c.tripMode = tripMode;
    c.enterTrip = E(); c.exitTrip = exitTrip;
});
// Each Listen adds a GameEventListener that registers on enable. hasEatenEvent has two of them;
// Raise walks its list from the end, so the chain listener, registered later, runs before the eat
// counter.
Listen(addNormalCrumb, score.AddNormalCrumb);
Listen(addSuperCrumb, score.AddSuperCrumb);
Listen(addJewelbug, score.AddJewelbug);
Listen(canEatEvent, eatCounter.AddCrumbCanEatCount);
Listen(hasEatenEvent, eatCounter.AddCrumbHasEatenCount);
Listen(hasEatenEvent, combo.AddToEatChain);
// All three death events that DeathCheck can raise here call the same Die.
Listen(backDeath, playerDeath.Die);
Listen(frontDeath, playerDeath.Die);
Listen(middleDeath, playerDeath.Die);

var toDificulty = Spawn<DistanceToDificulty>(d =>
{
    d.dificultyDeltaDistance = dificultyDeltaDistance; d.dificulty = dificulty;
    d.globalScrollSpeed = globalScrollSpeed; d.slowMotion = B(); d.dificultyChanged = dificultyChanged;
});
// Printed once per level reached. With no slow motion, dificultyDeltaDistance reaching 50 gives
// difficulty 2 at speed x1.15, and 100 gives 3 at x1.3, up to 8 at x1.88 from 700.
Listen(dificultyChanged, () => Console.WriteLine(
    $"  distance {distance.value}: difficulty {dificulty.value}, scroll speed x{globalScrollSpeed.value}"));
var crumbPool = Spawn<CrumbPool>(p =>
{
    p.skinInventory = skins; p.distance = distance; p.maxSpawnDistance = 50; p.isScrolling = isScrolling;
    p.eatChain = eatChain; p.adCrumbs = adCrumbs; p.deltaDistance = deltaDistance; p.crumbsActive = crumbsActive;
    p.prizeJewelbugDistance = 1000; p.prizeJewelbugDistancePlus = 1500; p.prizeJewelbugDistancePlus2 = 2000;
});
var vehiclePool = Spawn<VehiclePool>(p =>
{
    p.gameObject.name = "Vehicle Logic";
    p.vehicles.Add(carAsset); p.vehicleDificulties.Add(1);
    p.vehiclesActive = vehiclesActive; p.CurrentVehicleDificulty = vehicleDificulty;
    p.spawnPosition = new Vector2(-5, -3);
    // The audio feedback is spawned on the pool's own object, so its two AudioSources sit there.
    Spawn<VehicleAudioFeedback>(a =>
    {
        a.dangerSource = a.gameObject.AddComponent<AudioSource>();
        a.vehicleSource = a.gameObject.AddComponent<AudioSource>();
        a.inDanger = B();
    }, p.gameObject);
});
var items = Spawn<ItemsManager>(m =>
{
    m.inventory = EngineHost.LoadAsset<Inventory>("Inventory"); m.table = EngineHost.LoadAsset<ItemsTable>("Items");
    m.isDead = isDead; m.slot1Use = E(); m.slot2Use = E();
    m.slot1BG = Img(); m.slot1Img = Img(); m.slot2BG = Img(); m.slot2Img = Img();
    m.passiveSlotBG = Img(); m.passiveSlotImg = Img();
});
var lastDeath = Spawn<LastDeath>(l =>
{
    l.deathMark = EngineHost.Prefab(() => new GameObject("Death Mark"));
    l.distance = distance; l.lastDied = lastDied; l.deathMarkScrollSpeed = F();
    l.instantiatePos = new Vector2(20, -0.8f); l.distanceOffsetValue = 20; l.lastDeathIsActive = lastDeathIsActive;
});
Listen(lastDeathReset, lastDeath.StopAndResetMark);

var revive = Spawn<ReviveCheck>(r =>
{
    r.skinInventory = skins; r.player = player;
    r.isDead = isDead; r.canMove = canMove; r.isScrolling = isScrolling; r.vehicleActive = vehiclesActive;
    r.crumbsActive = crumbsActive; r.distance = distance; r.thisMatchCrumbs = thisMatchCrumbs; r.canEat = canEat;
    r.hasEaten = hasEaten; r.eatPrecision = eatPrecision; r.crumbs = crumbs; r.globalScroll = globalScrollSpeed;
    r.thisMatchDeaths = thisMatchDeaths; r._reviveCost = reviveCost;
    r.revivedNormal = E(); r.revivedFree = E(); r.adShown = E(); r.adLimit = E();
});
var restart = Spawn<MatchRestartSystem>(m =>
{
    m.skinInventory = skins; m.bundlesLoaded = bundlesLoaded; m.saveSystem = save;
    m.player = player; m.anim = playerDeath.GetComponent<Animator>();
    // allBundlesLoaded and bundlesLoaded are the same variable, the one the background loader
    // sets.
    m.gameplayActivated = B(); m.allBundlesLoaded = bundlesLoaded; m.distanceToD = toDificulty;
    m.crumbsLogic = crumbPool; m.vehiclesLogic = vehiclePool; m.itemsManager = items;
    m.lastDeath = lastDeath; m.lastDeathReset = lastDeathReset;
    m.isDead = isDead; m.canMove = canMove; m.isScrolling = isScrolling; m.globalScrollSpeed = globalScrollSpeed;
    m.vehiclesActive = vehiclesActive; m.crumbsActive = crumbsActive; m.outdoorActive = B();
    m.lasthDeathIsActive = lastDeathIsActive; m.sewerActive = B(); m.doubleCatch = doubleCatch;
    m.adDouble = adDouble; m.adLife = B(); m.adCrumbs = adCrumbs;
    m.adDoubleCalled = B(); m.adLifeCalled = B(); m.adCrumbsCalled = B();
    m.distance = distance; m.thisMatchCrumbs = thisMatchCrumbs; m.thisMatchJewelbugs = thisMatchJewelbugs;
    m.thisMatchReviveLimit = F(); m.dificulty = dificulty; m.eatChain = eatChain;
    m.eatPrecision = eatPrecision; m.hasEaten = hasEaten; m.canEat = canEat; m.thisMatchReviveCost = reviveCost;
    m.thisMatchDeaths = thisMatchDeaths; m.thisMatchEatChain = F();
    m.crumbs = crumbs; m.jewelbugs = jewelbugs; m.totalDistance = totalDistance; m.totalCrumbs = totalCrumbs;
    m.totalJewelbugs = totalJewelbugs; m.ResetQuickBuy = E(); m.exitTrip = exitTrip;
    m.loadPanel = new GameObject("Load Panel"); m.fader = Spawn<Fader>(f => f.fadePanel = Img());
});

// The ground carries a ruler mark every unit, which triggers the player's DistanceCounter.
var ruler = Ground(new GameObject("Ruler") { tag = "Ruler" }).transform;
// The counter's OnTriggerEnter2D is sent this collider, which carries the Ruler tag.
Collider2D rulerCollider = ruler.gameObject.AddComponent<BoxCollider2D>();
// The ruler starts one unit right of the player's start x of -5, so the first mark is counted
// after one unit of scrolling.
ruler.position = new Vector2(-4, -3);
// Sent to each crumb as it moves past x 11.
Collider2D reactivate = new GameObject("Crumb Reactivate") { tag = "Crumb Reactivate" }.AddComponent<BoxCollider2D>();
// Holds each crumb's x from the previous frame. A crossing is a move from above a line to at or
// below it between two frames.
var crumbX = new Dictionary<CrumbCollect, float>();

// The match.
Console.WriteLine($"Scene built: skin {skin.name}, {crumbs.value} banked crumbs. Loading...");
// Runs frames through loading until the match begins to scroll.
Until(() => isScrolling.value);
Console.WriteLine($"{Time.time:F2} s: match started (distance {distance.value}, difficulty {dificulty.value})");

// The player dodges the vehicles until distance 150; the next one hits the back hitbox.
Until(() => distance.value >= 150 && vehiclePool.GetComponentInChildren<VehicleInfo>() is VehicleInfo car
    && !car.GetComponent<Animator>().GetBool("Enable"));
// DeathCollider only sets deathCheck.backDead and the death is decided afterwards, so one Frame
// runs before the results are printed.
backHitbox.SendMessage("OnTriggerEnter2D", vehiclePool.GetComponentInChildren<VehicleInfo>().GetComponent<Collider2D>());
Frame();
Console.WriteLine($"{Time.time:F2} s: hit at distance {lastDied.value}: {deathCheck.currentDeath} death, " +
    $"{deathCheck.currentDeathDificulty} vehicle; dead {isDead.value}, death menu {playerDeath.deathMenuOnScreen}");

revive.Revive();
Console.WriteLine($"{Time.time:F2} s: paid revive costs {reviveCost.value}: match crumbs {thisMatchCrumbs.value}, " +
    $"banked crumbs {crumbs.value}");
Until(() => isScrolling.value);
Console.WriteLine($"{Time.time:F2} s: running again");
for (int i = 0; i < 12 * 60; i++) Frame();

Console.WriteLine($"{Time.time:F2} s: restart with {thisMatchCrumbs.value} match crumbs at distance {distance.value}");
// ResetMatchNoDelay restarts the match; the Until below waits until it scrolls again.
restart.ResetMatchNoDelay();
Until(() => isScrolling.value);
Console.WriteLine($"{Time.time:F2} s: new match started: banked crumbs {crumbs.value}, " +
    $"match crumbs {thisMatchCrumbs.value}, distance {distance.value}, difficulty {dificulty.value}");

// One engine frame, then the triggers physics would send: the ruler marks passing the player and the
// crumbs coming on screen, entering and leaving the player's eating area. The player swipes down for
// the first three crumbs of each row and lets the last one pass.
void Frame()
{
    EngineHost.RunFrames(1);
    float x = player.transform.position.x;
    // When the scrolling ruler reaches the player's x, the counter gets one trigger and the ruler
    // jumps one unit right. Example: a ruler at -4.9 with the player at -5 gives nothing; at -5.1
    // the trigger fires and the ruler moves to -4.1. At most one mark counts per frame.
    if (ruler.position.x <= x)
    {
        counter.SendMessage("OnTriggerEnter2D", rulerCollider);
        ruler.position += new Vector3(1, 0, 0);
    }
    // GetComponentsInChildren skips inactive objects by default, so only crumbs active this frame
    // are checked.
    foreach (CrumbCollect crumb in crumbPool.GetComponentsInChildren<CrumbCollect>())
    {
        float now = crumb.transform.position.x;
        // A crumb seen for the first time uses its current x as before, so it cannot count a
        // crossing on that frame.
        float before = crumbX.TryGetValue(crumb, out float last) ? last : now;
        crumbX[crumb] = now;
        bool lastOfRow = crumb.name == "Crumb 3";
        if (before > 11 && now <= 11) crumb.SendMessage("OnTriggerEnter2D", reactivate);
        // The eating window runs from 0.5 units right of the player to 0.5 units left: a crumb
        // enters at x + 0.5 and leaves at x - 0.5.
        if (before > x + 0.5f && now <= x + 0.5f)
        {
            crumb.SendMessage("OnTriggerEnter2D", eatCollider);
            // A press at screen y 900 and a release at 500 is a 400-pixel drag downward, since
            // Unity's screen y grows upward. The last crumb of each row gets no swipe.
            if (!lastOfRow) EngineHost.Press(new Vector2(500, 900));
            if (!lastOfRow) EngineHost.Release(new Vector2(500, 500));
        }
        if (before > x - 0.5f && now <= x - 0.5f)
        {
            crumb.SendMessage("OnTriggerExit2D", eatCollider);
            if (lastOfRow) Console.WriteLine($"  crumb row passed at distance {distance.value}: match crumbs " +
                $"{thisMatchCrumbs.value}, precision {eatPrecision.value:F0}%, combo {eatChain.value}");
        }
    }
}

// Has no frame limit: if the condition never holds, this never returns.
void Until(Func<bool> done)
{
    while (!done()) Frame();
}

// A body that moves left with the ground while the match scrolls.
ScrollObject Ground(GameObject go)
{
    // Kinematic, so gravity and collisions leave it alone and the ScrollObject moves it.
    go.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
    var scroll = go.AddComponent<ScrollObject>();
    // Every ground body reads the same scroll speed, ground speed and scrolling flag, so the
    // crumbs and the ruler keep pace.
    scroll.globalScrollSpeed = globalScrollSpeed; scroll.scrollSpeed = groundSpeed; scroll.isScrolling = isScrolling;
    return scroll;
}

static FloatVariable F(float value = 0, string name = "") =>
    EngineHost.LoadAsset<FloatVariable>(name, v => v.value = v.baseValue = value);
static BoolVariable B(bool value = false) => EngineHost.LoadAsset<BoolVariable>("", v => v.value = value);
static GameEvent E() => ScriptableObject.CreateInstance<GameEvent>();
static Image Img() => new GameObject("Image").AddComponent<Image>();

// A GameEventListener that hands the event to a handler, as the scene wires it.
static void Listen(GameEvent gameEvent, UnityAction response) => Spawn<GameEventListener>(l =>
{
    // Event must be set in this setup because OnEnable registers with it. A new UnityEvent is made
    // so AddListener has something to add to.
    l.Event = gameEvent;
    l.Response = new UnityEvent();
    l.Response.AddListener(response);
});
