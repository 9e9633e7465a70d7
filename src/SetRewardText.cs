using TMPro;
using UnityEngine;

public class SetRewardText : MonoBehaviour
{
    private TextMeshProUGUI rewardText;
    public FloatVariable rewardsCollected;

    private void Start()
    {
        // Days left until the weekly prize: 3 collected leaves 3.
        int timeLeft = 6 - Mathf.RoundToInt(rewardsCollected.value);

        rewardText = this.GetComponent<TextMeshProUGUI>();
        // At exactly 6 the claim message replaces the countdown.
        if (rewardsCollected.value == 6)
        {
            rewardText.text = "Pegue seu Prêmio do Pipoco";
        }
        else
        {
            rewardText.text = "Em " + timeLeft.ToString() + " Dias o Premio Vai ser Do Caralho";
        }
    }
}
