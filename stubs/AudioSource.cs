// Stand-in for UnityEngine.AudioSource of the Unity engine, which can't run here: the speaker
// writes each sound it plays on standard output.
using System;
using UnityEngine.Audio;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public AudioMixerGroup outputAudioMixerGroup;

        public void Play()
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }
}
