/*
 * Chooses a Lightweight pipeline asset from the device's system memory, which Unity reports in
 * megabytes. It shows the memory figure and a tier digit from 0 to 2 in two labels. Assigning
 * GraphicsSettings.renderPipelineAsset changes rendering for the whole application, not just this
 * object.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Experimental.Rendering.LightweightPipeline;
using UnityEngine.Experimental.Rendering;

public class ShowDeviceMemory : MonoBehaviour
{
    public LightweightPipelineAsset highRes;
    public LightweightPipelineAsset normalRes;
    public LightweightPipelineAsset lowRes;
    
    public float systemMemory;
    public float textureSize;

    public TextMeshProUGUI systemTxt;
    public TextMeshProUGUI textureTxt;

    private void Start()
    {
        systemMemory = SystemInfo.systemMemorySize;
        // F0 shows the memory as a whole number with no decimals.
        systemTxt.text = systemMemory.ToString("F0");
        // The tiers are checked from highest to lowest, so the first threshold met wins. A device
        // reporting 2048 MB fails the 2500 check, passes the 1500 one, and gets normalRes with
        // tier "1".
        if (SystemInfo.systemMemorySize >= 2500)
        {
            GraphicsSettings.renderPipelineAsset = highRes;
            textureTxt.text = "2";
        }
        else if (SystemInfo.systemMemorySize >= 1500)
        {
            GraphicsSettings.renderPipelineAsset = normalRes;
            textureTxt.text = "1";
        }
        else
        {
            GraphicsSettings.renderPipelineAsset = lowRes;
            textureTxt.text = "0";
        }
    }
}
