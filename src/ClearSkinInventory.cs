/*
 * Passes a clear request straight through to the referenced skin inventory.
 */
using UnityEngine;

public class ClearSkinInventory : MonoBehaviour
{
    public SkinInventory skinInventory;

    public void clearSkinInventory()
    {
        skinInventory.ClearSkinInventory();
    }
}
