/*
 * When this object's DragButton4 food matches the food set in GameSetting.FoodID1 or FoodID2, and
 * that food's PlayerPrefs key has never been set, Start stores the key through DataSyncUtils and
 * starts a one-time highlight. The highlight coroutine waits, scales the object up to 1.2 and
 * back, and then attaches a star particle prefab as a child. Each food has its own key, so every
 * food plays the highlight at most once. Later scene loads find the key and skip it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimationNewMaterial4 : MonoBehaviour
{
    void Start()
    {
        // The object must carry a DragButton4 whenever FoodID1 is 3–6 or FoodID2 is 1–2, because
        // drag is used there without a null check.
        DragButton4 drag = gameObject.GetComponent<DragButton4>();
        // Only FoodID1 values 3 to 6 are tied to a food here; 1, 2 and any other value do nothing.
        switch (GameSetting.FoodID1)
        {
            case 1:
                break;
            case 2:
                break;
            case 3:

                if (drag.FoodID == DragButton4.Function.Salmon)
                {
                    if (!PlayerPrefs.HasKey("OpenSalmon"))
                    {
                        // The key is written before the coroutine starts, so a later Start skips
                        // the highlight even if this run ends during the 5.5 s wait.
                        DataSyncUtils.SetInt("OpenSalmon", 1);
                        StartCoroutine(AnimationStart());
                    }
                }
                break;
            case 4:
                if (drag.FoodID == DragButton4.Function.Ginger)
                {
                    if (!PlayerPrefs.HasKey("OpenGinger"))
                    {
                        DataSyncUtils.SetInt("OpenGinger", 1);
                        StartCoroutine(AnimationStart());
                    }

                }
                break;
            case 5:
                if (drag.FoodID == DragButton4.Function.Avocado)
                {
                    if (!PlayerPrefs.HasKey("OpenAvocado"))
                    {
                        DataSyncUtils.SetInt("OpenAvocado", 1);
                        StartCoroutine(AnimationStart());
                    }
                }
                break;
            case 6:
                if (drag.FoodID == DragButton4.Function.Seaweed)
                {
                    if (!PlayerPrefs.HasKey("OpenSeaweed"))
                    {
                        DataSyncUtils.SetInt("OpenSeaweed", 1);
                        StartCoroutine(AnimationStart());
                    }
                }
                break;
            default:
                break;
        }
        // This switch runs independently of the first, and it matches only the foods tied to
        // FoodID2 values 1 and 2.
        switch (GameSetting.FoodID2)
        {
            case 1:
                if (drag.FoodID == DragButton4.Function.PanSoup)
                {
                    if (!PlayerPrefs.HasKey("OpenSoup"))
                    {
                        DataSyncUtils.SetInt("OpenSoup", 1);
                        StartCoroutine(AnimationStart());
                    }
                }
                break;
            case 2:
                if (drag.FoodID == DragButton4.Function.Onion)
                {
                    if (!PlayerPrefs.HasKey("OpenOnion"))
                    {
                        DataSyncUtils.SetInt("OpenOnion", 1);
                        StartCoroutine(AnimationStart());
                    }
                }
                break;
            default:
                break;
        }
    }
    IEnumerator AnimationStart()
    {
        // WaitForSeconds follows Time.timeScale, so a paused or slowed game lengthens this delay.
        yield return new WaitForSeconds(5.5f);
        // Only this grow step sets estimated time. The shrink step in its callback uses
        // LeanTween's default timing.
        LeanTween.scale(gameObject, new Vector3(1.2f, 1.2f, 1f), .3f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, Vector3.one, .3f).setOnComplete(() =>
            {
                // The prefab is created at world position (1,1,1) and then reparented with local
                // position zero and unit scale, so it ends up centred on this object at its size.
                GameObject particle = Instantiate(Resources.Load("Prefab/starUpgrade"), Vector3.one, Quaternion.identity) as GameObject;
                particle.transform.parent = gameObject.transform;
                particle.transform.localScale = Vector3.one;
                particle.transform.localPosition = Vector3.zero;
                particle.SetActive(true);
            });
        });
    }
}
