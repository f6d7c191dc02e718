/*
 * Base for sound players: each subclass binds its tags in Init, called from Start, and plays clips
 * through PlaySound. Every play adds its own AudioSource routed to the mixer group, so sounds
 * overlap, and a Timer removes that source after the clip's length. Enable(false) mutes further
 * plays without stopping those already running.
 */
using UnibusEvent;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;

public abstract class SoundFX : MonoBehaviour
{
    public enum Sound
    {
        PLAYER_MOVE,
        PLAYER_METAMORPH,
        SHAPE_JUMP,
        SHAPE_ULTI_CUBE,
        GET_COIN,
        WALL_INVERT,
        FAIL,
    }

    [Serializable]
    public class SoundFXDefinition
    {
        public Sound type;
        public AudioClip clip;
    }

    public List<SoundFXDefinition> soundDefinitions;

    [SerializeField]
    protected AudioMixerGroup audioMixerGroup;

    private bool isDisabled;

    protected abstract void Init();

    private void Start()
    {
        this.Init();
    }

    protected AudioSource PlaySound(Sound sound)
    {
        if (this.isDisabled)
        {
            return null;
        }

        // The first definition of the requested type is used.
        SoundFXDefinition definition = this.soundDefinitions.Find(soundDefinition => soundDefinition.type == sound);

        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = definition.clip;
        audioSource.outputAudioMixerGroup = this.audioMixerGroup;
        audioSource.Play();

        // Destroy audioSource component
        Timer timer = gameObject.AddComponent<Timer>();
        timer.Init(() =>
        {
            // Checked because the component may already be gone; Unity's null test is true for
            // destroyed objects.
            if (audioSource != null)
            {
                Destroy(audioSource);
            }
        }, audioSource.clip.length);

        return audioSource;
    }

    public void Enable(bool enable)
    {
        this.isDisabled = !enable;
    }
}
