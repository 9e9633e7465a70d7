using UnityEngine;

/// <summary>
/// Turns a press and release into a tap or a swipe. Each flag is true only in the frame its
/// gesture ends. Unity maps touches to the mouse, so the mouse calls cover both.
/// </summary>
public class TouchInput : MonoBehaviour
{
    public static TouchInput instance;

    public bool Tap { get; private set; }
    public bool SwipeUp { get; private set; }
    public bool SwipeDown { get; private set; }
    public bool SwipeLeft { get; private set; }
    public bool SwipeRight { get; private set; }

    [Header("Minimum movement in pixels for a swipe")]
    public float swipeDistance = 50f;

    private Vector2 startPosition;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {
        Tap = SwipeUp = SwipeDown = SwipeLeft = SwipeRight = false;

        if (Input.GetMouseButtonDown(0))
        {
            startPosition = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            Vector2 delta = (Vector2)Input.mousePosition - startPosition;

            if (delta.magnitude < swipeDistance)
            {
                Tap = true;
            }
            // The dominant axis decides the swipe.
            else if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
            {
                SwipeRight = delta.x > 0;
                SwipeLeft = delta.x < 0;
            }
            else
            {
                SwipeUp = delta.y > 0;
                SwipeDown = delta.y < 0;
            }
        }
    }
}
