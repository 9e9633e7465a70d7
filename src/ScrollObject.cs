using UnityEngine;

public class ScrollObject : MonoBehaviour
{
	public FloatVariable globalScrollSpeed;
	public FloatVariable scrollSpeed;
	public BoolVariable isScrolling;
    private Rigidbody2D rb2d;

    void Start()
	{
		rb2d = GetComponent<Rigidbody2D>();
	}

	void FixedUpdate()
    {
 		//global velocity on scroll objects and the ones that escaped input to object pool
        if(isScrolling.value){
        	// Example: scrollSpeed 5 times global 1 moves the object left at 5 units per second.
        	// When not scrolling, velocity is zeroed every physics step.
        	float velocityOffset = scrollSpeed.value * globalScrollSpeed.value;
            rb2d.velocity = new Vector2(-velocityOffset, 0);
        }
        else{
            rb2d.velocity = Vector2.zero;
        }
    }
}
