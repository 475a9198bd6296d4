/*
 * Stand-in for the Unity engine: AudioSource. There is no sound: a source keeps its volume (0..1)
 * and whether it is playing.
 */
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        float _volume = 1f;

        public float volume { get { return _volume; } set { _volume = value < 0f ? 0f : (value > 1f ? 1f : value); } }
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }
}
