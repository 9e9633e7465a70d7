using UnityEngine;

/// <summary>
/// Keeps running totals in FloatVariable assets and raises a GameEvent when a total crosses a tier.
/// Each group has its own completion flag. Once the flag is set, that group's checks are skipped,
/// but its totals keep growing. The flags are plain private fields, so they start false on every
/// new instance and are not stored alongside the totals.
/// </summary>
public class SetAchievementsProgress : MonoBehaviour
{
	
	/// <summary>
	/// Set by the first instance to run Awake. Later instances destroy their own GameObject
	/// instead. After the held instance is destroyed, Unity's overloaded == makes it compare equal
	/// to null, so the next Awake takes over.
	/// </summary>
	public static SetAchievementsProgress instance;
	
	[Header("Skin inventory")]
	public SkinInventory skinInventory;
	/// <summary>
	/// This is only a snapshot, read by the Set*Achievement skin checks. Only GetCurrentSkin
	/// updates it.
	/// </summary>
	private Skin currentSkin;


	[Header("Currency")]
	public FloatVariable totalCrumbs;
	public GameEvent crumbsAch1;
	public GameEvent crumbsAch2;
	public GameEvent crumbsAch3;
	public GameEvent crumbsAch4;
	private bool crumbAchievementComplete = false;
	
	[Space(10)]
	public FloatVariable totalJewelbugs;
	public GameEvent jewelbugAch1;
	public GameEvent jewelbugAch2;
	public GameEvent jewelbugAch3;
	public GameEvent jewelbugAch4;
	private bool jewelbugAchievementComplete = false;


	[Header("Distance")]
	public FloatVariable totalDistance;
	public FloatVariable distance;
	public GameEvent distanceAch1;
	public GameEvent distanceAch2;
	public GameEvent distanceAch3;
	public GameEvent distanceAch4;
	private bool distanceAchievementComplete = false;


	[Header("Deaths")]
	public FloatVariable totalDeathsCount;
	
	[Space(5)]
	public FloatVariable totalEasyDeaths;
	public GameEvent easyDeathsAch1;
	public GameEvent easyDeathsAch2;
	public GameEvent easyDeathsAch3;
	public GameEvent easyDeathsAch4;
	private bool easyDeathAchievementComplete = false;
	
	[Space(10)]
	public FloatVariable totalNormalDeaths;
	public GameEvent normalDeathsAch1;
	public GameEvent normalDeathsAch2;
	public GameEvent normalDeathsAch3;
	public GameEvent normalDeathsAch4;
	private bool normalDeathAchievementComplete = false;
	
	[Space(10)]
	public FloatVariable totalHardDeaths;
	public GameEvent hardDeathsAch1;
	public GameEvent hardDeathsAch2;
	public GameEvent hardDeathsAch3;
	public GameEvent hardDeathsAch4;
	private bool hardDeathAchievementComplete = false;
	
	[Space(10)]
	public FloatVariable totalMonsterDeaths;
	public GameEvent monsterDeathsAch1;
	public GameEvent monsterDeathsAch2;
	public GameEvent monsterDeathsAch3;
	public GameEvent monsterDeathsAch4;
	private bool monsterDeathAchievementComplete = false;
	
	[Space(10)]
	public FloatVariable frontDeaths;
	public GameEvent frontDeathAch1;
	private bool frontDeathAchievementComplete = false;
	
	[Space(10)]
	public FloatVariable backDeaths;
	public GameEvent backDeathAch1;
	private bool backDeathAchievementComplete = false;
	
	[Space(10)]
	public FloatVariable middleDeaths;
	public GameEvent middleDeathAch1;
	private bool middleDeathAchievementComplete = false;
	
	[Space(10)]
	public FloatVariable wheelDeath;
	public GameEvent wheelDeathAch1;
	private bool wheelDeathAchievementComplete = false;


	[Header("Revives")]
	public FloatVariable totalPaidRevives;
	public GameEvent paidRevivesAch1;
	public GameEvent paidRevivesAch2;
	public GameEvent paidRevivesAch3;
	public GameEvent paidRevivesAch4;
	private bool paidReviveAchievementComplete = false;
	
