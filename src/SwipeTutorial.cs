/*
 * Plays a looping swipe hint. While the player has not swiped right, the object slides 5 units
 * right and then snaps back. After a right swipe, it slides left the same way until a left swipe
 * is seen. Swipes come from the TouchInput singleton and are latched, so one detection counts for
 * the rest of the object's life.
 */
using System.Collections;
using UnityEngine;

public class SwipeTutorial : MonoBehaviour
{
    /// <summary>
    /// Stays false while a demo is moving, so Update never starts overlapping demos. MoveToPosition
    /// sets it back to true when the move ends.
    /// </summary>
    private bool showSwipe;

    private bool swipedR;
    private bool swipedL;
    // Use this for initialization
    void Start ()
    {
        showSwipe = true;
    }

    private void SwipeRightDemo()
    {
        Vector2 targetPos = new Vector2(transform.position.x + 5, transform.position.y);

        StartCoroutine(MoveToPosition(gameObject.transform, targetPos, 0.5f));
        showSwipe = false;
    }

    private void SwipeLeftDemo()
    {
        Vector2 targetPos = new Vector2(transform.position.x - 5, transform.position.y);

        StartCoroutine(MoveToPosition(gameObject.transform, targetPos, 0.5f));
        showSwipe = false;
    }

    // Update is called once per frame
    void Update ()
    {
        // The flags only ever become true. A left swipe before any right swipe is recorded, so the
        // left demos are then skipped once the right swipe arrives.
        if (TouchInput.instance.SwipeRight)
            swipedR = true;
        if (TouchInput.instance.SwipeLeft)
            swipedL = true;

        // Right demos take priority, and left demos need swipedR. After both swipes, neither
        // condition holds and the hint stops for good.
        if (swipedR == false && showSwipe == true)
            SwipeRightDemo();
        if (swipedR == true && swipedL == false && showSwipe == true)
            SwipeLeftDemo();

    }

    public IEnumerator MoveToPosition(Transform trans, Vector2 position, float timeToMove)
    {
        var currentPos = trans.position;
        var t = 0f;

        Vector2 initialScale = new Vector2(0.1f, 0.1f);
        Vector2 finalScale = new Vector2(1f, 1f);

        // Each frame adds a share of timeToMove in scaled time. At 0.5 seconds and 60 fps, t grows
        // by about 0.033 per frame, so the move takes about 30 frames. The scale grows from 0.1 to
        // full size in the same frames, and Lerp clamps any overshoot past 1.
        while (t < 1)
        {
            t += Time.deltaTime / timeToMove;
            trans.position = Vector2.Lerp(currentPos, position, t);
            trans.localScale = Vector2.Lerp(initialScale, finalScale, t);
            yield return null;
        }

        // Back to the start, so the next demo repeats the same move instead of drifting off.
        trans.position = currentPos;
        showSwipe = true;
    }

}
