using UnityEngine;

[CreateAssetMenu(fileName = "New History Crumb", menuName = "History Crumb")]
public class HistoryCrumb : ScriptableObject
{
    // Four levels for most story pieces; HC5's asset has seven.
    public bool[] levels = new bool[4];

    private void OnEnable()
    {
        // Unlocked levels are stored in PlayerPrefs, so they stay unlocked across runs.
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i] = PlayerPrefs.GetInt(name + "_level_" + (i + 1)) == 1;
        }
    }

    public void UnlockLevel(int lvl)
    {
        levels[lvl - 1] = true;
        PlayerPrefs.SetInt(name + "_level_" + lvl, 1);
        PlayerPrefs.Save();
    }
}
