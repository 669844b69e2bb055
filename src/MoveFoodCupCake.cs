/*
 * Flies this food image to a point 0.25 units left of _target over 0.5 s, moving inside a new
 * wrapper placed at its current spot. When it arrives it hides the image and destroys the object
 * half a second later.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MoveFoodCupCake : MonoBehaviour
{
    public Transform _target;

    void Start()
    {
        GameObject obj = new GameObject("Parent");
        obj.transform.SetParent(transform.parent);
        obj.transform.localScale=Vector3.one;
        obj.transform.position = transform.position;
        transform.SetParent(obj.transform);
        transform.localScale = Vector3.one;
        
        // setUseEstimatedTime makes the flight run on real time, so changes to timeScale do not
        // slow it.
        float speedPercent = 0.5f;
        LeanTween.move(this.gameObject, _target.transform.position+new Vector3(-0.25f,0,0),
                speedPercent).setUseEstimatedTime(true)
            .setOnComplete(() =>
            {
                gameObject.GetComponent<Image>().enabled = false;
                DOVirtual.DelayedCall(0.5f,()=>
                {
                    Destroy(gameObject);
                    Destroy(obj);
                });
            });
    }

    void onComplete()
    {
    }
}
