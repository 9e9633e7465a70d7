/*
 * Animates the object's scale between the scale it had when enabled and (growX, growY),
 * interpolating in real time so the time scale has no effect. Enabling picks whether it starts big
 * and shrinks or starts small and grows. With loop set, each finished fade holds for holdTime and
 * then starts the opposite one. Disabling puts the captured scale back.
 */
using System.Collections;
using UnityEngine;

public class Pulser : MonoBehaviour
{
    public bool isBigAtStart;
    public bool loop;

    public float growX = 1.1f;
    public float growY = 1.1f;
    public float lerpTime = 1f;
    public float holdTime = 0.5f;

    private Vector2 startScale;
    private Vector2 endScale;

    private void OnEnable()
    {
        // The scale is captured again on every enable. OnDisable restores it, so repeated enable
        // and disable cycles keep the same base.
        startScale = new Vector3(transform.localScale.x, transform.localScale.y, 1);
        endScale = new Vector3(growX, growY, 1);

          // When isBigAtStart is false, the (1,1,1) scale below is overwritten in the same frame.
          // The fade's first iteration runs inside StartCoroutine and writes startScale.
          if (isBigAtStart)
          {
              transform.localScale = endScale;
  
              FadeOut();
          }
          else
          {   
              transform.localScale = new Vector3(1,1,1);
          
              FadeIn();
          }
    }

    private void OnDisable()
    {
        // Restoring here keeps a half-finished pulse from leaving the object stretched.
        transform.localScale = startScale;
    }

    private void FadeIn()
    {      
        StartCoroutine(Fade(startScale, endScale, lerpTime));
    }

    private void FadeOut()
    {       
        StartCoroutine(Fade(endScale, startScale, lerpTime));
    }

    /// <summary>
    /// The lerpTime parameter hides the field of the same name. Both callers pass the field, so the
    /// default of 0.5 is never used by them.
    /// </summary>
    private IEnumerator Fade(Vector2 start, Vector2 end, float lerpTime = 0.5f)
    {
        float _timeStartedLerping = Time.realtimeSinceStartup;
        float _timeSinceStarted = Time.realtimeSinceStartup - _timeStartedLerping;
        float percentageComplete = _timeSinceStarted / lerpTime;

        while (true)
        {
            _timeSinceStarted = Time.realtimeSinceStartup - _timeStartedLerping;
            // Progress comes from elapsed real time. With a start x of 1, growX 1.1 and lerpTime
            // 1, after 0.5 seconds the progress is 0.5 and x is 1.05.
            percentageComplete = _timeSinceStarted / lerpTime;

            float currentValueX = Mathf.Lerp(start.x, end.x, percentageComplete);
            float currentValueY = Mathf.Lerp(start.y, end.y, percentageComplete);


            transform.localScale = new Vector3(currentValueX, currentValueY, transform.localScale.z);

            // The check comes after the write. Mathf.Lerp clamps progress to 1, so the final frame
            // lands exactly on the end scale before the loop exits.
            if (percentageComplete >= 1) break;

            yield return new WaitForEndOfFrame();
        }

        // The direction comes from where this fade began. A fade that started at startScale was a
        // grow, so it is followed by a shrink, and the reverse.
        if (loop && start == startScale)
        {
            yield return new WaitForSecondsRealtime(holdTime);
            FadeOut();
        }
        else if (loop && start != startScale)
        {
            yield return new WaitForSecondsRealtime(holdTime);
            FadeIn();
        }
}
}
