using UnityEngine;

/// <summary>The coins a paid customer leaves on the counter; a tap collects them.</summary>
public class CoinsEffect : MonoBehaviour
{
    public void ClickCoin(Vector3 point)
    {
        SoundManager.instance.Sound_ClickCoin();
        gameObject.SetActive(false);
    }
}
