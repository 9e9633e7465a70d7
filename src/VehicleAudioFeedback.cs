/*
 * Plays vehicle and danger sounds on two looping audio sources. Update watches the carWarning flag
 * and the shared inDanger variable, and starts each looped clip once when its condition turns on.
 * Latch booleans keep it from restarting the clip every frame. VehiclePass plays a passing clip
 * once, and PauseUnPauseSources toggles both sources.
 */
using UnityEngine;

public class VehicleAudioFeedback : MonoBehaviour
{
    [Header("Audio Sources")]
    public AudioSource dangerSource;
    public AudioSource vehicleSource;

    [Space(5)]
    public BoolVariable inDanger;
    [Space(5)]
    public bool carWarning;
    public bool carPassing;

    [Space(10)]
    public AudioClip dangerAudio;
    [Header("Audios to be set by the actual vehicle on screen")]
    public AudioClip warningAudio;
    [Space(10)]
    public AudioClip passingAudio;


    [Space(10)]
    public bool isDangerPlaying;
    public bool isWarningPlaying;
    public bool isPassingPlaying;

    [Space(10)]
    public bool isPlaying;

    [Range(0.1f, 3f)]
    public float dangerPitch = 1.0f;
    [Range(0.1f, 1f)]
    public float dangerVolume = 1.0f;

    [Range(0.1f, 3f)]
    public float warningPitch = 1.0f;
    [Range(0.1f, 1f)]
    public float warningVolume = 1.0f;

    [Range(0.1f, 3f)]
    public float passingPitch = 1.0f;
    [Range(0.1f, 1f)]
    public float passingVolume = 1.0f;

    // Start is called before the first frame update
    void Start()
    {
        // Looping is set here, so a warning or danger clip repeats until it is stopped or
        // replaced.
        dangerSource.playOnAwake = false;
        dangerSource.loop = true;

        vehicleSource.playOnAwake = false;
        vehicleSource.loop = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Warning is latched like danger, but when carWarning clears only the latch resets. The
        // looping warning clip keeps playing until another clip replaces it or the source is
        // stopped.
        if (carWarning && !isWarningPlaying)
        {
            vehicleSource.Stop();
            vehicleSource.clip = warningAudio;
            vehicleSource.pitch = warningPitch;
            vehicleSource.volume = warningVolume;
            vehicleSource.Play();
            isPlaying = true;

            isWarningPlaying = true;
        }
        else if(!carWarning)
        {
            isWarningPlaying = false;
        }

        // Same latch for danger: one start per rising edge of inDanger; the clip loops until it
        // drops, which stops it and re-arms the latch.
        if (inDanger.value && !isDangerPlaying)
        {
            dangerSource.Stop();
            dangerSource.clip = dangerAudio;
            dangerSource.pitch = dangerPitch;
            dangerSource.volume = dangerVolume;
            dangerSource.Play();
            isPlaying = true;

            isDangerPlaying = true;
        }
        else if (!inDanger.value && isDangerPlaying)
        {
            dangerSource.Stop();
            isDangerPlaying = false;
        }
    }

    /// <summary>
    /// Stop ends any looping warning clip. PlayOneShot then plays passingClip once regardless of
    /// loop, scaled by the source volume that was just set to passingVolume. Assigning the clip
    /// makes passingClip what a later Play or UnPause would use.
    /// </summary>
    public void VehiclePass(AudioClip passingClip)
    {
        vehicleSource.Stop();
        vehicleSource.clip = passingClip;
        vehicleSource.pitch = passingPitch;
        vehicleSource.volume = passingVolume;
        vehicleSource.PlayOneShot(passingClip);
    }

    /// <summary>
    /// Toggles each source independently: a source that is playing pauses, and otherwise UnPause is
    /// called to resume it.
    /// </summary>
    public void PauseUnPauseSources()
    {
        if (vehicleSource.isPlaying)
        {
            vehicleSource.Pause();
        }
        else
        {
            vehicleSource.UnPause();
        }

        if (dangerSource.isPlaying)
        {
            dangerSource.Pause();
        }
        else
        {
            dangerSource.UnPause();
        }
    }
}
