/*
 * A shared true-or-false asset that scripts read and write through value.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Bool Variable", menuName = "Variables/Bool Variable")]
public class BoolVariable : ScriptableObject
{
    public bool value;
}
