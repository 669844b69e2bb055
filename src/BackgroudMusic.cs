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
}