	[Space(10)]
	public FloatVariable totalAdRevives;
	public GameEvent adRevivesAch1;
	public GameEvent adRevivesAch2;
	public GameEvent adRevivesAch3;
	public GameEvent adRevivesAch4;
	private bool adReviveAchievementComplete = false;
	
	[Header("Ads")]
	public FloatVariable totalAds;
	public GameEvent totalAdsAch1;
	public GameEvent totalAdsAch2;
	public GameEvent totalAdsAch3;
	public GameEvent totalAdsAch4;
	private bool adAchievementComplete = false;


	[Header("Rewards")]
	public FloatVariable totalDailyRewards;
	public GameEvent dailyRewardsAch1;
	private bool dailyRewardAchievementComplete = false;
	
	[Space(10)]
	public FloatVariable totalDoubleRewards;
	public GameEvent doubleRewardsAch1;
	private bool doubleRewardAchievementComplete = false;


	[Header("Items")]
	public FloatVariable beanUse;
	public GameEvent beanUseAch1;
	private bool beanAchievementComplete = false;
	
	[Space(10)]
	public FloatVariable coffeUse;
	public GameEvent coffeUseAch1;
	private bool coffeAchievementComplete = false;
	
	[Space(10)]
	public FloatVariable cornUse;
	public GameEvent cornUseAch1;
	private bool cornAchievementComplete = false;
	
	[Space(10)]
	public FloatVariable peanutUse;
	public GameEvent peanutUseAch1;
	private bool peanutAchievementComplete = false;
	
	[Space(10)]
	public FloatVariable pepperUse;
	public GameEvent pepperUseAch1;
	private bool pepperAchievementComplete = false;
	
	[Space(10)]
	public FloatVariable pumpkinUse;
	public GameEvent pumpkinUseAch1;
	private bool pumpkinAchievementComplete = false;
	
	[Space(10)]
	public FloatVariable sunflowerUse;
	public GameEvent sunflowerUseAch1;
	private bool sunflowerAchievementComplete = false;


	[Header("Miscellaneous")]
	public FloatVariable itemShopInteractions;
	public GameEvent itemShopInteractionsAch1;
	private bool itemShopAchievementComplete = false;
	
	[Space(10)]
	public FloatVariable skinShopInteractions;
	public GameEvent skinShopInteractionsAch1;
	private bool skinShopAchievementComplete = false;


	[Header("Skins")]
	public GameEvent BruxoAchievement;
	public GameEvent ComeComeAchievement;
	public GameEvent EncanadorAchievement;
	public GameEvent FantasmaAchievement;
	public GameEvent GangsterAchievement;
	public GameEvent GuerreiroZAchievement;
	public GameEvent OuriçoAchievement;
	public GameEvent PardalwanAchievement;
	public GameEvent RatoAmareloAchievement;
	public GameEvent RetroAchievement;
	public GameEvent StealthAchievement;
	public GameEvent TripleDeluxeAchievement;
	public GameEvent XAchievement;
	
	private bool BruxoAchievementComplete = false;
	private bool ComeComeAchievementComplete = false;
	private bool EncanadorAchievementComplete = false;
	private bool FantasmaAchievementComplete = false;
	private bool GangsterAchievementComplete = false;
	private bool GuerreiroZAchievementComplete = false;
	private bool OuriçoAchievementComplete = false;
	private bool PardalwanAchievementComplete = false;
	private bool RatoAmareloAchievementComplete = false;
	private bool RetroAchievementComplete = false;
	private bool StealthAchievementComplete = false;
	private bool TripleDeluxeAchievementComplete = false;
	private bool XAchievementComplete = false;
	
	/// <summary>
	/// Both ifs run in sequence. The first instance assigns itself and then passes the second
	/// check. Any later instance fails the second check and removes its GameObject.
	/// </summary>
	private void Awake()
	{
		//if instance is null
		if (instance == null)
		{
			//set the instance to this script
			instance = this;
		}
		
		//if instance is not this script
		if (instance != this)
		{
			//destroy this game object
			Destroy(gameObject);
		}
		
		// Destroy only takes effect at the end of the frame, so a duplicate being removed still
		// reaches this call. skinInventory must be assigned on every instance, or this line
		// throws.
		GetCurrentSkin();
	}

