using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New Skin Inventory", menuName = "Skin Inventory")]
public class SkinInventory : ScriptableObject
{
    public Skin currentEquipSkin;
    public Skin baseSkin;
    [Space(10)]
    public List<Skin> skins = new List<Skin>();

    public void ClearSkinInventory()
    {
        skins.Clear();
        currentEquipSkin = baseSkin;
    }
}
