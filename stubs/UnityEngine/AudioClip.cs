/*
 * Stand-in for the Unity engine: AudioClip, a named sound asset with no samples.
 */
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
