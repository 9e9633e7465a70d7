using UnityEngine;

[CreateAssetMenu(fileName = "New Item", menuName = "Items/Item")]
public class Item : ScriptableObject
{
    public new string name;
    public string constName;
    [TextArea(3, 7)]
    public string description;
    public int price;

    [Space(10)]
    public Sprite icon;
    public Sprite useIcon;

    [Space(10)]
    public int quantity;
    public bool isPassive;

    // A GameEventListener in the scene hands this event to the matching ItemsActions.CallXAction.
    public GameEvent useEvent;

    public void Use()
    {
        useEvent.Raise();
    }
}