	/// <summary>
	/// Call this after the player equips a different skin. Otherwise the skin checks see whatever
	/// was equipped at Awake or at the last refresh.
	/// </summary>
	public void GetCurrentSkin()
	{
		currentSkin = skinInventory.currentEquipSkin;
	}

	//set the progress for the crumb achievement
	public void SetCrumbProgress(int value)
	{
		//set the total crumbs  value
		totalCrumbs.value += value;
		
		// The tiers are separate ifs, not else-ifs, so one call can cross several at once.
		// Starting from 0, a value of 120 raises all four events and sets the flag. Until the last
		// tier is reached, each call re-raises every tier already passed: at 60 crumbs, events 1
		// to 3 fire again. Listeners must therefore tolerate repeated raises.
		if (crumbAchievementComplete == false)
		{
			//check the total crumbs
			if (totalCrumbs.value >= 1)
			{
				//raise the first crumbs achievement
				crumbsAch1.Raise();
			}
			if (totalCrumbs.value >= 10)
			{
				//raise the second crumbs achievement
				crumbsAch2.Raise();
			}
			if (totalCrumbs.value >= 50)
			{
				//raise the third crumbs achievement
				crumbsAch3.Raise();
			}
			if (totalCrumbs.value >= 100)
			{
				//raise the last crumbs achievement
				crumbsAch4.Raise();

				//turn the bool to stop the function
				crumbAchievementComplete = true;
			}
		}
	}


	//set the progress for the jewelbug achievement
	public void SetJewelbugProgress(int value)
	{
		//set the total jewelbug 
		totalJewelbugs.value += value;

		// Same pattern as crumbs, with tiers at 1, 20, 500 and 1000. A call that adds 0 still
		// re-raises the tiers already passed.
		if (jewelbugAchievementComplete == false)
		{
			//check the total jewelbug
			if (totalJewelbugs.value >= 1)
			{
				//raise the first jewelbug achievement
				jewelbugAch1.Raise();
			}
			if (totalJewelbugs.value >= 20)
			{
				//raise the second jewelbug achievement
				jewelbugAch2.Raise();
			}
			if (totalJewelbugs.value >= 500)
			{
				//raise the third jewelbug achievement
				jewelbugAch3.Raise();
			}
			if (totalJewelbugs.value >= 1000)
			{
				//raise the last jewelbug achievement
				jewelbugAch4.Raise();

				//turn the bool to stop the function
				jewelbugAchievementComplete = true;
			}
		}
	}
	
	
	//set the progress for the distance achievement
	public void SetDistanceProgress()
	{
		//set the total distance 
		totalDistance.value++;

		// Tiers are judged on distance, not on the totalDistance incremented above, so the result
		// depends on what that asset holds when this is called. Only reaching 3000 sets the flag,
		// and that call raises all four events.
		if (distanceAchievementComplete == false)
		{
			//check the current distance
			if (distance.value >= 100)
			{
				//raise the first distance achievement
				distanceAch1.Raise();
			}
			if (distance.value >= 600)
			{
				//raise the second distance achievement
				distanceAch2.Raise();
			}
			if (distance.value >= 1000)
			{
				//raise the third distance achievement
				distanceAch3.Raise();
			}
			if (distance.value >= 3000)
			{
				//raise the last distance achievement
				distanceAch4.Raise();

				//turn the bool to stop the function
				distanceAchievementComplete = true;
			}
		}
	}
	
	
	//set the progress for the death achievement
	public void SetEasyDeathProgress()
	{
		//set the total player death 
		totalDeathsCount.value++;

		//set the total easy death 
		totalEasyDeaths.value++;
		
		// Every death method adds one to totalDeathsCount as well as to its own counter. Reporting
		// a single death through both a difficulty method and a cause method therefore counts it
		// twice in the total. The tiers here are 5, 20, 50 and 100, and lower tiers re-raise on
		// each call until 100.
		if (easyDeathAchievementComplete == false)
		{
			//check the easy deaths
			if (totalEasyDeaths.value >= 5)
			{
				//raise the first death achievement
				easyDeathsAch1.Raise();
			}
			if (totalEasyDeaths.value >= 20)
			{
				//raise the second death achievement
				easyDeathsAch2.Raise();
			}
			if (totalEasyDeaths.value >= 50)
			{
				//raise the third death achievement
				easyDeathsAch3.Raise();
			}
			if (totalEasyDeaths.value >= 100)
			{
				//raise the last death achievement
				easyDeathsAch4.Raise();

				//turn the bool to stop the function
				easyDeathAchievementComplete = true;
			}
		}
	}
	
