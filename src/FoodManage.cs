using Spine.Unity;
using UnityEngine;

/// <summary>The burger kitchen's art: flying dishes, order bubbles, the plates' and pans' Spine, the bin and the soda cup.</summary>
public class FoodManage : MonoBehaviour
{
    public static FoodManage instance;
    /// <summary>Flying dishes: burgers 1-5 at 0-4, every other dish at 5.</summary>
    public GameObject[] List_Food;
    /// <summary>Order bubbles, one a menu entry (Food_ID - 1).</summary>
    public GameObject[] List_Food_Order;
    public SkeletonGraphic[] SpineBurger, Meat;
    public SkeletonGraphic Trash;
    public Sprite imgCoca;

    void Awake()
    {
        instance = this;
    }
}
