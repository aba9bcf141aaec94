using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sound and music settings, kept in PlayerPrefs, and the sources that play under them: streams and
/// clicks play only with sounds on, the music source only with music on.
/// </summary>
public static class AudioController
{
    static bool music = true;
    static bool sounds = true;
    static AudioSource musicSource;
    static List<AudioSource> streams = new List<AudioSource>();

    public static void Init()
    {
        music = PlayerPrefs.GetInt("Music", 1) == 1;
        sounds = PlayerPrefs.GetInt("Sounds", 1) == 1;
    }

    public static bool IsMusicEnabled()
    {
        return music;
    }

    public static bool IsSoundsEnabled()
    {
        return sounds;
    }

    public static void EnableMusic(bool enable)
    {
        music = enable;
        PlayerPrefs.SetInt("Music", enable ? 1 : 0);
        PlayerPrefs.Save();

        if (musicSource == null) return;
        if (enable) musicSource.Play();
        else musicSource.Stop();
    }

    public static void EnableSounds(bool enable)
    {
        sounds = enable;
        PlayerPrefs.SetInt("Sounds", enable ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static void PlaySound(AudioClip clip, Vector3 position)
    {
        if (sounds) AudioSource.PlayClipAtPoint(clip, position);
    }

    public static void PlayStream(AudioSource source, AudioClip clip)
    {
        if (!sounds) return;
        source.clip = clip;
        source.Play();
        if (!streams.Contains(source)) streams.Add(source);
    }

    public static void PlayMusic(AudioSource source, AudioClip clip, bool loop)
    {
        musicSource = source;
        source.clip = clip;
        source.loop = loop;
        if (music) source.Play();
    }

    public static void Pause(bool pause)
    {
        AudioListener.pause = pause;
    }

    /// <summary>
    /// Stops the streams that the screen being left started.
    /// </summary>
    public static void Release()
    {
        foreach (AudioSource source in streams)
            if (source != null) source.Stop();
        streams.Clear();
    }
}