	/// <summary>
	/// Same 5/20/50/100 tiers as easy deaths, on a separate counter and flag.
	/// </summary>
	public void SetNormalDeathProgress()
	{
		//set the total player death 
		totalDeathsCount.value++;
		
		//set the total normal death 
		totalNormalDeaths.value++;
		
		if (normalDeathAchievementComplete == false)
		{
			//check the normal deaths
			if (totalNormalDeaths.value >= 5)
			{
				//raise the first death achievement
				normalDeathsAch1.Raise();
			}
			if (totalNormalDeaths.value >= 20)
			{
				//raise the second death achievement
				normalDeathsAch2.Raise();
			}
			if (totalNormalDeaths.value >= 50)
			{
				//raise the third death achievement
				normalDeathsAch3.Raise();
			}
			if (totalNormalDeaths.value >= 100)
			{
				//raise the last death achievement
				normalDeathsAch4.Raise();

				//turn the bool to stop the function
				normalDeathAchievementComplete = true;
			}
		}
	}

	public void SetHardDeathProgress()
	{
		//set the total player death 
		totalDeathsCount.value++;

		//set the total hard death 
		totalHardDeaths.value++;
		
		if (hardDeathAchievementComplete == false)
		{
			//check the hard deaths
			if (totalHardDeaths.value >= 5)
			{
				//raise the first death achievement
				hardDeathsAch1.Raise();
			}
			if (totalHardDeaths.value >= 20)
			{
				//raise the second death achievement
				hardDeathsAch2.Raise();
			}
			if (totalHardDeaths.value >= 50)
			{
				//raise the third death achievement
				hardDeathsAch3.Raise();
			}
			if (totalHardDeaths.value >= 100)
			{
				//raise the last death achievement
				hardDeathsAch4.Raise();

				//turn the bool to stop the function
				hardDeathAchievementComplete = true;
			}
		}
	}

	/// <summary>
	/// Monster deaths also add to totalDeathsCount, using the same tiers as the difficulty
	/// counters.
	/// </summary>
	public void SetMonsterDeathProgress()
	{
		//set the total player death 
		totalDeathsCount.value++;

		//set the total monster death 
		totalMonsterDeaths.value++;
		
		if (monsterDeathAchievementComplete == false)
		{
			//check the monster deaths
			if (totalMonsterDeaths.value >= 5)
			{
				//raise the first death achievement
				monsterDeathsAch1.Raise();
			}
			if (totalMonsterDeaths.value >= 20)
			{
				//raise the second death achievement
				monsterDeathsAch2.Raise();
			}
			if (totalMonsterDeaths.value >= 50)
			{
				//raise the third death achievement
				monsterDeathsAch3.Raise();
			}
			if (totalMonsterDeaths.value >= 100)
			{
				//raise the last death achievement
				monsterDeathsAch4.Raise();

				//turn the bool to stop the function
				monsterDeathAchievementComplete = true;
			}
		}
	}
	
	/// <summary>
	/// The single-tier cause counters (front, back, middle, wheel) raise nothing before 100. At 100
	/// they raise once and stop checking.
	/// </summary>
	public void SetFrontDeathProgress()
	{
		//set the total player death 
		totalDeathsCount.value++;

		//set the front deaths stat
		frontDeaths.value++;

		if (frontDeathAchievementComplete == false)
		{
			if (frontDeaths.value >= 100)
			{
				//raise the first death achievement
				frontDeathAch1.Raise();

				//turn the bool to stop the function
				frontDeathAchievementComplete = true;
			}
		}
	}

	public void SetBackDeathProgress()
	{
		//set the total player death 
		totalDeathsCount.value++;

		//set the back deaths stat
		backDeaths.value++;

		if (backDeathAchievementComplete == false)
		{
			if (backDeaths.value >= 100)
			{
				//raise the first death achievement
				backDeathAch1.Raise();

				//turn the bool to stop the function
				backDeathAchievementComplete = true;
			}
		}
	}

