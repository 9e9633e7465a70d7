/*
 * Restores the assigned float variable to its base value when the scene starts.
 */
using UnityEngine;

public class ResetBackgroundSpeed : MonoBehaviour
{
    public FloatVariable value;

    private void Start()
    {
        value.value = value.baseValue;
    }
}
