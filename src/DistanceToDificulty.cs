using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Raises the difficulty level and the scroll speed as the match distance grows, each level once
/// per match. The speed is written only when it changes, so item effects on it survive.
/// </summary>
public class DistanceToDificulty : MonoBehaviour
{
    [Header("Distance counted by DistanceCounter")]
    public FloatVariable dificultyDeltaDistance;

    [Header("Values to alter")]
    public FloatVariable dificulty;
    public FloatVariable globalScrollSpeed;
    public BoolVariable slowMotion;

    [Header("Systems to check")]
    public ItemsActions itemsActions;

    [Header("Events")]
    public GameEvent dificultyChanged;

    [Header("Distance and speed of levels 2 to 8")]
    public List<float> levelDistances = new List<float> { 50, 100, 175, 250, 350, 500, 700 };
    public List<float> levelSpeeds = new List<float> { 1.15f, 1.3f, 1.45f, 1.6f, 1.71f, 1.8f, 1.88f };

    [Range(0, 1)]
    public float slowMotionFactor = 0.5f;

    private bool[] levelChanged;
    private float currentSpeed = 1;
    private bool slowed;
    private bool pepperActive;

    void Awake()
    {
        levelChanged = new bool[levelDistances.Count];
    }

    void Update()
    {
        // The pepper eases the speed down itself, so its ending speed is kept.
        if (pepperActive && !itemsActions.usingPepper)
        {
            pepperActive = false;
        }

        for (int i = 0; i < levelDistances.Count; i++)
        {
            if (!levelChanged[i] && dificultyDeltaDistance.value >= levelDistances[i])
            {
                levelChanged[i] = true;
                dificulty.value = i + 2;
                currentSpeed = levelSpeeds[i];
                ApplySpeed();
                dificultyChanged.Raise();
            }
        }

        if (slowMotion.value != slowed)
        {
            slowed = slowMotion.value;
            ApplySpeed();
        }
    }

    void ApplySpeed()
    {
        // While the pepper runs, the speed is left to it.
        if (!pepperActive)
        {
            globalScrollSpeed.value = slowed ? currentSpeed * slowMotionFactor : currentSpeed;
        }
    }

    public void PepperActive()
    {
        pepperActive = true;
    }

    public void ResetChangeFlags()
    {
        levelChanged = new bool[levelDistances.Count];
        dificultyDeltaDistance.value = 0;
        currentSpeed = 1;
        pepperActive = false;
    }
}
