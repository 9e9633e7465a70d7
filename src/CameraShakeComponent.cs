/*
 * Triggers one camera shake through the EZCameraShake singleton, using the magnitude, roughness
 * and fade times set in the inspector.
 */
using EZCameraShake;
using UnityEngine;

public class CameraShakeComponent : MonoBehaviour
{
    [Header("Camera Shake Control")]
    public float magnitude = 1f;
    public float roughness = 2f;
    [Space(5)]
    public float fadeIn = 0.1f;
    public float fadeOut = 0.1f;

    public void ShakeCamera()
    {
        CameraShaker.Instance.ShakeOnce(magnitude, roughness, fadeIn, fadeOut);
    }
}
