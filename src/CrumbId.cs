using EZCameraShake;
using UnityEngine;
using TMPro;

#region ================
public class CrumbId : MonoBehaviour {

    // Crumb ID more or less eliminated, but might work further implementations
    // and script alterations
    public int id;

    // This also does not have a real use, but if the game scrolling speed
    // Ever works by numbers being subtracted or added to a configure
    // It will come to use
    public int spawnOffset;
}
#endregion
