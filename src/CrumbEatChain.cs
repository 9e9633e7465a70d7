/*
 * Keeps a combo count of crumbs eaten in quick succession and mirrors it into the shared eatChain
 * variable. AddToEatChain starts a chain at 1 or adds 1 and restarts the timer, while Update ends
 * the chain once chainTimer reaches the allowed gap since the last eat. When the count reaches
 * comboStart, Update starts one camera shake and turns trip mode on. The timeout and ExitOfChain
 * both end trip mode and fade that shake out.
 */
using UnityEngine;
using EZCameraShake;

#region ================
public class CrumbEatChain : MonoBehaviour {

    public float comboStart;
    public float crumbChainTime = 1f;
    private float chainTimer;
    private float _crumbChainTime;

    public bool hasEaten; // Marks the start of a combo, if false both optional vars are reseted
    public float eatChainP; // the val for SF
    public FloatVariable eatChain;

    public BoolVariable comboStop; // Stops combo
    public BoolVariable tripMode; // If true, its the marquee mode

    public GameEvent enterTrip;
    public GameEvent exitTrip; //to trip ui

    private bool shakeStarted;
    private bool resetChain;

    // Screen shake vars
    [Header("Shake Variables")]
    public float magnitude = 1f;
    public float roughness = 2f;
    public float fadeIn = 0.3f;
    public float fadeOut = 1f;

    public EZCameraShake.CameraShakeInstance eatCameraShake;

    void Start ()
    {
        shakeStarted = false;

        eatCameraShake = new CameraShakeInstance(magnitude, roughness);
    }
	
	void Update ()
    {
        if (hasEaten == true)
        {
            if (tripMode.value == true)
            {
                // Trip mode halves the window between eats: with crumbChainTime 1, a chain in trip
                // mode ends after 0.5 seconds without a crumb.
                _crumbChainTime = crumbChainTime/2;
            }
            else
            {
                _crumbChainTime = crumbChainTime;
            }

            chainTimer += Time.deltaTime;

            // Only AddToEatChain resets chainTimer, so this fires once the time since the last
            // counted eat reaches the window.
            if (chainTimer >= _crumbChainTime)
            {
                // reset chain vars
                eatChainP = 0f;
                eatChain.value = 0f;

                chainTimer = 0f;

                tripMode.value = false;
                exitTrip.Raise();

                // Stop screen shake
                eatCameraShake.StartFadeOut(fadeOut);

                shakeStarted = false;
                hasEaten = false;
            }
            
        }
        

        // whence the combo gets to a certain threshold, the screen shake comes in
        if (eatChainP >= comboStart && shakeStarted == false)
        {
            // shakeStarted limits this to one shake per chain: with comboStart 5, it starts on the
            // fifth eat and stays until the chain ends.
            eatCameraShake = CameraShaker.Instance.StartShake(magnitude, roughness, fadeIn);

            eatCameraShake.DeleteOnInactive = false;

            shakeStarted = true;

            tripMode.value = true;
            enterTrip.Raise();
        }
    }

    public void AddToEatChain()
    {
        if (hasEaten == false && resetChain == false)
        {
            eatChainP = 1f;
            eatChain.value = 1f;

            hasEaten = true;
        }
        else if (resetChain == true)
        {
            eatChainP = 1f;
            eatChain.value = 1f;

            hasEaten = true;
            resetChain = false;
        }
        else if (comboStop.value == false)
        {
            // While comboStop is true nothing is added and the timer keeps running, so the chain
            // lapses.
            eatChainP = eatChainP + 1;
            eatChain.value = eatChain.value + 1;

            chainTimer = 0f;
        }
    }

    public void StopShake()
    {
        eatCameraShake.StartFadeOut(fadeOut);
    }

    public void ExitOfChain()
    {
        // reset chain vars
        resetChain = true;
        // resetChain makes the next AddToEatChain start a new chain at 1.
        eatChainP = 0f;
        eatChain.value = 0f;

        chainTimer = 0f;

        tripMode.value = false;
        exitTrip.Raise();

        // Stop screen shake
        eatCameraShake.StartFadeOut(fadeOut);

        shakeStarted = false;
        hasEaten = false;
    }
}
#endregion
