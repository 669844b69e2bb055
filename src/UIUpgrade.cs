using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Holds the button and coin sprites for each state. The instance is set in Awake so
/// DragUpgradeControl can use it from Start.
/// </summary>
public class UIUpgrade : MonoBehaviour
{
    public Sprite coinDeactive;
    public Sprite coinActive;

    public static UIUpgrade instance;
    public Sprite sprEnable;
    public Sprite sprRecoment;
    public Sprite sprDisable;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
