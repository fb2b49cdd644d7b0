/*
 * Serializable clip settings bound to an AudioSource by SetSource, which must run before Play,
 * Stop or isPlay; Play applies volume and pitch with random variation.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;

    private AudioSource source;

    [Range(0f, 1f)]
    public float volume = 0.7f;
    [Range(0f, 1.5f)]
    public float pitch = 1f;

    [Range(0f, 0.5f)]
    public float randomValue = 0.1f;
    [Range(0f, 0.5f)]
    public float randomPitch = 0.1f;

    public void SetSource(AudioSource _source)
    {
        source = _source;
        source.clip = clip;
    }

    public void Play()
    {
        // Variation is a fraction of the base: with volume 0.7 and randomValue 0.1 the result lies
        // between 0.665 and 0.735.
        source.volume = volume * (1 + UnityEngine.Random.Range(-randomValue / 2f, randomValue / 2f));
        source.pitch = pitch * (1 + UnityEngine.Random.Range(-randomPitch / 2f, randomPitch / 2f));
        source.Play();
    }

    public void Stop()
    {
        source.Stop();
    }

    public bool isPlay()
    {
        return source.isPlaying;
    }
}
