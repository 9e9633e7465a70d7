using UnityEngine;

[CreateAssetMenu(fileName = "New Float Variable", menuName = "Variables/Float Variable")]
public class FloatVariable : ScriptableObject
{
    public float value;
    // The value ResetFloatVariables and ResetBackgroundSpeed put back.
    public float baseValue;
}
