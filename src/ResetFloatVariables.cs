/*
 * A ScriptableObject that can be created from the asset menu. Its inspector context-menu command
 * sets each listed FloatVariable back to its baseValue.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName ="New Float Variable Reseter", menuName = "Float Variable Reseter")]
public class ResetFloatVariables : ScriptableObject
{
    public List<FloatVariable> variablesToReset;

    [ContextMenu("Reset Variables")]
    private void ResetVariables()
    {
        for (int a = 0; a < variablesToReset.Count; a++)
        {
            variablesToReset[a].value = variablesToReset[a].baseValue;
            Debug.Log(variablesToReset[a].name + " Reset");
        }
    }
}
