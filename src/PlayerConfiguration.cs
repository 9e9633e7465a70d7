/*
 * An asset grouping the player's settings: vibration and notification flags as shared variables,
 * the language, and music and effects volumes with their on switches.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Player Configuration", menuName = "Player Configuration")]
public class PlayerConfiguration : ScriptableObject
{
    public BoolVariable vibration;
    public BoolVariable notification;
    [Space(10)]
    public string language;
    [Space(10)]
    public float musicVolume;
    public float sfxVolume;
    public bool musicOn;
    public bool sfxOn;
}
