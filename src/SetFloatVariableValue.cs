/*
 * Writes the given float into the referenced FloatVariable.
 */
using UnityEngine;

public class SetFloatVariableValue : MonoBehaviour
{
    public FloatVariable variableToSet;

    public void SetVariableValue(float value)
    {
        variableToSet.value = value;
    }
}
