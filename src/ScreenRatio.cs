/*
 * On Awake, scales the orthographic camera so the visible width fits a 1.77 target aspect,
 * multiplying its size by the target ratio over the screen's ratio.
 */
using UnityEngine;

public class ScreenRatio : MonoBehaviour
{
    public float verticalResolution;
    public float horizontalResolution;

    public float screenRatio;

    public float initialOrthoSize;
    public float currentOrthoSize;

    public float PPU;

    public float targetRatio = 1.77f;
    
    private Camera cam;

    public float ratioBetweenRatios;

    private void Awake()
    {
        cam = GetComponent<Camera>();

        verticalResolution = Screen.height;
        horizontalResolution = Screen.width;

        initialOrthoSize = cam.orthographicSize;
        // Pixels per world unit at the starting size; orthographic size is half the view height.
        PPU = verticalResolution / (initialOrthoSize * 2);

        screenRatio = horizontalResolution / verticalResolution;

        AdjustScreenRatio();
    }

    public void AdjustScreenRatio()
    {
        float thisRatio = horizontalResolution / verticalResolution;

        // On 1920x1080 (ratio ≈1.778) the factor is ≈0.996. On a 4:3 screen (1.333) it is ≈1.33,
        // so a size of 5 becomes about 6.6.
        ratioBetweenRatios = targetRatio / thisRatio;

        cam.orthographicSize = cam.orthographicSize * ratioBetweenRatios;

        currentOrthoSize = cam.orthographicSize;
    }
}
