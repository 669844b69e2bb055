using UnityEngine;

/// <summary>The background music, on its own AudioSource, at the music volume.</summary>
public class BackgroudMusic : MonoBehaviour
{
    public static BackgroudMusic Intance;
    public AudioSource audioSource;

    private void Awake()
    {
        Intance = this;
    }

    public void PauseMusic()
    {
        audioSource.Pause();
    }
    /// <summary>The win and lose jingles, played on their own source while the music pauses.</summary>
    public AudioSource audioJingle;
    public AudioClip musicGameWin, musicGameLose;

    public void PlayMusic()
    {
        audioSource.Play();
    }

    public void Sound_GameWin()
    {
        audioSource.Pause();
        audioJingle.clip = musicGameWin;
        audioJingle.Play();
    }

    public void Sound_GameLose()
    {
        audioSource.Pause();
        audioJingle.clip = musicGameLose;
        audioJingle.Play();
    }
}
