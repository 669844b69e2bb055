using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The patience bar on a customer's order banner. Each frame it shows the share of the customer's
/// wait (_TimeWait seconds) still left; its sprite follows the customer's mood.
/// </summary>
public class CountTimeOrder : MonoBehaviour
{
    public Image img;
    public Sprite barHappy, barSad, barAngry, barHappyHour;
    public float _TimeWait;
    private PlayerController player;

    void Update()
    {
        if (player == null)
        {
            player = GetComponentInParent<PlayerController>();
        }
        if (player != null && _TimeWait > 0 && img != null)
        {
            img.fillAmount = Mathf.Clamp01(1f - player._timeLeft / _TimeWait);
        }
    }

    /// <summary>The customer is content: the happy bar.</summary>
    public void SetStateOrder()
    {
        img.sprite = barHappy;
    }

    public void SetStateOrderSad()
    {
        img.sprite = barSad;
    }

    public void SetStateOrderAngry()
    {
        img.sprite = barAngry;
    }

    /// <summary>The stop-time boost runs: the happy-hour bar.</summary>
    public void SetStateOrderHappyHour()
    {
        img.sprite = barHappyHour;
    }

    /// <summary>After the stop-time boost: the bar the share left calls for (over half happy, over 30 % sad, else angry).</summary>
    public void SetTimeBarAfterHappy()
    {
        if (img.fillAmount > 0.5f)
        {
            img.sprite = barHappy;
        }
        else if (img.fillAmount > 0.3f)
        {
            img.sprite = barSad;
        }
        else
        {
            img.sprite = barAngry;
        }
    }
}
