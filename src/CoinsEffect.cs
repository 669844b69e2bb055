using UnityEngine;

/// <summary>The coins a paid customer leaves on the counter; a tap collects them.</summary>
public class CoinsEffect : MonoBehaviour
{
    public void ClickCoin(Vector3 point)
    {
        SoundManager.instance.Sound_ClickCoin();
        gameObject.SetActive(false);
    }

    // area 4a: gameplay core, burger, sushi, seafood
    /// <summary>The customer's bonus coins (3/2/1 by how fast it was served).</summary>
    public int bonus;
}