	public void SetMiddleDeathProgress()
	{
		//set the total player death 
		totalDeathsCount.value++;

		//set the middle deaths stat
		middleDeaths.value++;

		if (middleDeathAchievementComplete == false)
		{
			if (middleDeaths.value >= 100)
			{
				//raise the first death achievement
				middleDeathAch1.Raise();

				//turn the bool to stop the function
				middleDeathAchievementComplete = true;
			}
		}
	}

	public void SetWheelDeathProgress()
	{
		//set the total player death 
		totalDeathsCount.value++;

		//if the player has died by the wheel
		wheelDeath.value++;
		
		if (wheelDeathAchievementComplete == false)
		{
			if (wheelDeath.value >= 100)
			{
				//raise the first death achievement
				wheelDeathAch1.Raise();

				//turn the bool to stop the function
				wheelDeathAchievementComplete = true;
			}
		}
	}
	
	
	//set the progress for the paid revives achievement
	public void SetPaidRevivesProgress()
	{
		//set the total paid revives stat
		totalPaidRevives.value++;

		// With a first tier of 1, the very first paid revive raises event 1. That event fires
		// again on every later call until the count reaches 100.
		if (paidReviveAchievementComplete == false)
		{
			//check the paid revives stat
			if (totalPaidRevives.value >= 1)
			{
				//raise the first paid revive achievement
				paidRevivesAch1.Raise();
			}
			if (totalPaidRevives.value >= 20)
			{
				//raise the second paid revive achievement
				paidRevivesAch2.Raise();
			}
			if (totalPaidRevives.value >= 50)
			{
				//raise the third paid revive achievement
				paidRevivesAch3.Raise();
			}
			if (totalPaidRevives.value >= 100)
			{
				//raise the last paid revive achievement
				paidRevivesAch4.Raise();

				//turn the bool to stop the function
				paidReviveAchievementComplete = true;
			}
		}
	}
	
	
	//set the progress for the ad revives achievement
	public void SetAdRevivesProgress()
	{
		//set the total ad revives stat
		totalAdRevives.value++;

		// This counter is separate from totalAds. Nothing here increments both, so an ad revive
		// counts toward totalAds only if the caller also calls SetAdsProgress.
		if (adReviveAchievementComplete == false)
		{
			//check the ad revives stat
			if (totalAdRevives.value >= 1)
			{
				//raise the first ad revive achievement
				adRevivesAch1.Raise();
			}
			if (totalAdRevives.value >= 20)
			{
				//raise the second ad revive achievement
				adRevivesAch2.Raise();
			}
			if (totalAdRevives.value >= 50)
			{
				//raise the third ad revive achievement
				adRevivesAch3.Raise();
			}
			if (totalAdRevives.value >= 100)
			{
				//raise the last ad revive achievement
				adRevivesAch4.Raise();

				//turn the bool to stop the function
				adReviveAchievementComplete = true;
			}
		}
	}


	//set the progress for the ads achievement
	public void SetAdsProgress()
	{
		//set the total ads stat
		totalAds.value++;

		// Same 1/20/50/100 tiers as the revive counters. Lower tiers keep re-raising until the
		// fourth is reached.
		if (adAchievementComplete == false)
		{
			//check the ads stat
			if (totalAds.value >= 1)
			{
				//raise the first ad achievement
				totalAdsAch1.Raise();
			}
			if (totalAds.value >= 20)
			{
				//raise the second ad achievement
				totalAdsAch2.Raise();
			}
			if (totalAds.value >= 50)
			{
				//raise the third ad achievement
				totalAdsAch3.Raise();
			}
			if (totalAds.value >= 100)
			{
				//raise the last ad achievement
				totalAdsAch4.Raise();

				//turn the bool to stop the function
				adAchievementComplete = true;
			}
		}
	}


	public void SetDailyRewardProgress()
	{
		//set the total daily reward stat
		totalDailyRewards.value++;
		
		// With a threshold of 1, the first call always raises and completes, so this works as a
		// first-time trigger.
		if (dailyRewardAchievementComplete == false)
		{
			//check the daily reward stat
			if (totalDailyRewards.value >= 1)
			{
				//raise the daily reward achievement
				dailyRewardsAch1.Raise();

				//turn the bool to stop the function
				dailyRewardAchievementComplete = true;
			}
		}
	}

