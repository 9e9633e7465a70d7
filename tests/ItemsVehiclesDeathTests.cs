/*
 * Drives the item, vehicle, sewer and death scripts through EngineHost's simulated touches and
 * time, then asserts the variables, audio sources, animators and positions that result. The item
 * tests share one ItemsManager and one ItemsActions whose item timers are all 3 s; taps, double
 * taps and up-swipes choose the slots, and DistanceToDificulty shares scroll speed and slow motion
 * with the items. The vehicle and sewer tests wire pools to the shared vehicles-active flag. The
 * death tests send collider hits to the player's hitboxes, then check the deaths raised and the
 * mark that a later run places.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.EngineHost;

public class ItemsVehiclesDeathTests : SceneTest
{
    static readonly Color Yellow = new Color(1, 1, 0, 1);
    Item bean, coffee, pepper;
    ItemsManager im;
    ItemsActions ia;
    /// <summary>
    /// xUnit builds a new instance for each test, so these initialisers give each test fresh
    /// variables, with vehicles active and speed at 1.
    /// </summary>
    BoolVariable slowMo = Bool(), autoEat = Bool(), vehicles = Bool(true);
    FloatVariable speed = Float(1), distance = Float(), markSpeed = Float();
    int slot1Uses;
    /// <summary>
    /// True only when both player colliders are on; coffee and corn switch them off for their
    /// duration.
    /// </summary>
    bool CollidersOn => ia.frontCollider.activeSelf && ia.backCollider.activeSelf;

    /// <summary>
    /// Creates a fresh object named after the component type that holds only that component.
    /// </summary>
    static T On<T>() where T : Component
    {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    /// <summary>
    /// Builds an item asset with its own icon and use event; the tests hook that event to the
    /// matching ItemsActions call.
    /// </summary>
    static Item NewItem(string name, int quantity, bool passive = false)
    {
        return LoadAsset<Item>(name, i =>
        {
            i.name = i.constName = name; i.quantity = quantity; i.isPassive = passive;
            i.icon = new Sprite(); i.useEvent = Event();
        });
    }

    // The tap ends in the second of the frames run.
    static void TapAndRun(int frames)
    {
        Press(new Vector2(960, 540));
        Release(new Vector2(960, 540));
        RunFrames(frames);
    }

    /// <summary>
    /// An upward swipe, which uses slot 2, then two frames for it to be read.
    /// </summary>
    static void SwipeUp()
    {
        Swipe(new Vector2(960, 300), new Vector2(960, 700));
        RunFrames(2);
    }

    // TouchInput first: its Update must run before the scripts that read it.
    void ItemsScene()
    {
        bean = NewItem("Bean", 2);
        coffee = NewItem("Coffee", 1);
        pepper = NewItem("Pepper", 1, true);
        Spawn<TouchInput>();
        Spawn<PopUpManager>(p => { p.popUp = new GameObject("popup"); p.popUpText = p.popUp.AddComponent<TextMeshProUGUI>(); });
        im = Spawn<ItemsManager>(m =>
        {
            m.inventory = LoadAsset<Inventory>("inv", i => { i.activeEquiped.AddRange(new[] { bean, coffee }); i.passiveEquiped.Add(pepper); });
            m.isDead = Bool(); m.slot1Use = Event(); m.slot2Use = Event();
            Listen(m.slot1Use, () => slot1Uses++);
            m.slot1BG = On<Image>(); m.slot1Img = On<Image>(); m.slot2BG = On<Image>(); m.slot2Img = On<Image>();
            m.passiveSlotBG = On<Image>(); m.passiveSlotImg = On<Image>();
            ia = m.gameObject.AddComponent<ItemsActions>();
            Skin skin = LoadAsset<Skin>("skin", k => { k.cornColor = Yellow; k.pumpkinColor = Color.magenta; });
            ia.skinInventory = LoadAsset<SkinInventory>("skins", s => s.currentEquipSkin = skin);
            ia.disabledSlot = new Sprite(); ia.slot1img = m.slot1BG; ia.slot2img = m.slot2BG;
            // All four item timers are 3 s. The send events share one GameEvent because no test
            // tells them apart.
            ia.beanTimer = ia.coffeTimer = ia.cornTimer = ia.pumpkinTimer = 3; ia.disableTimer = 0.5f;
            ia.slowMotion = slowMo; ia.autoEat = autoEat; ia.vehicleActive = vehicles; ia.globalScrollSpeed = speed;
            ia.hasExtraLife = Bool(); ia.doubleCatch = Bool(); ia.distance = distance;
            ia.frontCollider = new GameObject("front"); ia.backCollider = new GameObject("back");
            ia.anim = On<Animator>(); ia.secondaryAnim = On<Animator>(); ia.playerAnim = On<Animator>();
            ia.fxRen = On<SpriteRenderer>(); ia.secondaryFxRen = On<SpriteRenderer>();
            ia.sendBean = ia.sendCoffe = ia.sendCorn = ia.sendPeanut = ia.sendPepper = ia.sendPumpkin = ia.sendSunflower = Event();
        });
        // Gets the same speed and slow-motion variables as the items, so speed changes from
        // difficulty and from items meet in one value.
        ia.distanceToD = Spawn<DistanceToDificulty>(d =>
        {
            d.dificultyDeltaDistance = Float(); d.dificulty = Float(1); d.globalScrollSpeed = speed;
            d.slowMotion = slowMo; d.itemsActions = ia; d.dificultyChanged = Event();
        });
        Listen(bean.useEvent, () => ia.CallBeanAction());
        Listen(coffee.useEvent, () => ia.CallCoffeAction());
        Listen(pepper.useEvent, () => ia.CallPepperAction());
        RunFrames(1);
    }

    [Fact]
    public void SlowTapsUseNothingADoubleTapUsesTheBeanAndSwipeUpTheCoffee()
    {
        ItemsScene();
        Assert.Equal(new[] { bean.icon, coffee.icon, pepper.icon }, new[] { im.slot1Img.sprite, im.slot2Img.sprite, im.passiveSlotImg.sprite });
        // Taps 15 frames apart are two single taps and use nothing; taps 6 frames apart make a
        // double tap that uses the bean in slot 1.
        TapAndRun(15);
        TapAndRun(15);
        Assert.Equal(2, bean.quantity);

        TapAndRun(6);
        TapAndRun(2);

        Assert.True(slowMo.value && bean.quantity == 1 && slot1Uses == 1);
        // The bean turns slow motion on and halves the speed from 1 to 0.5 for its 3 s. Afterwards
        // speed is 1 again and slot 1 shows the disabled sprite.
        Assert.Equal(0.5f, speed.value);
        RunSeconds(2.9f);
        Assert.True(slowMo.value);
        RunSeconds(0.2f);
        Assert.True(!slowMo.value && speed.value == 1);
        Assert.Same(ia.disabledSlot, im.slot1BG.sprite);

        SwipeUp();
        // The up swipe uses the coffee: auto-eat goes on, speed rises to 1.5 and both colliders go
        // off, all undone after 3 s.
        Assert.True(autoEat.value && speed.value == 1.5f);
        Assert.False(ia.frontCollider.activeSelf || ia.backCollider.activeSelf);
        RunSeconds(3.1f);
        Assert.True(CollidersOn && !autoEat.value);
        Assert.Equal(1f, speed.value, 4);

        // A double tap on the used slot lapses; after the refill one tap uses nothing.
        TapAndRun(6);
        TapAndRun(2);
        RunSeconds(0.5f);
        im.RestartItemsUI();
        TapAndRun(15);
        Assert.Equal(1, bean.quantity);
    }

    [Fact]
    public void PassivePepperRunsFastUntil350ThenEasesDown()
    {
        ItemsScene();
        // The passive pepper is used up at once. At difficulty distance 60 it holds speed 18 and
        // keeps vehicles off.
        im.UsePassiveItems();
        Assert.True(im.PassiveIsPepper() && pepper.quantity == 0);
        ia.distanceToD.dificultyDeltaDistance.value = 60;
        RunSeconds(1);
        Assert.True(speed.value == 18 && !vehicles.value);

        // Past distance 350 the speed eases down, to about 1.71 after 5.2 s, and vehicles come
        // back. A second passive use finds no pepper.
        distance.value = 350;
        RunSeconds(5.2f);
        Assert.Equal(1.71f, speed.value, 3);
        Assert.True(vehicles.value);

        im.UsePassiveItems();
        Assert.False(im.PassiveIsPepper());
    }

    [Fact]
    public void CornPumpkinPeanutSunflowerPepper2DoWhatTheySayAndResetAllItemsUndoesOne()
    {
        ItemsScene();
        // The four calls switch vehicles and the front collider off and tint the two effect
        // sprites with the skin's corn and pumpkin colours. Extra life and double catch are set
        // only a frame later, and after 3 s vehicles, colliders and tint are restored.
        ia.CallCornAction();
        ia.CallPumpkinAction();
        ia.CallPeanutAction();
        ia.CallSunflowerAction();
        Assert.False(vehicles.value || ia.frontCollider.activeSelf || ia.hasExtraLife.value || ia.doubleCatch.value);
        Assert.True(ia.fxRen.color == Yellow && ia.secondaryFxRen.color == Color.magenta);
        RunFrames(1);
        Assert.True(ia.hasExtraLife.value && ia.doubleCatch.value);
        RunSeconds(3.1f);
        Assert.True(vehicles.value && CollidersOn && ia.fxRen.color == Color.white);

        // Pepper2 turns vehicles off again even after they are set on, at speed 20. ResetAllItems
        // brings speed 1 and vehicles back within a second.
        ia.CallPepper2Action();
        vehicles.value = true;
        RunSeconds(0.2f);
        Assert.True(speed.value == 20 && !vehicles.value);
        ia.ResetAllItems();
        RunSeconds(1);
        Assert.True(vehicles.value && speed.value == 1);

        // A reset undoes a running coffee and corn once, tint included; a later one finds nothing to undo.
        ia.CallCoffeAction();
        ia.CallCornAction();
        ia.ResetAllItems();
        Assert.True(speed.value == 1 && vehicles.value && ia.secondaryFxRen.color == Color.white);
        (speed.value, vehicles.value) = (1.3f, false);
        ia.ResetAllItems();
        Assert.True(speed.value == 1.3f && !vehicles.value);
    }

    [Fact]
    public void AnOutdoorItemFillsTheSlotThatWasUsedAndAnEmptyOneShowsAMessage()
    {
        ItemsScene();
        Item corn = NewItem("Corn", 0);
        Listen(corn.useEvent, () => ia.CallCornAction());
        im.table = LoadAsset<ItemsTable>("table", t => t.activeItens.Add(corn));
        // The swipe uses the single coffee, and the outdoor item fills slot 2, the slot just used,
        // with corn at quantity 1.
        SwipeUp();
        im.GiveOutdoorItem();

        Assert.Equal(new[] { bean, corn }, im.inventory.activeEquiped);
        Assert.True(corn.quantity == 1 && im.slot2Img.sprite == corn.icon);
        SwipeUp();
        Assert.False(vehicles.value);

        // Once the corn is used, a UI restart shows slot 2 in translucent red, and swiping again
        // pops up the empty-item message.
        im.RestartItemsUI();
        Assert.Equal(new Color(1, 0, 0, 0.7f), im.slot2BG.color);
        SwipeUp();
        RunFrames(1);
        Assert.Equal("You have no more Corn", PopUpManager.instance.popUpText.text);
        Assert.True(PopUpManager.instance.popUp.activeSelf);
    }

    VehicleAudioFeedback feedback;
    VehiclePool pool;
    Vehicle car;

    /// <summary>
    /// Sets up one car of difficulty 2 that spawns after one second at (3, -2), with a one-second
    /// warning before it moves and an x offset of 2.
    /// </summary>
    void VehicleScene(int warningId)
    {
        feedback = Spawn<VehicleAudioFeedback>(f =>
        {
            f.dangerSource = On<AudioSource>(); f.vehicleSource = On<AudioSource>();
            f.inDanger = Bool(); f.dangerAudio = new AudioClip();
        }, new GameObject("Vehicle Logic"));
        GameObject prefab = Prefab(() => On<SpriteRenderer>().gameObject);
        prefab.AddComponent<Animator>();
        prefab.AddComponent<VehicleInfo>();
        car = LoadAsset<Vehicle>("car", v =>
        {
            v.vehicleObject = prefab; v.vehicleAnimator = new RuntimeAnimatorController();
            v.telegraphTime = 1; v.positionXOfsset = 2; v.warningId = warningId;
            v.WarningSound = new AudioClip(); v.PassingSound = new AudioClip();
        });
        pool = Spawn<VehiclePool>(p =>
        {
            p.vehicles.Add(car); p.vehicleDificulties.Add(2); p.vehiclesActive = vehicles; p.CurrentVehicleDificulty = Float();
            p.minSpawnTime = p.maxSpawnTime = 1; p.spawnPosition = new Vector2(3, -2);
        });
        RunFrames(1);
    }

    [Fact]
    public void AVehicleComesThroughItsWarningMoveAndPasses()
    {
        VehicleScene(1);
        // At 1.05 s the car is in its warning: difficulty 2 is recorded and the warning clip is
        // playing.
        RunSeconds(1.05f);
        VehicleInfo info = pool.GetComponentInChildren<VehicleInfo>();
        Assert.True(pool.CurrentVehicleDificulty.value == 2 && feedback.carWarning && feedback.vehicleSource.isPlaying);
        Assert.Same(car.WarningSound, feedback.vehicleSource.clip);

        RunSeconds(1.1f);
        // After the one-second warning the car sits at x 5 (spawn 3 plus offset 2) and is passing,
        // with the passing sound fired once. A second later it is pooled inactive.
        Assert.Equal(new Vector3(5, -2, 0), info.transform.localPosition);
        Assert.Equal(25, info.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.True(info.GetComponent<Animator>().GetBool("Vehicle Pass") && !feedback.carWarning);
        Assert.Same(car.PassingSound, feedback.vehicleSource.lastOneShot);
        RunSeconds(1);
        Assert.False(info.gameObject.activeSelf);
    }

    [Fact]
    public void DangerPlaysOncePerRisePauseTogglesAndResetPoolsAVehicleMidWarning()
    {
        VehicleScene(2);
        AudioSource danger = feedback.dangerSource;
        // The danger loop starts on the rise of inDanger and is not restarted while it stays true,
        // so the cleared clip stays null for five frames. A fall stops it, and a new rise plays it
        // again.
        feedback.inDanger.value = true;
        RunFrames(1);
        Assert.True(danger.isPlaying && danger.loop && danger.clip == feedback.dangerAudio);
        Assert.Null(danger.lastOneShot);
        danger.clip = null;
        RunFrames(5);
        Assert.Null(danger.clip);
        feedback.inDanger.value = false;
        RunFrames(1);
        Assert.False(danger.isPlaying);
        feedback.inDanger.value = true;
        RunFrames(1);
        Assert.Same(feedback.dangerAudio, danger.clip);

        // At 1.5 s a car is mid-warning. With vehicles off, ResetVehicles parks it at (-40, -40),
        // and 3 s later it is inactive.
        RunSeconds(1.5f);
        VehicleInfo info = pool.GetComponentInChildren<VehicleInfo>();
        vehicles.value = false;
        pool.ResetVehicles();
        feedback.PauseUnPauseSources();
        Assert.False(danger.isPlaying);
        Assert.Equal(new Vector3(-40, -40, 0), info.transform.position);
        RunSeconds(3);
        Assert.False(info.gameObject.activeSelf);
        // Once vehicles are back on, the pool reuses the same car object, this time with sorting
        // order 26, and the second pause toggle resumes the danger loop.
        vehicles.value = true;
        RunSeconds(1.1f);
        Assert.True(feedback.vehicleSource.isPlaying);
        RunSeconds(1.1f);
        Assert.Equal(26, info.GetComponent<SpriteRenderer>().sortingOrder);
        feedback.PauseUnPauseSources();
        Assert.True(danger.isPlaying);
    }

    [Fact]
    public void TheSkinsSewerCrossesWithVehiclesOffAndAttacksWhileThePlayerLives()
    {
        BoolVariable sewerActive = Bool(), dead = Bool();
        GameEvent active = Event(), inactive = Event(), attack = Event();
        int attacks = 0;
        // The sewer prefab scrolls at 10 times the shared speed, and its death system has a loop
        // time of 1 and raises attack.
        GameObject prefab = Scroller(Float(10));
        var death = prefab.AddComponent<SewerDeathSystem>();
        death.deathLoopTime = Float(1); death.isDead = dead; death.CurrentVehicleDificulty = Float(); death.attack = attack;
        prefab.AddComponent<Animator>();
        prefab.AddComponent<SpriteRenderer>();
        prefab.AddComponent<BoxCollider2D>();
        var audio = Spawn<SewerAudio>(a => { a.gameObject.AddComponent<AudioSource>(); a.sewerIdle = new AudioClip(); a.sewerAttack = new AudioClip(); });
        Listen(active, audio.SetIdleSound);
        Listen(attack, audio.PlayAttackSound);
        Listen(attack, () => attacks++);
        Listen(inactive, audio.StopSound);
        var system = Spawn<SewerSystem>(s =>
        {
            s.skinInventory = LoadAsset<SkinInventory>("skins", i => i.currentEquipSkin = LoadAsset<Skin>("skin", k => k.sewers.Add(prefab)));
            s.vehiclesActive = vehicles; s.sewerActive = sewerActive; s.active = active; s.inactive = inactive;
        });
        RunFrames(1);
        sewerActive.value = true;
        RunFrames(1);

        var sewer = system.GetComponentInChildren<SewerDeathSystem>();
        var hitbox = sewer.GetComponentInChildren<BoxCollider2D>();
        // Activation places the sewer at (13, -3.1), turns vehicles off, records difficulty 6 and
        // starts the idle sound.
        Assert.Equal(new Vector3(13, -3.1f, 0), sewer.transform.position);
        Assert.True(!vehicles.value && sewer.CurrentVehicleDificulty.value == 6 && audio.primarySource.isPlaying);
        Assert.Same(audio.sewerIdle, audio.primarySource.clip);
        // The hitbox is still off at 0.98 s, is on two frames later with the attack sound, and is
        // off again three frames after that.
        RunSeconds(0.98f);
        Assert.False(hitbox.enabled);
        RunFrames(2);
        Assert.True(hitbox.enabled);
        Assert.Same(audio.sewerAttack, audio.primarySource.lastOneShot);
        RunFrames(3);
        Assert.False(hitbox.enabled);

        // While the player is dead no second attack comes. By 1.7 s the sewer is pooled,
        // sewer-active is cleared, the sound is stopped and vehicles are back on.
        dead.value = true;
        RunSeconds(1.7f);
        Assert.Equal(1, attacks);
        Assert.False(sewer.gameObject.activeSelf || sewerActive.value || audio.primarySource.isPlaying);
        Assert.True(vehicles.value);

        // A restart pools a sewer that is still crossing; the next call places one again.
        sewerActive.value = true;
        RunFrames(1);
        system.ResetSewer();
        RunFrames(1);
        Assert.Equal(new Vector3(13, -3.1f, 0), sewer.transform.position);
    }

    /// <summary>
    /// Builds a ScrollObject prefab with scrolling on, moving at the given speed times the shared
    /// speed.
    /// </summary>
    GameObject Scroller(FloatVariable scrollSpeed)
    {
        var scroll = Prefab(() => On<ScrollObject>());
        scroll.globalScrollSpeed = speed; scroll.scrollSpeed = scrollSpeed; scroll.isScrolling = Bool(true);
        scroll.gameObject.AddComponent<Rigidbody2D>();
        return scroll.gameObject;
    }

    /// <summary>
    /// A living player with all its run flags on, for Die to switch off; extraLife decides whether
    /// one deadly hit is absorbed.
    /// </summary>
    static PlayerDeath NewPlayer(bool extraLife)
    {
        return Spawn<PlayerDeath>(p =>
        {
            p.isDead = Bool(); p.canMove = Bool(true); p.isScrolling = Bool(true); p.vehiclesActive = Bool(true);
            p.crumbsActive = Bool(true); p.hasExtraLife = Bool(extraLife); p.deathMenu = new GameObject("menu");
            p.thisMatchDeaths = Float();
        });
    }

    // A hitbox of the player's, and a collider under a vehicle's, a sewer's or a crumb's object that
    // physics hands to the hitboxes it enters in one frame.
    static DeathCollider Hitbox(DeathCheck check, bool front)
    {
        return Spawn<DeathCollider>(h => { h.deathCheck = check; h.isFront = front; }, check.gameObject);
    }

    /// <summary>
    /// Puts a collider child under an inactive owner holding a T, so the owner's own script does
    /// not run; only its type tells the hitbox what struck the player.
    /// </summary>
    static Collider2D ColliderOf<T>() where T : Component
    {
        var owner = new GameObject(typeof(T).Name);
        owner.SetActive(false);
        owner.AddComponent<T>();
        return Child<BoxCollider2D>(owner);
    }

    /// <summary>
    /// All hitboxes take the entry before the frame runs, so a hit on front and back together is
    /// judged as a single middle death.
    /// </summary>
    static void Hit(Collider2D other, params DeathCollider[] hitboxes)
    {
        foreach (DeathCollider hitbox in hitboxes) hitbox.SendMessage("OnTriggerEnter2D", other);
        RunFrames(1);
    }

    /// <summary>
    /// The mark prefab scrolls at the mark speed and plays the skin's mark controller; LastDeath
    /// places it 20 units before the recorded death distance.
    /// </summary>
    LastDeath MarkScene(FloatVariable lastDied, BoolVariable middle, RuntimeAnimatorController controller)
    {
        BoolVariable skinsLoaded = Bool();
        Spawn<SkinAssetLoader>(l =>
        {
            l.skinInventory = LoadAsset<SkinInventory>("skins", s => s.currentEquipSkin = LoadAsset<Skin>("skin", k => k.markController = controller));
            l.skinsLoaded = skinsLoaded;
        });
        GameObject prefab = Scroller(markSpeed);
        prefab.AddComponent<Animator>();
        var mark = prefab.AddComponent<DeathMark>();
        mark.lastDetahIsMiddle = middle; mark.gameplayActive = Bool(); mark.skinsLoaded = skinsLoaded;
        var last = Spawn<LastDeath>(l =>
        {
            l.deathMark = prefab; l.distance = distance; l.lastDied = lastDied; l.deathMarkScrollSpeed = markSpeed;
            l.distanceOffsetValue = 20; l.lastDeathIsActive = Bool(true);
        });
        RunFrames(1);
        return last;
    }

    // What play again (MatchRestartSystem's reset) does to the mark: the run starts over and the mark is
    // armed and taken back.
    void PlayAgain(LastDeath last)
    {
        // Starts the run over at distance 0 and arms the mark before StopAndResetMark, then runs a
        // frame for the reset to take effect.
        distance.value = 0;
        last.lastDeathIsActive.value = true;
        last.StopAndResetMark();
        RunFrames(1);
    }

    [Fact]
    public void EachDeathKillsThePlayerAndPlayAgainMarksTheSpotWithItsPose()
    {
        // Cleared first because Vibration keeps the last duration in a static field across tests.
        Vibration.lastDuration = 0;
        FloatVariable lastDeath = Float();
        BoolVariable isMiddle = Bool();
        GameEvent backDeath = Event(), middleDeath = Event(), hardDeath = Event();
        int hards = 0;
        var check = Spawn<DeathCheck>(d =>
        {
            d.frontDeath = d.easyDeath = d.normalDeath = d.monsterDeath = Event();
            d.backDeath = backDeath; d.middleDeath = middleDeath; d.hardDeath = hardDeath; d.lastDeathIsMiddle = isMiddle;
            d.lastDeath = lastDeath; d.distance = distance; d.currentVehicleDificulty = Float(2); d.vibration = 40;
        });
        PlayerDeath player = NewPlayer(false);
        Listen(backDeath, player.Die);
        Listen(middleDeath, player.Die);
        Listen(hardDeath, () => hards++);
        DeathCollider back = Hitbox(check, false), front = Hitbox(check, true);
        var controller = new RuntimeAnimatorController();
        LastDeath last = MarkScene(lastDeath, isMiddle, controller);
        // At distance 350 a crumb's collider kills no one. A vehicle on both hitboxes in one frame
        // is a middle death at vehicle difficulty 2: it raises hard, records 350 and vibrates for
        // 40 ms.
        distance.value = 350;
        Hit(ColliderOf<CrumbCollect>(), back, front);
        Assert.False(player.isDead.value);
        Hit(ColliderOf<VehicleInfo>(), back, front);

        Assert.True(check.hasDiedMiddle && isMiddle.value && hards == 1);
        Assert.True(lastDeath.value == 350 && Vibration.lastDuration == 40);
        Assert.True(player.isDead.value && player.deathMenuOnScreen && player.deathMenu.activeSelf && player.thisMatchDeaths.value == 1);
        Assert.False(player.canMove.value || player.isScrolling.value || player.vehiclesActive.value || player.crumbsActive.value);
        Assert.False(last.deathMarkPlaced);

        PlayAgain(last);
        // The mark comes at 330 (350 minus the offset of 20), not at 329. It lands at x 20, takes
        // the skin's controller and the middle pose, and 6 s later it is gone with its placed flag
        // cleared.
        distance.value = 329;
        RunFrames(1);
        Assert.False(last.deathMarkPlaced);
        distance.value = 330;
        RunFrames(1);
        var mark = last.GetComponentInChildren<DeathMark>();
        Assert.Equal(new Vector3(20, -0.8f, 0), mark.transform.position);
        RunSeconds(2.1f);
        Assert.Same(controller, mark.anim.runtimeAnimatorController);
        Assert.Equal("Middle_Dead_Idle", mark.anim.playedState);
        RunSeconds(6);
        Assert.False(mark.gameObject.activeSelf || last.deathMarkPlaced);

        // A back death in the same scene: the reused mark takes the back death's pose.
        distance.value = 400;
        // At 400 only the back hitbox is struck, so the reused mark placed at 380 takes the
        // front-or-back pose.
        Hit(ColliderOf<VehicleInfo>(), back);
        PlayAgain(last);
        distance.value = 380;
        RunSeconds(2.1f);
        Assert.True(check.hasDiedBack && last.deathMarkPlaced);
        Assert.Equal("FB_Dead_Idle", mark.anim.playedState);
    }

    [Fact]
    public void BackOrFrontAloneGiveTheirDeathAndAPeanutLifeSkipsOne()
    {
        var raised = new List<string>();
        GameEvent Named(string n) { GameEvent e = Event(); Listen(e, () => raised.Add(n)); return e; }
        BoolVariable isMiddle = Bool(true);
        FloatVariable dificulty = Float();
        var check = Spawn<DeathCheck>(d =>
        {
            d.backDeath = Named("back"); d.frontDeath = Named("front"); d.middleDeath = Named("middle");
            d.easyDeath = Named("easy"); d.normalDeath = Named("normal"); d.hardDeath = Named("hard"); d.monsterDeath = Named("monster");
            d.lastDeathIsMiddle = isMiddle; d.lastDeath = Float(); d.distance = Float(100); d.currentVehicleDificulty = dificulty;
        });
        PlayerDeath player = NewPlayer(true);
        Listen(check.backDeath, player.Die);
        DeathCollider back = Hitbox(check, false), front = Hitbox(check, true);
        RunFrames(1);
        // With an extra life, the first back hit at difficulty 0 raises easy and back but only
        // spends the life and clears the middle flag.
        Hit(ColliderOf<VehicleInfo>(), back);
        Assert.False(isMiddle.value || player.isDead.value || player.hasExtraLife.value || player.thisMatchDeaths.value != 0);
        // Difficulty 1 on both hitboxes raises normal and middle; the player listens only to back,
        // so it lives on.
        dificulty.value = 1;
        Hit(ColliderOf<VehicleInfo>(), front, back);
        // A sewer hit raises back but no difficulty event, names the death Sewer and kills the
        // player; difficulty 3 then raises monster.
        dificulty.value = 6;
        Hit(ColliderOf<SewerDeathSystem>(), back);
        Assert.True(check.currentDeathDificulty == "Sewer" && player.isDead.value);
        dificulty.value = 3;
        Hit(ColliderOf<VehicleInfo>(), front);
        Assert.Equal(new[] { "easy", "back", "normal", "middle", "back", "monster", "front" }, raised);

        // The next run marks a front or back death with the FB idle.
        Reset();
        // The death distance recorded from check is 100, so the mark is placed by distance 80.
        LastDeath last = MarkScene(check.lastDeath, isMiddle, null);
        distance.value = 80;
        RunSeconds(2.1f);
        Assert.Equal("FB_Dead_Idle", last.GetComponentInChildren<DeathMark>().anim.playedState);
    }
}
