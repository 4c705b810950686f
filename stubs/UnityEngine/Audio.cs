// Stand-in for the Unity engine (UnityEngine): audio (AudioSource, AudioClip). Nothing is heard: a source keeps its
// values, and "plays" its clip for the clip's length in real time (forever when it loops).
namespace UnityEngine
{
    // A sound asset. The player makes them: new AudioClip { name = "Teleport", length = 1.5f }.
    public sealed class AudioClip : Object
    {
        public float length;
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool playOnAwake = true;
        public float rolloffFactor = 1f;
        float startedAt = -1f;   // Time.realtimeSinceStartup at the last Play; -1 before any

        public bool isPlaying
        {
            get
            {
                if (startedAt < 0f || clip == null) return false;
                return loop || Time.realtimeSinceStartup - startedAt < clip.length;
            }
        }

        public void Play() { startedAt = Time.realtimeSinceStartup; }
        public void PlayOneShot(AudioClip clip) { }

        internal override void EngineAwake()
        {
            if (playOnAwake && clip != null) Play();
        }
    }
}
