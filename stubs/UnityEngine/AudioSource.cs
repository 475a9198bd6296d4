/*
 * Stand-in for the Unity engine: AudioSource. There is no sound: a source keeps its clip, volume
 * (0..1), mute and loop settings and whether it is playing.
 */
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        float _volume = 1f;

        public AudioClip clip;
        public bool mute;
        public bool loop;
        public bool playOnAwake = true;
        public float volume { get { return _volume; } set { _volume = value < 0f ? 0f : (value > 1f ? 1f : value); } }
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }
}
