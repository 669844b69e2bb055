using UnityEngine;

/// <summary>
/// The map's out-of-lives popup. Once a heart is won back, showLevel opens the level screen of the
/// level the player wanted to play.
/// </summary>
public class BuyHeart : MonoBehaviour
{
    public static BuyHeart intance;

    private void Awake()
    {
        intance = this;
    }

    public void showLevel(int level)
    {
        gameObject.SetActive(false);
        GridMapControl.instance.dragLevel[level - GridMapControl.levelStart].AutoClickLevel();
    }
}