	public void SetDoubleRewardProgress()
	{
		//set the total double reward stat
		totalDoubleRewards.value++;
		
		// First-time trigger, like the daily reward: the first call raises and sets the flag.
		if (doubleRewardAchievementComplete == false)
		{
			//check the double reward stat
			if (totalDoubleRewards.value >= 1)
			{
				//raise the double reward achievement
				doubleRewardsAch1.Raise();
				
				//turn the bool to stop the function
				doubleRewardAchievementComplete = true;
			}
		}
	}

	/// <summary>
	/// Each item counter raises once on its tenth use. The counter keeps rising after that, with no
	/// further events.
	/// </summary>
	public void SetBeanUseProgress()
	{
		//set the value stat
		beanUse.value++;

		if (beanAchievementComplete == false)
		{
			if (beanUse.value >= 10)
			{
				//raise the achievement
				beanUseAch1.Raise();

				//turn the bool to true
				beanAchievementComplete = true;
			}
		}
	}
	
	public void SetCoffeUseProgress()
	{
		//set the stat value
		coffeUse.value++;

		if (coffeAchievementComplete == false)
		{
			if (coffeUse.value >= 10)
			{
				//raise the achievement
				coffeUseAch1.Raise();

				//turn the bool to true
				coffeAchievementComplete = true;
			}
		}
	}
	
	public void SetCornUseProgress()
	{
		//set the stat value
		cornUse.value++;

		if (cornAchievementComplete == false)
		{
			if (cornUse.value >= 10)
			{
				//raise the achievement
				cornUseAch1.Raise();

				//turn the bool to true
				cornAchievementComplete = true;
			}
		}
	}
	
	public void SetPeanutUseProgress()
	{
		//set the stat value
		peanutUse.value++;

		if (peanutAchievementComplete == false)
		{
			if (peanutUse.value >= 10)
			{
				//raise the achievement
				peanutUseAch1.Raise();

				//turn the bool to true
				peanutAchievementComplete = true;
			}
		}
	}

	public void SetPepperUseProgress()
	{
		//set the stat value
		pepperUse.value++;

		if (pepperAchievementComplete == false)
		{
			if (pepperUse.value >= 10)
			{
				//raise the achievement
				pepperUseAch1.Raise();

				//turn the bool to true
				pepperAchievementComplete = true;
			}
		}
	}
	
	public void SetPumpkinUseProgress()
	{
		//set the stat value
		pumpkinUse.value++;

		if (pumpkinAchievementComplete == false)
		{
			if (pumpkinUse.value >= 10)
			{
				//raise the achievement
				pumpkinUseAch1.Raise();

				//turn the bool to true
				pumpkinAchievementComplete = true;
			}
		}
	}
	
	public void SetSunflowerUseProgress()
	{
		//set the stat value
		sunflowerUse.value++;

		if (sunflowerAchievementComplete == false)
		{
			if (sunflowerUse.value >= 10)
			{
				//raise the achievement
				sunflowerUseAch1.Raise();

				//turn the bool to true
				sunflowerAchievementComplete = true;
			}
		}
	}


	//set the progress for the itemShopInteractions achievement
	public void SetItemShopInteractionsProgress()
	{
		//set the total itemShopInteractions stat
		itemShopInteractions.value++;

		// Raises once at 20 interactions. Later calls only increment the stat.
		if (itemShopAchievementComplete == false)
		{
			//check the itemShopInteractions stat
			if (itemShopInteractions.value >= 20)
			{
				//raise the achievement
				itemShopInteractionsAch1.Raise();

				//turn the bool to stop the function
				itemShopAchievementComplete = true;
			}
		}
	}

	public void SetSkinShopInteractionsProgress()
	{
		//set the total skinShopInteractions stat
		skinShopInteractions.value++;

		// Same single tier of 20 as the item shop, on its own counter and flag.
		if (skinShopAchievementComplete == false)
		{
			//check the skinShopInteractions stat
			if (skinShopInteractions.value >= 20)
			{
				//raise the achievement
				skinShopInteractionsAch1.Raise();

				//turn the bool to stop the function
				skinShopAchievementComplete = true;
			}
		}
	}


