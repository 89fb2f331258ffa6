using UnityEngine;

/// <summary>
/// Plays the game's music on musicClips and its effects on SoundClips. The menu's sound buttons
/// enable and disable both sources.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    public AudioSource SoundClips, musicClips;
    public AudioClip mainMenuClip, letsRockClip, increasingAgressionClip, buttonClip, transformClip;

    void Awake()
    {
        instance = this;
    }

    public void MainMenuSound()
    {
        PlayMusic(mainMenuClip);
    }

    public void LetsRock()
    {
        PlayMusic(letsRockClip);
    }

    public void IncreasingAgression()
    {
        PlayMusic(increasingAgressionClip);
    }

    public void ButtonSound()
    {
        SoundClips.PlayOneShot(buttonClip);
    }

    public void TransformSound()
    {
        SoundClips.PlayOneShot(transformClip);
    }

    void PlayMusic(AudioClip clip)
    {
        musicClips.clip = clip;
        musicClips.Play();
    }
}
