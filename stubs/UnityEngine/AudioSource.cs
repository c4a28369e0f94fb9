// Stands in for Unity's AudioSource: it plays nothing, and keeps what it was told for the host to read.
namespace UnityEngine
{
    public class AudioSource
    {
        public float volume = 1.0f;
        public float pitch = 1.0f;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop even without loop, unlike Unity, where it turns
            // false when the clip ends.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
