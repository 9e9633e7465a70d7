/*
 * Asset type, created from the Create menu as Vehicle, holding one vehicle's text, prefab,
 * animator controller, telegraph time, x offset, warning id and two sounds.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Vehicle", menuName = "Vehicle")]
public class Vehicle : ScriptableObject
{
    public string name;
    [TextArea(3,7)]
    public string description;

	[Header("Vehicle prefab")]
    public GameObject vehicleObject;
    public RuntimeAnimatorController vehicleAnimator;
    
    [Space(20)]
    public float telegraphTime;
    public float positionXOfsset;
    public int warningId;

    [Header("Sounds")]
    public AudioClip WarningSound;
    public AudioClip PassingSound;
}
