/*
 * Adds eaten crumbs and jewelbugs to this match's counters, scaled by the active bonuses, and
 * publishes the gain. Each Add method starts from a base amount of 1, 10 for a super crumb or 1
 * for a jewelbug. It applies the same multiplier, stores the result in ammountEaten and raises the
 * matching event. CheckCurrentMultiplier computes only that multiplier into currentCrumbMultiplier
 * and adds nothing.
 */
using UnityEngine;

public class UpdateCrumbScore : MonoBehaviour
{
	public FloatVariable thisMatchCrumbs;
	public FloatVariable thisMatchJewelbugs;
	public BoolVariable doubleCatch;
	public BoolVariable adDouble;
	public BoolVariable tripMode;
	public IntVariable closeEscapeAmmount;

	public IntVariable currentCrumbMultiplier;

	public FloatVariable ammountEaten;

	public GameEvent showCrumbEaten;
	public GameEvent showJewelbugEaten;

	private float ammountToAdd;

	public void CheckCurrentMultiplier()
	{
		currentCrumbMultiplier.value = 1;

		if (adDouble.value == true)
		{
			currentCrumbMultiplier.value *= 2;
		}

		if (doubleCatch.value == true)
		{
			currentCrumbMultiplier.value *= 2;
		}

		if (tripMode.value == true)
		{
			currentCrumbMultiplier.value *= 2;
		}

		// closeEscapeAmmount 1, 2 or 3 multiplies by 2, 3 or 4, and any other value leaves the
		// result unchanged. With all three flags on and closeEscapeAmmount 3, the multiplier is 2
		// × 2 × 2 × 4 = 32.
		if (closeEscapeAmmount.value == 1)
		{
			currentCrumbMultiplier.value *= 2;
		}
		else if(closeEscapeAmmount.value ==2)
		{
			currentCrumbMultiplier.value *= 3;
		}
		else if (closeEscapeAmmount.value ==3)
		{
			currentCrumbMultiplier.value *= 4;
		}

	}

	public void AddNormalCrumb()
	{
		ammountToAdd = 1;
		
		if (adDouble.value == true)
		{
			ammountToAdd *= 2;
		}

		if (doubleCatch.value == true)
		{
			ammountToAdd *= 2;
		}

		if (tripMode.value == true)
		{
			ammountToAdd *= 2;
		}

		if (closeEscapeAmmount.value == 1)
		{
			ammountToAdd *= 2;
		}
		else if (closeEscapeAmmount.value == 2)
		{
			ammountToAdd *= 3;
		}
		else if (closeEscapeAmmount.value == 3)
		{
			ammountToAdd *= 4;
		}

		// Written before the event is raised, so listeners of showCrumbEaten find this gain
		// already stored.
		ammountEaten.value = ammountToAdd;

		thisMatchCrumbs.value += ammountToAdd;
		showCrumbEaten.Raise();
	}

	public void AddSuperCrumb()
	{
		ammountToAdd = 10;
		
		if (adDouble.value == true)
		{
			ammountToAdd *= 2;
		}

		if (doubleCatch.value == true)
		{
			ammountToAdd *= 2;
		}

		if (tripMode.value == true)
		{
			ammountToAdd *= 2;
		}

		// Example: a super crumb with adDouble and tripMode on and closeEscapeAmmount 2 gives 10 ×
		// 2 × 2 × 3 = 120.
		if (closeEscapeAmmount.value == 1)
		{
			ammountToAdd *= 2;
		}
		else if (closeEscapeAmmount.value == 2)
		{
			ammountToAdd *= 3;
		}
		else if (closeEscapeAmmount.value == 3)
		{
			ammountToAdd *= 4;
		}
		
		ammountEaten.value = ammountToAdd;

		thisMatchCrumbs.value += ammountToAdd;
		showCrumbEaten.Raise();
	}

	public void AddJewelbug()
	{
		ammountToAdd = 1;

		if (adDouble.value == true)
		{
			ammountToAdd *= 2;
		}

		if (doubleCatch.value == true)
		{
			ammountToAdd *= 2;
		}

		if (tripMode.value == true)
		{
			ammountToAdd *= 2;
		}

		if (closeEscapeAmmount.value == 1)
		{
			ammountToAdd *= 2;
		}
		else if (closeEscapeAmmount.value == 2)
		{
			ammountToAdd *= 3;
		}
		else if (closeEscapeAmmount.value == 3)
		{
			ammountToAdd *= 4;
		}


		ammountEaten.value = ammountToAdd;

		thisMatchJewelbugs.value += ammountToAdd;
		showJewelbugEaten.Raise();
	}
}
