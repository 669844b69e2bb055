/*
 * Floating reward label: on Start it shows "x" plus numReward, rises 80 local units over 0.7 s
 * with an ease-out, then deactivates itself.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIRewardDailyHappiness : MonoBehaviour {
    public Text txtReward;
    public int numReward = 0;
    public Image imgReward;

    void Start() {
        txtReward.text = "x" + numReward;

        LeanTween.moveLocalY(this.gameObject, this.gameObject.transform.localPosition.y + 80f, 0.7f)
            .setEase(LeanTweenType.easeOutQuad).setOnComplete((Action)(() => {
                this.gameObject.SetActive(false);
            }));
    }

    private void DestroyObj() {
        Destroy(this.gameObject);
    }
}
