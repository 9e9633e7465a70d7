// Stand-in for Unity's audio source and clip (engine not rebuilt): no sound is made; a source
// keeps its clip and whether it plays.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        private bool paused;

        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public float pitch = 1f;
        public float volume = 1f;
        /// <summary>
        /// The stand-in's own: the clip last passed to PlayOneShot.
        /// </summary>
        public AudioClip lastOneShot;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; paused = false; }

        public void PlayOneShot(AudioClip oneShot) { lastOneShot = oneShot; isPlaying = true; paused = false; }

        public void Stop() { isPlaying = false; paused = false; }

        public void Pause()
        {
            if (!isPlaying) return;
            isPlaying = false;
            paused = true;
        }

        public void UnPause()
        {
            if (!paused) return;
            isPlaying = true;
            paused = false;
        }
    }
}
