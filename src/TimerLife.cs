/*
 * Destroys its GameObject after time seconds and sets its AudioSource to the current sound volume.
 */
using UnityEngine;

public class TimerLife : MonoBehaviour {
	public float time;
	AudioSource audio;

	void Start () {
        audio = GetComponent<AudioSource>();
        audio.volume = SettingSoundMusic.volumSound;
		Invoke ("Destroy", time);
	}	
    void Destroy()
    {
        // Qualified with Object so it calls Unity's Destroy instead of this method again.
        Object.Destroy(gameObject);
    }
}
