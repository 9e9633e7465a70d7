/*
 * Writes the given bool into the referenced BoolVariable.
 */
using UnityEngine;

public class SetBoolVariable : MonoBehaviour
{
    public BoolVariable variable;

    public void SetBool(bool value)
    {
        variable.value = value;
    }
}
