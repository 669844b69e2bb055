using UnityEngine;
using UnityEngine.UI;

/// <summary>The small "+N" / "-N" coin label that pops over the kitchen, then removes itself.</summary>
public class BonusController : MonoBehaviour
{
    public Text textCoin;

    void Start()
    {
        Destroy(gameObject, 1f);
    }
}
