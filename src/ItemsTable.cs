/*
 * An asset holding a list of active items; the scene hands it to ItemsManager.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New Items Table", menuName = "Items/Items Table")]
public class ItemsTable : ScriptableObject
{
    public List<Item> activeItens = new List<Item>();
}
