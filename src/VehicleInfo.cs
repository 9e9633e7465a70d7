/*
 * Animates a vehicle sprite into view and passes its sounds to a shared VehicleAudioFeedback under
 * "Vehicle Logic". MoveToPosition, run as a coroutine, sets the warning audio, moves and grows the
 * object over timeToMove seconds, then sets the sorting order and fires the pass trigger.
 * VehiclePass clears the warning flag and plays the passing sound.
 */
using System.Collections;
using UnityEngine;

public class VehicleInfo : MonoBehaviour
{
    public float telegraphTime;
    public int warningId;
    public float positionXOffset;
    public float WarningXPosition;
    public bool isOnScreen;
    public bool isWar1;

    public AudioClip warningSound;
    public AudioClip passingSound;

    private Rigidbody2D rb2d;
    private SpriteRenderer sprRen;
    private Animator anim;

    public VehicleAudioFeedback vehicleAudio;

    private GameObject vehicleLogic;

    private void Awake()
    {
        // If no object named "Vehicle Logic" exists, the next line throws.
        vehicleLogic = GameObject.Find("Vehicle Logic");
        vehicleAudio = vehicleLogic.GetComponentInChildren<VehicleAudioFeedback>();

        rb2d = GetComponent<Rigidbody2D>();
        sprRen = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
    }

    public void VehiclePass()
    {
        vehicleAudio.carWarning = false;
        vehicleAudio.VehiclePass(passingSound);
    }

    public IEnumerator MoveToPosition(Transform trans, Vector2 position, float timeToMove)
    {
        vehicleAudio.warningAudio = warningSound;
        vehicleAudio.carWarning = true;
        anim.SetBool("Enable", true);

        var currentPos = trans.localPosition;
        var t = 0f;

        var initialScale = new Vector2(0.1f, 0.1f);
        var finalScale = new Vector2(1f, 1f);

        while (t < 1)
        {
            // With 0.02-second frames and timeToMove 2, t rises by 0.01 per frame, about 100
            // frames; Lerp clamps t, so the last step lands exactly on the target.
            t += Time.deltaTime / timeToMove;
            trans.localPosition = Vector2.Lerp(currentPos, position, t);
            trans.localScale = Vector2.Lerp(initialScale, finalScale, t);
            yield return null;
        }

        if (isWar1)
        {
            sprRen.sortingOrder = 25;
        }
        else
        {
            sprRen.sortingOrder = 26;
        }

        anim.SetBool("Enable", false);
        anim.SetTrigger("Vehicle Pass");
    }
}
