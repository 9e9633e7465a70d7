using TMPro;
using UnityEngine;

public class SetRewardText : MonoBehaviour
{
    private TextMeshProUGUI rewardText;
    public FloatVariable rewardsCollected;

    private void Start()
    {
        // Days left until the weekly prize: 3 collected leaves 4.
        int timeLeft = 7 - Mathf.RoundToInt(rewardsCollected.value);

        rewardText = this.GetComponent<TextMeshProUGUI>();
        // At exactly 7 the claim message replaces the countdown.
        if (rewardsCollected.value == 7)
        {
            rewardText.text = "Pegue seu Prêmio do Pipoco";
        }
        else
        {
            rewardText.text = "Em " + timeLeft.ToString() + " Dias o Premio Vai ser Do Caralho";
        }
    }
}
