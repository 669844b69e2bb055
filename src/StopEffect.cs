/*
 * Each time the object is enabled it hides itself 1.1 seconds later and matches its optional audio
 * to the current sound volume.
 */
using UnityEngine;

public class StopEffect : MonoBehaviour {
    public AudioSource audioSource;

    void OnEnable()
    {
        Invoke("HideEffect", 1.1f);
        if (audioSource)
        {
            audioSource.volume = SettingSoundMusic.volumSound;
        }

    }

    void HideEffect()
    {
        gameObject.SetActive(false);
    }
}