	/// <summary>
	/// Each skin check raises only if the matching skin is equipped in currentSkin when the method
	/// is called. If not, nothing is recorded and a later call can still succeed. currentSkin must
	/// be non-null, or the comparison throws.
	/// </summary>
	public void SetBruxoAchievement()
	{
		if (BruxoAchievementComplete == false)
		{
			if (currentSkin.constname == "Bruxo1" || currentSkin.constname == "Bruxo2" ||
			    currentSkin.constname == "Bruxo3" || currentSkin.constname == "Bruxo4")
			{
				BruxoAchievement.Raise();
				BruxoAchievementComplete = true;
			}
		}
	}

	public void SetComeComeAchievement()
	{
		if (ComeComeAchievementComplete == false)
		{
			// The == on strings is exact and case-sensitive, so the name must match the skin data
			// character for character, spaces included.
			if (currentSkin.constname == "Come Come")
			{
				ComeComeAchievement.Raise();
				ComeComeAchievementComplete = true;
			}
		}
	}
	
	public void SetEncanadorAchievement()
	{
		if (EncanadorAchievementComplete == false)
		{
			if (currentSkin.constname == "Encanador")
			{
				EncanadorAchievement.Raise();
				EncanadorAchievementComplete = true;
			}
		}
	}
	
	public void SetFantasmaAchievement()
	{
		if (FantasmaAchievementComplete == false)
		{
			if (currentSkin.constname == "Fantasma")
			{
				FantasmaAchievement.Raise();
				FantasmaAchievementComplete = true;
			}
		}
	}
	
	public void SetGangsterAchievement()
	{
		if (GangsterAchievementComplete == false)
		{
			if (currentSkin.constname == "Gangster")
			{
				GangsterAchievement.Raise();
				GangsterAchievementComplete = true;
			}
		}
	}

	public void SetGuerreiroZAchievement()
	{
		if (GuerreiroZAchievementComplete == false)
		{
			if (currentSkin.constname == "Guerreiro Z")
			{
				GuerreiroZAchievement.Raise();
				GuerreiroZAchievementComplete = true;
			}
		}
	}
	
	public void SetEOuriçoAchievement()
	{
		if (OuriçoAchievementComplete == false)
		{
			// The accented "ç" must match the skin data exactly; a plain "c" variant will not
			// compare equal.
			if (currentSkin.constname == "Ouriço")
			{
				OuriçoAchievement.Raise();
				OuriçoAchievementComplete = true;
			}
		}
	}
	
	public void SetPardalwanAchievement()
	{
		if (PardalwanAchievementComplete == false)
		{
			if (currentSkin.constname == "Pardalwan")
			{
				PardalwanAchievement.Raise();
				PardalwanAchievementComplete = true;
			}
		}
	}
	
	public void SetRatoAmareloAchievement()
	{
		if (RatoAmareloAchievementComplete == false)
		{
			if (currentSkin.constname == "Rato Amarelo")
			{
				RatoAmareloAchievement.Raise();
				RatoAmareloAchievementComplete = true;
			}
		}
	}
	
	public void SetRetroAchievement()
	{
		if (RetroAchievementComplete == false)
		{
			if (currentSkin.constname == "Retro")
			{
				RetroAchievement.Raise();
				RetroAchievementComplete = true;
			}
		}
	}
	
	public void SetStealthAchievement()
	{
		if (StealthAchievementComplete == false)
		{
			if (currentSkin.constname == "Stealth")
			{
				StealthAchievement.Raise();
				StealthAchievementComplete = true;
			}
		}
	}

	public void SetTripleDeluxeAchievement()
	{
		if (TripleDeluxeAchievementComplete == false)
		{
			if (currentSkin.constname == "Triple Deluxe")
			{
				TripleDeluxeAchievement.Raise();
				TripleDeluxeAchievementComplete = true;
			}
		}
	}
	
	public void SetXAchievement()
	{
		if (XAchievementComplete == false)
		{
			// A single-letter name like this one matches only a skin whose constname is exactly
			// "X".
			if (currentSkin.constname == "X")
			{
				XAchievement.Raise();
				XAchievementComplete = true;
			}
		}
	}
}
