using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New Skin", menuName = "Skin")]
public class Skin : ScriptableObject
{
    public new string name;
    public string constname;
    public string nameKey;
    [TextArea(3, 7)]
    public string description;
    public int price;

    [Header("Gameplay")]
    public List<GameObject> sewers = new List<GameObject>();
    public CrumbSpawnTable crumbTable;
    [Space(10)]
    public float reviveDelay;
    public float startDelay;
    public float giveUpDelay;

    [Header("Item effect colors")]
    public Color beanColor;
    public Color cornColor;
    public Color pumpkinColor;

    [Header("Assets handed to the loaders")]
    public Background background;
    public RuntimeAnimatorController markController;
}
