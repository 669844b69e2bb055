/*
 * Shows the no-fire boost badge only in play mode and only when GameConstan.notFire is set. Unless
 * the boost was used from the pause menu, it spawns a starUpgrade effect and pops the badge.
 */
using System.Collections;
using UnityEngine;

public class NotFireAnimation : MonoBehaviour
{
    public AudioSource audioSource;

    private void Start()
    {
        // The source stays muted unless the pop animation runs and raises it to the saved sound
        // volume.
        audioSource.volume = 0;
        if (GameSetting.isDecorate == false)
        {
            if (!GameConstan.notFire)
                gameObject.SetActive(false);
            else if (!NotFireBoost.isUsedFromPause)
                StartCoroutine(StartAnimation());
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private void OnEnable()
    {
    }

    private IEnumerator StartAnimation()
    {
        transform.localScale = Vector3.zero;
        // The badge stays at zero scale for one frame, then appears at 0.8 scale.
        yield return new WaitForEndOfFrame();
        audioSource.volume = PlayerPrefsX.GetFloat(GameConstan.valeSound, 1);
        transform.localScale = new Vector3(0.8f, 0.8f, 1);
        GameObject starUpgrade = Instantiate(Resources.Load("Prefab/starUpgrade"), Vector3.one, Quaternion.identity) as GameObject;
        starUpgrade.transform.parent = transform;
        starUpgrade.transform.localScale = Vector3.one;
        starUpgrade.transform.localPosition = Vector3.zero;
        starUpgrade.SetActive(true);


        // Scales to 1.1, then 0.9, then 1, for 1.2 s in total, on real time so timeScale does not
        // affect it.
        LeanTween.scale(gameObject, new Vector3(1.1f, 1.1f, 1), 0.5f).setUseEstimatedTime(true).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, new Vector3(0.9f, 0.9f, 1), 0.5f).setUseEstimatedTime(true).setOnComplete(() =>
            {
                LeanTween.scale(gameObject, new Vector3(1, 1, 1), 0.2f).setUseEstimatedTime(true)
                    .setOnComplete(() => { });
            });
        });
    }
}
