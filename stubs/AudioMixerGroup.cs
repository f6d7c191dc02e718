// Stand-in for UnityEngine.Audio.AudioMixerGroup of the Unity engine, which can't run here.
namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
    }
}
