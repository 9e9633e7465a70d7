using UnityEngine;

public class PlayerDeath : MonoBehaviour
{
    [Header("External Variables")]
    public BoolVariable isDead;
    public BoolVariable canMove;
    public BoolVariable isScrolling;
    public BoolVariable vehiclesActive;
    public BoolVariable crumbsActive;
    public BoolVariable hasExtraLife;
    public FloatVariable thisMatchDeaths;

    [Header("Death Menu")]
    public GameObject deathMenu;
    public bool deathMenuOnScreen;

    Animator anim;

    void Awake()
    {
        anim = GetComponentInChildren<Animator>();
    }

    /// <summary>
    /// Reached by a GameEventListener on DeathCheck's death events.
    /// </summary>
    public void Die()
    {
        // The peanut's extra life ignores one death.
        if (hasExtraLife.value)
        {
            hasExtraLife.value = false;
            return;
        }

        // ReviveCheck prices the revive by the deaths of this match.
        thisMatchDeaths.value++;
        isDead.value = true;
        canMove.value = false;
        isScrolling.value = false;
        vehiclesActive.value = false;
        crumbsActive.value = false;

        deathMenu.SetActive(true);
        deathMenuOnScreen = true;
    }

    public void ResetStateMachine()
    {
        // Back to running after a revive.
        anim.Play("Run");
    }
}
