using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class ItemsActions : MonoBehaviour
{
    [Header("Current Skin")]
    public SkinInventory skinInventory;
    [Header("Slots")]
    public Sprite disabledSlot;
    public Sprite normalSlot;
    public Image slot1img;
    public Image slot2img;
    [Header("Item effect timers")]
    public float beanTimer;
    public float coffeTimer;
    public float cornTimer;
    public float pumpkinTimer;
    [Space(5)]
    public Color beanColor;
    public Color cornColor;
    public Color pumpkinColor;
    [Space(10)]
    public float disableTimer;
    [Header("Analytics Variables")]
    public string currentItemUsed;
    public int currentDistance;
    [Header("Systems to affect")]
    public DistanceToDificulty distanceToD;
    [Header("Values to alter")]
    public BoolVariable slowMotion;
    public BoolVariable autoEat;
    public BoolVariable vehicleActive;
    public FloatVariable globalScrollSpeed;
    public BoolVariable canMove;
    public BoolVariable hasExtraLife;
    public BoolVariable doubleCatch;
    [Header("Player colliders")]
    public GameObject frontCollider;
    public GameObject backCollider;
    [Header("Effects and Player Animators")]
    public Animator anim;
    public Animator secondaryAnim;
    [Space(5)]
    public SpriteRenderer fxRen;
    public SpriteRenderer secondaryFxRen;
    [Space(10)]
    public Animator playerAnim;
    [Header("Values to check")]
    public FloatVariable distance;
    [Header("Events to Send Analytics")]
    public GameEvent sendBean;
    public GameEvent sendCoffe;
    public GameEvent sendCorn;
    public GameEvent sendPeanut;
    public GameEvent sendPepper;
    public GameEvent sendPumpkin;
    public GameEvent sendSunflower;

    private bool fxAnimActive;
    private bool secondaryFxAnimActive;
    private ItemsManager manager;
    private bool slot1AlreadyGreyed;
    private bool slot2AlreadyGreyed;
    private bool usingBean;
    private bool usingCoffe;
    private bool usingCorn;
    private bool usingPumpkin;
    public bool usingPepper;
    void Start()
    {
        manager = GetComponent<ItemsManager>();
        beanColor = skinInventory.currentEquipSkin.beanColor;
        cornColor = skinInventory.currentEquipSkin.cornColor;
        pumpkinColor = skinInventory.currentEquipSkin.pumpkinColor;
        slot1AlreadyGreyed = false;
        slot2AlreadyGreyed = false;
    }

    #region CallActions
    /// <summary>
    /// Calls a coroutine with the specified item effect
    /// </summary>
    public void CallBeanAction()
    {
        StartCoroutine(BeanAction());
    }
    /// <summary>
    /// Calls a coroutine with the specified item effect
    /// </summary>
    public void CallCoffeAction()
    {
        StartCoroutine(CoffeAction());
    }
    /// <summary>
    /// Calls a coroutine with the specified item effect
    /// </summary>
    public void CallCornAction()
    {
        StartCoroutine(CornAction());
    }
    /// <summary>
    /// Calls a coroutine with the specified item effect
    /// </summary>
    public void CallPeanutAction()
    {
        StartCoroutine(PeanutAction());
    }
    /// <summary>
    /// Calls a coroutine with the specified item effect
    /// </summary>
    public void CallPepperAction()
    {
        StartCoroutine(PepperAction());
    }
    public void CallPepper2Action()
    {
        StartCoroutine(Pepper2Action());
    }
    /// <summary>
    /// Calls a coroutine with the specified item effect
    /// </summary>
    public void CallPumpkinAction()
    {
        StartCoroutine(PumpkinAction());
    }
    /// <summary>
    /// Calls a coroutine with the specified item effect
    /// </summary>
    public void CallSunflowerAction()
    {
        StartCoroutine(SunflowerAction());
    }
    #endregion

    #region Items Actions
    /// <summary>
    /// Manages a coroutine for slowing down the scroll for a short period
    /// </summary>
    /// <returns></returns>
    IEnumerator BeanAction()
    {
        // The flag lets ResetAllItems undo this effect if the coroutine is stopped before it
        // clears the flag itself.
        usingBean = true;
        // Show the effect
        if (fxAnimActive)
        {
            secondaryFxAnimActive = true;
            secondaryFxRen.color = beanColor;
        }
        else
        {
            fxAnimActive = true;
            fxRen.color = beanColor;
        }

        // Analytics fields are written before the event is raised, so listeners read this item's
        // name and distance rounded to whole units.
        currentItemUsed = "bean";
        currentDistance = Mathf.RoundToInt(distance.value);
        sendBean.Raise();
        // slow down the scroll of the screen via DistanceToDificulty
        slowMotion.value = true;
        if (secondaryFxAnimActive)
        {
            secondaryAnim.SetBool("Bean Item", true);
        }
        else
        {
            anim.SetBool("Bean Item", true);
        }
        // Time that the scroll will be slowed down
        yield return new WaitForSeconds(beanTimer - disableTimer);
        // Disable the effect
        anim.SetBool("Bean Item", false);
        // Both animators are cleared because this coroutine does not record which one it started.
        secondaryAnim.SetBool("Bean Item", false);

        yield return new WaitForSeconds(disableTimer);
        slowMotion.value = false;
        // Both fx flags are cleared together, so after any effect ends the next item starts on the
        // primary animator again.
        secondaryFxAnimActive = false;
        fxAnimActive = false;
        fxRen.color = Color.white;
        secondaryFxRen.color = Color.white;
        // Slot 1 is checked first, so the first effect to finish greys slot 1 if it was used,
        // whichever slot launched it; the greyed flags keep a slot from being greyed twice.
        if (manager.Slot1Used && !slot1AlreadyGreyed)
        {
            slot1img.color = Color.white;
            slot1img.sprite = disabledSlot;
            slot1AlreadyGreyed = true;
        }
        else if(manager.Slot2Used && !slot2AlreadyGreyed)
        {
            slot2img.color = Color.white;
            slot2img.sprite = disabledSlot;
            slot2AlreadyGreyed = true;
        }
        usingBean = false;
    }
    /// <summary>
    /// Manages a coroutine for auto-feed character for a short time
    /// </summary>
    /// <returns></returns>
    IEnumerator CoffeAction()
    {
        usingCoffe = true;
        // Show the effect
        if (fxAnimActive)
        {
            secondaryFxAnimActive = true;
        }
        else
        {
            fxAnimActive = true;
        }
        currentItemUsed = "coffe";
        currentDistance = Mathf.RoundToInt(distance.value);
        sendCoffe.Raise();
        // Disables the back and front colliders so goomba doesn't collides
        frontCollider.SetActive(false);
        backCollider.SetActive(false);
        // sets variables so the goomba auto-feeds
        autoEat.value = true;
        // Multiplying here and dividing by the same factor at the end restores the speed only if
        // nothing else writes it in between: 10 becomes 15 and goes back to 10.
        globalScrollSpeed.value *= 1.5f;
        // gets the animator of the effect to play the show
        if (secondaryFxAnimActive)
        {
            secondaryAnim.SetBool("Coffe Item", true);
        }
        else
        {
            anim.SetBool("Coffe Item", true);
        }
        // Time that the effect will be enabled
        yield return new WaitForSeconds(coffeTimer - disableTimer);
        // disables the effect
        secondaryAnim.SetBool("Coffe Item", false);
        anim.SetBool("Coffe Item", false);
        yield return new WaitForSeconds(disableTimer);
        // resets colliders and animators setups
        frontCollider.SetActive(true);
        backCollider.SetActive(true);
        autoEat.value = false;
        globalScrollSpeed.value /= 1.5f;
        secondaryFxAnimActive = false;
        fxAnimActive = false;
        if (manager.Slot1Used && !slot1AlreadyGreyed)
        {
            slot1img.color = Color.white;
            slot1img.sprite = disabledSlot;
            slot1AlreadyGreyed = true;
        }
        else if (manager.Slot2Used && !slot2AlreadyGreyed)
        {
            slot2img.color = Color.white;
            slot2img.sprite = disabledSlot;
            slot2AlreadyGreyed = true;
        }
        usingCoffe = false;
    }
    /// <summary>
    /// Manages a coroutine that makes player invincible for a short period
    /// </summary>
    /// <returns></returns>
    IEnumerator CornAction()
    {
        usingCorn = true;
        // shows the effect PS
        if (fxAnimActive)
        {
            secondaryFxAnimActive = true;
            secondaryFxRen.color = cornColor;
        }
        else
        {
            fxAnimActive = true;
            fxRen.color = cornColor;
        }
        currentItemUsed = "corn";
        currentDistance = Mathf.RoundToInt(distance.value);
        sendCorn.Raise();
        // sets the goomba to be invincible by making the vehicle not work
        vehicleActive.value = false;
        if (secondaryFxAnimActive)
        {
            secondaryAnim.SetBool("Corn Item", true);
        }
        else
        {
            anim.SetBool("Corn Item", true);
        }
        yield return new WaitForSeconds(cornTimer - disableTimer);
        // disables the effect
        secondaryAnim.SetBool("Corn Item", false);
        anim.SetBool("Corn Item", false);
        yield return new WaitForSeconds(disableTimer);
        // resets vehicle, animator and FXAnimator
        vehicleActive.value = true;
        secondaryFxAnimActive = false;
        fxAnimActive = false;
        fxRen.color = Color.white;
        secondaryFxRen.color = Color.white;
        if (manager.Slot1Used && !slot1AlreadyGreyed)
        {
            slot1img.color = Color.white;
            slot1img.sprite = disabledSlot;
            slot1AlreadyGreyed = true;
        }
        else if (manager.Slot2Used && !slot2AlreadyGreyed)
        {
            slot2img.color = Color.white;
            slot2img.sprite = disabledSlot;
            slot2AlreadyGreyed = true;
        }
        usingCorn = false;
    }
    /// <summary>
    /// Returns an option to the player to keep playing
    /// </summary>
    /// <returns></returns>
    IEnumerator PeanutAction()
    {
        currentItemUsed = "peanut";
        currentDistance = Mathf.RoundToInt(distance.value);
        sendPeanut.Raise();
        // Waiting one frame means the flag is set the frame after the analytics event is raised.
        yield return null;
        // makes the game-over method ignore one time
        hasExtraLife.value = true;
    }
    /// <summary>
    /// Manages a scroll speed increase
    /// </summary>
    /// <returns></returns>
    IEnumerator PepperAction()
    {
        usingPepper = true;
        currentItemUsed = "pepper";
        currentDistance = Mathf.RoundToInt(distance.value);
        sendPepper.Raise();
        // sets variables for a high speed phase
        globalScrollSpeed.value = 18;
        vehicleActive.value = false;
        distanceToD.PepperActive();
        // wais until the goomba has acumulated 350 meters
        while (distance.value < 350)
        {
            yield return new WaitForSeconds(0.1f);
        }
        // create a lerp to slowly's removing the high speed
        float _timeStartedLerping = Time.time;
        float _timeSinceStarted = Time.time - _timeStartedLerping;
        float percentageComplete = _timeSinceStarted / 4.2f;
        playerAnim.SetBool("Pepper Item", false);
        while (true)
        {
            // The slowdown lasts 5 seconds. Mathf.Lerp clamps t to 0..1, so at 2.5 s the speed is
            // 18 + (1.71 - 18) * 0.5 = 9.855, and once t passes 1 it stays at 1.71 until the loop
            // breaks.
            _timeSinceStarted = Time.time - _timeStartedLerping;
            percentageComplete = _timeSinceStarted / 5;
            float currentValue = Mathf.Lerp(18, 1.71f, percentageComplete);
            globalScrollSpeed.value = currentValue;
            if (percentageComplete >= 1) break;
            yield return new WaitForEndOfFrame();
        }
        // The vehicle is turned back on only after the speed has come down.
        vehicleActive.value = true;
        usingPepper = false;
    }
    IEnumerator Pepper2Action()
    {
        usingPepper = true;
        currentItemUsed = "pepper2";
        currentDistance = Mathf.RoundToInt(distance.value);
        sendPepper.Raise();
        // sets variables for a high speed phase
        globalScrollSpeed.value = 20;
        vehicleActive.value = false;
        distanceToD.PepperActive();
        // wais until the goomba has acumulated 850 meters
        while (distance.value < 850)
        {
            // The vehicle is switched off again on every poll, so the high speed phase keeps it
            // off even if something else turns it on.
            vehicleActive.value = false;
            yield return new WaitForSeconds(0.1f);
        }
        // create a lerp to slowly's removing the high speed
        float _timeStartedLerping = Time.time;
        float _timeSinceStarted = Time.time - _timeStartedLerping;
        float percentageComplete = _timeSinceStarted / 4.2f;
        playerAnim.SetBool("Pepper Item", false);
        while (true)
        {
            _timeSinceStarted = Time.time - _timeStartedLerping;
            percentageComplete = _timeSinceStarted / 5;
            // Over 5 seconds the speed goes from 19 to 1.88; at 2.5 s it is 19 + (1.88 - 19) * 0.5
            // = 10.44.
            float currentValue = Mathf.Lerp(19, 1.88f, percentageComplete);
            globalScrollSpeed.value = currentValue;
            if (percentageComplete >= 1) break;
            yield return new WaitForEndOfFrame();
        }
        vehicleActive.value = true;
        usingPepper = false;
    }
    /// <summary>
    /// Manages a coroutine that creates a safe zone for the goomba not colliding for a short time
    /// </summary>
    /// <returns></returns>
    IEnumerator PumpkinAction()
    {
        usingPumpkin = true;
        // shows the effect PS
        if (fxAnimActive)
        {
            secondaryFxAnimActive = true;
            secondaryFxRen.color = pumpkinColor;
        }
        else
        {
            fxAnimActive = true;
            fxRen.color = pumpkinColor;
        }
        currentItemUsed = "pumpkin";
        currentDistance = Mathf.RoundToInt(distance.value);
        sendPumpkin.Raise();
        // disables the front and back colliders
        frontCollider.SetActive(false);
        backCollider.SetActive(false);
        // gets the animator of the effect to play the show
        if (secondaryFxAnimActive)
        {
            secondaryAnim.SetBool("Pumpkin Item", true);
        }
        else
        {
            anim.SetBool("Pumpkin Item", true);
        }
        // time that colliders will be disabled
        yield return new WaitForSeconds(pumpkinTimer - disableTimer);
        // disables the effect
        secondaryAnim.SetBool("Pumpkin Item", false);
        anim.SetBool("Pumpkin Item", false);
        yield return new WaitForSeconds(disableTimer);
        // resets colliders
        frontCollider.SetActive(true);
        backCollider.SetActive(true);
        secondaryFxAnimActive = false;
        fxAnimActive = false;
        fxRen.color = Color.white;
        secondaryFxRen.color = Color.white;
        if (manager.Slot1Used && !slot1AlreadyGreyed)
        {
            slot1img.color = Color.white;
            slot1img.sprite = disabledSlot;
            slot1AlreadyGreyed = true;
        }
        else if (manager.Slot2Used && !slot2AlreadyGreyed)
        {
            slot2img.color = Color.white;
            slot2img.sprite = disabledSlot;
            slot2AlreadyGreyed = true;
        }
        usingPumpkin = false;
    }
    /// <summary>
    /// Creates a possibility of double catch for a short period
    /// </summary>
    /// <returns></returns>
    IEnumerator SunflowerAction()
    {
        currentItemUsed = "sunflower";
        currentDistance = Mathf.RoundToInt(distance.value);
        sendSunflower.Raise();
        yield return null;
        // Like the peanut, this sets the flag and returns; the flag is not cleared here.
        doubleCatch.value = true;
    }
    #endregion
    /// <summary>
    /// Completellty resets all actions in confusing cases (from one trigger to another trigger ex: teleport)
    /// </summary>
    public void ResetAllItems()
    {
        // Coroutines are stopped first so that none resumes later and reapplies or undoes state
        // after this manual reset. Their using flags are left as they were for the checks below,
        // and each check clears its own flag, so a later reset does not undo the effect again.
        StopAllCoroutines();
        if (usingBean)
        {
            anim.SetBool("Bean Item", false);
            secondaryAnim.SetBool("Bean Item", false);
            slowMotion.value = false;
            secondaryFxAnimActive = false;
            fxAnimActive = false;
            fxRen.color = Color.white;
            secondaryFxRen.color = Color.white;
            if (manager.Slot1Used && !slot1AlreadyGreyed)
            {
                slot1img.color = Color.white;
                slot1img.sprite = disabledSlot;
                slot1AlreadyGreyed = true;
            }
            else if (manager.Slot2Used && !slot2AlreadyGreyed)
            {
                slot2img.color = Color.white;
                slot2img.sprite = disabledSlot;
                slot2AlreadyGreyed = true;
            }
            usingBean = false;
        }
        if (usingCoffe)
        {
            secondaryAnim.SetBool("Coffe Item", false);
            anim.SetBool("Coffe Item", false);
            frontCollider.SetActive(true);
            backCollider.SetActive(true);
            autoEat.value = false;
            // This matches the factor applied when the coffee started, so the speed goes back to
            // its value before the boost.
            globalScrollSpeed.value /= 1.5f;
            secondaryFxAnimActive = false;
            fxAnimActive = false;
            if (manager.Slot1Used && !slot1AlreadyGreyed)
            {
                slot1img.color = Color.white;
                slot1img.sprite = disabledSlot;
                slot1AlreadyGreyed = true;
            }
            else if (manager.Slot2Used && !slot2AlreadyGreyed)
            {
                slot2img.color = Color.white;
                slot2img.sprite = disabledSlot;
                slot2AlreadyGreyed = true;
            }
            usingCoffe = false;
        }
        if (usingCorn)
        {
            secondaryAnim.SetBool("Corn Item", false);
            anim.SetBool("Corn Item", false);
            vehicleActive.value = true;
            secondaryFxAnimActive = false;
            fxAnimActive = false;
            fxRen.color = Color.white;
            secondaryFxRen.color = Color.white;
            if (manager.Slot1Used && !slot1AlreadyGreyed)
            {
                slot1img.color = Color.white;
                slot1img.sprite = disabledSlot;
                slot1AlreadyGreyed = true;
            }
            else if (manager.Slot2Used && !slot2AlreadyGreyed)
            {
                slot2img.color = Color.white;
                slot2img.sprite = disabledSlot;
                slot2AlreadyGreyed = true;
            }
            usingCorn = false;
        }
        if (usingPumpkin)
        {
            secondaryAnim.SetBool("Pumpkin Item", false);
            anim.SetBool("Pumpkin Item", false);
            frontCollider.SetActive(true);
            backCollider.SetActive(true);
            secondaryFxAnimActive = false;
            fxAnimActive = false;
            fxRen.color = Color.white;
            secondaryFxRen.color = Color.white;
            if (manager.Slot1Used && !slot1AlreadyGreyed)
            {
                slot1img.color = Color.white;
                slot1img.sprite = disabledSlot;
                slot1AlreadyGreyed = true;
            }
            else if (manager.Slot2Used && !slot2AlreadyGreyed)
            {
                slot2img.color = Color.white;
                slot2img.sprite = disabledSlot;
                slot2AlreadyGreyed = true;
            }
            usingPumpkin = false;
        }
        if (usingPepper)
        {
            vehicleActive.value = true;
            // A running pepper coroutine has been stopped, so the speed is set straight to 1 and
            // not lerped.
            globalScrollSpeed.value = 1;
            usingPepper = false;
        }
    }
    /// <summary>
    /// Resets UI Item features
    /// </summary>
    public void ResetItemsUI()
    {
        // Clearing these flags lets the next effect that finishes grey a slot again.
        slot1AlreadyGreyed = false;
        slot2AlreadyGreyed = false;
        // Sets normal UI for Slot1
        slot1img.color = Color.white;
        slot1img.sprite = normalSlot;
        // Sets normal UI for Slot2
        slot2img.color = Color.white;
        slot2img.sprite = normalSlot;
    }
}
