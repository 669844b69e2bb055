/*
 * Spinner that fills over a repeating 2 s cycle. After 15 s of scaled time it runs its callback
 * and deactivates itself.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UILoadingIndicator : MonoBehaviour {

    float timeLeft;
    float timeCount;
    public Image imgSpin;
    [SerializeField]
    private Canvas canvas;
    private Action callBack;

    public void Init(int orderInLayer, Action callBack = null)
    {
        canvas.sortingOrder = orderInLayer;
        this.callBack = callBack;
    }

    void Update () {
        if(timeLeft <= 2)
        {
            timeLeft += Time.deltaTime;
            // Example: at timeLeft 1 the fill is 0.5; once timeLeft passes 2, it resets to 0 on
            // the next frame.
            imgSpin.fillAmount = timeLeft / 2f;           
        }
        else
        {
            timeLeft = 0;           
        }
        timeCount += Time.deltaTime;
        if (timeCount >= 15) // request timeout
        {
            if (callBack != null)
            {
                callBack.Invoke();
            }
            if (gameObject)
            {
                // Deactivation stops Update, so the timeout callback runs once.
                gameObject.SetActive(false);
            }            
        }
    }
}
