using Spine.Unity;
using UnityEngine;

/// <summary>
/// The Mexican kitchen's pieces that the buttons, serving slots and customers share: the burrito
/// and taco dishes and pans, the bin, the flying dishes, the order bubbles and the drink looks.
/// </summary>
public class FoodManage1 : MonoBehaviour
{
    public static FoodManage1 instance;

    public SkeletonGraphic[] ListDishBurrito;
    public SkeletonGraphic[] ListDishTaco;
    public SkeletonGraphic[] ListMeatBurrito;
    public SkeletonGraphic[] ListMeatTaco;
    public SkeletonGraphic Trash;
    /// <summary>Flying dishes: 0 burrito, 1 soda, 2 guacamole, 3 taco (DragOderFood1).</summary>
    public GameObject[] List_Food;
    /// <summary>Order bubble prefabs, one per order combination (PlayerController).</summary>
    public GameObject[] List_Food_Order;
    public SkeletonDataAsset drinkMachine;
    public SkeletonDataAsset sodaCup;
    public Sprite imgGuacamol;
    public Sprite imgSoda0;

    private void Awake()
    {
        instance = this;
    }
}
