/*
 * A shared whole-number asset that scripts read and write through value.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Int Variable", menuName = "Variables/Int Variable")]
public class IntVariable : ScriptableObject
{
    public int value;
}
