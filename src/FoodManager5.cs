using Spine.Unity;
using UnityEngine;

/// <summary>The seafood kitchen's art (flying dishes, order bubbles, pans' and plates' Spine, drinks) and its soup machine.</summary>
public class FoodManager5 : MonoBehaviour
{
    public static FoodManager5 instance;
    /// <summary>Flying dishes: 0 fish, 1 coke, 2 soup, 3 lobster.</summary>
    public GameObject[] List_Food;
    /// <summary>Order bubbles, one a menu entry (Food_ID - 1).</summary>
    public GameObject[] List_Food_Order;
    public SkeletonGraphic[] SpineFishCook, SpineLobsterCook, SpineDishFish, SpineDishLobster;
    public SkeletonDataAsset SpineMachinCoke, SpineSoda;
    public Sprite soda1, soup;
    /// <summary>The soup machine's Spine.</summary>
    public SkeletonGraphic SpineSoupMachine;

    void Awake()
    {
        instance = this;
    }

    /// <summary>The soup machine starts cooking: its cooking animation plays.</summary>
    public void SetStateSoup()
    {
        if (SpineSoupMachine != null)
        {
            SpineSoupMachine.startingAnimation = "cook";
            SpineSoupMachine.startingLoop = true;
            SpineSoupMachine.Initialize(true);
        }
    }
}
