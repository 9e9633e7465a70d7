/*
 * A skin's crumb spawn settings, used by CrumbPool in place of its inspector prefabs and odds.
 * Each probabilities entry is a percent chance for the crumb prefab at the same index.
 */
using System.Collections.Generic;
using UnityEngine;


[CreateAssetMenu(fileName = "New Crumb Spawn Table", menuName = "Crumb Spawn Table")]

public class CrumbSpawnTable : ScriptableObject
{
    public new string name;
    [TextArea(3, 7)]
    public string description;

    [Header("Crumb Probabilities")]
    public List<float> probabilities;

    [Header("Jewelbug Probabilities")]
    public float jewelBugProbability;

    [Header("Jewelbug prefabs")]
    public List<GameObject> jewelbugPrefabs = new List<GameObject>();

    [Header("Normal Crumb Prefabs")]
    public List<GameObject> crumbPrefabs = new List<GameObject>();



}
