/*
 * Turns the backDead and frontDead flags, which are set from outside, into one death report.
 * Update calls CheckDeath, stores the distance reached in lastDeath and clears both flags.
 * CheckDeath records a difficulty label and index and raises that difficulty's event. It then
 * classifies the death as back, front or middle (both flags at once), vibrates, raises the
 * matching event and sets lastDeathIsMiddle.
 */
using UnityEngine;

public class DeathCheck : MonoBehaviour
{
    [Header("Death Check Variables")]
    public bool backDead;
    public bool frontDead;

    [Space(10)]
    public bool hasDiedBack;
    public bool hasDiedFront;
    public bool hasDiedMiddle;


    [Header("Death Events")]
    public GameEvent backDeath;
    public GameEvent frontDeath;
    public GameEvent middleDeath;
    [Space(10)]
    public GameEvent easyDeath;
    public GameEvent normalDeath;
    public GameEvent hardDeath;
    public GameEvent monsterDeath;


    [Header("External Variables")]
    public BoolVariable lastDeathIsMiddle;
    public FloatVariable lastDeath;
    public FloatVariable distance;
    [Space(10)]
    public FloatVariable currentVehicleDificulty;
    [Space(20)]
    public string currentDeath;
    public string currentDeathDificulty;
    public int currentDeathDificultyIndex;

    [Header("Death Vibration")]
    public long vibration;


    void Update()
    {
        if (backDead == true || frontDead == true)
        {
            CheckDeath();
            // Recorded after CheckDeath, from the distance at the frame the flags are seen.
            lastDeath.value = distance.value;
            backDead = false;
            frontDead = false;
        }
    }

    public void CheckDeath()
    {

        // Cleared first, so only the death found in this call is marked.
        hasDiedBack = false;
        hasDiedFront = false;
        hasDiedMiddle = false;

        // Values 0 to 3 raise a difficulty event; 5 and 6 only set a label. Any other value, such
        // as 4, keeps the previous label and raises nothing.
        if (currentVehicleDificulty.value == 0)
        {
            currentDeathDificulty = "easy";
            easyDeath.Raise();
        }
        else if (currentVehicleDificulty.value == 1)
        {
            currentDeathDificulty = "normal";
            normalDeath.Raise();
        }
        else if (currentVehicleDificulty.value == 2)
        {
            currentDeathDificulty = "hard";
            hardDeath.Raise();
        }
        else if (currentVehicleDificulty.value == 3)
        {
            currentDeathDificulty = "monster";
            monsterDeath.Raise();
        }
        else if (currentVehicleDificulty.value == 5)
        {
            currentDeathDificulty = "wheel";
        }
        else if (currentVehicleDificulty.value == 6)
        {
            currentDeathDificulty = "Sewer";
        }

        // Set for every value, including those without a label above.
        currentDeathDificultyIndex = (int)Mathf.Round(currentVehicleDificulty.value);

        // When both flags are set, this block reports a middle death and clears both flags. The
        // front block below then sees frontDead false, so it handles only front-only deaths.
        if (backDead == true)
        {
            Vibration.Vibrate(vibration);

            if (frontDead == true)
            {
                currentDeath = "middle";
                hasDiedMiddle = true;
                middleDeath.Raise();
                lastDeathIsMiddle.value = true;
                frontDead = false;
                backDead = false;
            }
            else
            {
                currentDeath = "back";
                hasDiedBack = true;
                backDeath.Raise();
                lastDeathIsMiddle.value = false;
                frontDead = false;
                backDead = false;
            }
        }

        if (frontDead == true)
        {
            Vibration.Vibrate(vibration);

            if (backDead == true)
            {
                currentDeath = "middle";
                hasDiedMiddle = true;
                middleDeath.Raise();
                lastDeathIsMiddle.value = true;
                frontDead = false;
                backDead = false;
            }
            else
            {
                currentDeath = "front";
                hasDiedFront = true;
                frontDeath.Raise();
                lastDeathIsMiddle.value = false;
                frontDead = false;
                backDead = false;
            }
        }

    }
}
