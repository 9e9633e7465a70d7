/*
 * Shows the session count, the average play time and the total play time as sentences. Both times
 * are divided by 60 and shown as whole numbers followed by "m". Start fills the labels once, and
 * UpdateSession repeats the same computation to refresh them.
 */
using TMPro;
using UnityEngine;

public class UpdateSessionUI : MonoBehaviour
{
    public TextMeshProUGUI sessiontxt;
    public TextMeshProUGUI averageTimetxt;
    public TextMeshProUGUI totalPlayTimetxt;

    public FloatVariable sessions;
    public FloatVariable averageTime;
    public FloatVariable TotalTime;
    // Use this for initialization
    void Start ()
    {
        // For example, a stored average of 450 becomes 7.5, which F0 rounds to "8".
        float averageMin = averageTime.value/60;
        float totalMin = TotalTime.value/60;

        // The session count uses default float formatting with no rounding, so a whole count like
        // 12 shows as "12".
        sessiontxt.text = "You played: " + sessions.value.ToString() + " sessions";
        averageTimetxt.text = "Your Average play time is: " + averageMin.ToString("F0") + "m";
        totalPlayTimetxt.text = "Your total playtime is: " + totalMin.ToString("F0") + "m";
    }

    /// <summary>
    /// This repeats Start's computation exactly, so a format change must be made in both places to
    /// keep the labels consistent.
    /// </summary>
    public void UpdateSession()
    {
        float averageMin = averageTime.value / 60;
        float totalMin = TotalTime.value / 60;

        sessiontxt.text = "You played: " + sessions.value.ToString() + " sessions";
        averageTimetxt.text = "Your Average play time is: " + averageMin.ToString("F0") + "m";
        totalPlayTimetxt.text = "Your total playtime is: " + totalMin.ToString("F0") + "m";
    }
}
