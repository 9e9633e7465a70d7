/*
 * Fires a single camera shake through the EZCameraShake CameraShaker instance. The call passes the
 * inspector-set magnitude, roughness, fade-in and fade-out times, and the position and rotation
 * influence vectors.
 */
using UnityEngine;

public class ShakeTest : MonoBehaviour
{

    public float magnitude;
    public float roughness;
    public float fadeIn;
    public float fadeOut;
    public Vector3 posInfluence = new Vector3();
    public Vector3 rotInfluence = new Vector3();

    public void Shake()
    {
        EZCameraShake.CameraShaker.Instance.ShakeOnce(magnitude, roughness, fadeIn, fadeOut, posInfluence, rotInfluence);
    }

}
