using Spine.Unity;
using UnityEngine;

/// <summary>
/// The deli's pieces that the buttons, clocks, serving slots and customers share: bread and
/// donut looks on the pans and dishes, the drink and soup looks, the flying dishes and the order
/// bubbles.
/// </summary>
public class FoodManager7 : MonoBehaviour
{
    public static FoodManager7 intance;

    public Sprite bun, bunDone, bunFire, subway;
    public Sprite donut, donutDone, donutFire;
    public Sprite soda0, soda1, soup;
    /// <summary>Flying dishes: 0 donut, 1 soda, 2 soup, 3 sandwich (DragOrderFood7).</summary>
    public GameObject[] List_Food;
    /// <summary>Order bubble prefabs, one per order combination (PlayerController).</summary>
    public GameObject[] List_Food_Order;
    public SkeletonGraphic timeBreadSpine;
    public SkeletonGraphic soupSpine;

    private void Awake()
    {
        intance = this;
    }
}
