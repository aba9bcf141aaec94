/*
 * Keeps an array of clips and looks one up by name, returning the first match or null; Instance is
 * whichever copy woke last.
 */
using UnityEngine;

/// <summary>
/// The game's named clips.
/// </summary>
public class LanguageAudio : MonoBehaviour
{
    public static LanguageAudio Instance;

    public AudioClip[] clips;

    void Awake()
    {
        Instance = this;
    }

    public AudioClip GetSoundByName(string name)
    {
        foreach (AudioClip clip in clips)
            if (clip.name == name) return clip;
        return null;
    }
}
