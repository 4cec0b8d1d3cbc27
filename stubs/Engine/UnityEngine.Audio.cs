// Stand-in for the Unity engine's audio mixer types (UnityEngine.Audio).
namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }
}
