/*
 * Fills the end-of-match result texts from the per-match and total FloatVariable assets, and
 * copies rounded match values into public int fields. OnEnable calls UpdateResultScoreUI, so the
 * screen refreshes each time its object is enabled. It only reads the assets and changes none of
 * them.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class ResultScoreUI : MonoBehaviour
{
	public FloatVariable thisMatchCrumbs;
	public FloatVariable thisMatchJewelbugs;
	public FloatVariable thisMatchDistance;
	public FloatVariable thisMatchDeaths;
	public FloatVariable thisMatchEatChain;
	public FloatVariable precision;

	[Space(20)]
    public FloatVariable crumbs;
    public FloatVariable jewelbugs;

	[Space(20)]
    public TextMeshProUGUI crumbstxt;
    public TextMeshProUGUI jewelbugtxt;
    public TextMeshProUGUI distancetxt;
	public TextMeshProUGUI eatChaintxt;
	public TextMeshProUGUI precisiontxt;
	public TextMeshProUGUI deathstxt;

	[Space(20)]
	public TextMeshProUGUI totalCrumbstxt;
	public TextMeshProUGUI totalJewelbugstxt;

	[Header("Analytics Variables")]
	public int currentDeathCount;
	public int currentMatchCrumbs;
	public int currentMatchJewelbugs;
	public int currentCrumbEatPrecision;

	private void OnEnable()
	{
		UpdateResultScoreUI();
	}

	public void UpdateResultScoreUI()
	{
		//Analytic variables
		currentDeathCount = Mathf.RoundToInt(thisMatchDeaths.value);
		currentMatchCrumbs = Mathf.RoundToInt(thisMatchCrumbs.value);
		currentMatchJewelbugs = Mathf.RoundToInt(thisMatchJewelbugs.value);
		currentCrumbEatPrecision = Mathf.RoundToInt(precision.value);

		// F0 prints no decimals and rounds the value, so 12.6 crumbs shows as 13c.
		totalCrumbstxt.text = crumbs.value.ToString("F0") + "c";
		totalJewelbugstxt.text = jewelbugs.value.ToString("F0") + "j";

		crumbstxt.text = "Comeu " + thisMatchCrumbs.value.ToString("F0") + "c";
		jewelbugtxt.text = "Comeu " + thisMatchJewelbugs.value.ToString("F0") + "j";
		distancetxt.text = "Distância " + thisMatchDistance.value.ToString("F0") + "cm";
		eatChaintxt.text = "Seu maior combo foi " + thisMatchEatChain.value.ToString("F0");
		precisiontxt.text = "Precisão " + precision.value.ToString("F0") + "%";
		deathstxt.text = "Atropelado " + thisMatchDeaths.value.ToString("F0")+ " vezes";

	}
}
