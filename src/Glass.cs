/*
 * Configures the SkeletonGraphic on this object as a drink or dessert cup whose look follows an
 * upgrade level. Start checks the food-manager singletons in a fixed order and only the first one
 * present in the scene is used. Each branch sets the skeleton data from that manager's asset,
 * builds the starting animation name from a static upgrade value, runs at 1.5x speed and
 * re-initialises the skeleton. If no listed manager exists, the component keeps what was set up in
 * the editor.
 */
using Spine.Unity;
using UnityEngine;

public class Glass : MonoBehaviour
{
    private void Start()
    {
        if (FoodManage.instance)
        {
            // This branch keeps the skeletonDataAsset already on the component and only picks the
            // animation, e.g. GameSetting.SodaUp 2 gives "coca2".
            var spine = transform.GetComponent<SkeletonGraphic>();
            spine.startingAnimation = "coca" + GameSetting.SodaUp;
            spine.timeScale = 1.5f;
            // Passing true rebuilds the skeleton even if it was already initialised, so the asset
            // and animation set just above actually take effect.
            spine.Initialize(true);
        }
        else if (FoodManage1.instance)
        {
            string temp = string.Empty;
            // Only levels 2 and 3 get a suffix; any other value, such as 1 or 0, leaves temp empty
            // and plays plain "animation".
            if (MexicanData.SodaUp == 2)
            {
                temp = "2";
            }
            else if (MexicanData.SodaUp == 3)
            {
                temp = "3";
            }
            var spine = transform.GetComponent<SkeletonGraphic>();
            spine.skeletonDataAsset = FoodManage1.instance.sodaCup;
            spine.startingAnimation = "animation" + temp;
            spine.timeScale = 1.5f;
            spine.Initialize(true);
        }
        else if (FoodManager8.intance)
        {
            var spine = transform.GetComponent<SkeletonGraphic>();
            spine.skeletonDataAsset = FoodManager8.intance.creamSpine;
            spine.startingAnimation = "icecream_" + CakeShopData.CreamUp;
            spine.timeScale = 1.5f;
            spine.Initialize(true);
        }
        else if (FoodManager5.instance)
        {
            string temp = string.Empty;
            // Same mapping as the MexicanData branch: Soda3Up 3 gives "animation3", anything other
            // than 2 or 3 gives "animation".
            if (GameSetting.Soda3Up == 2)
            {
                temp = "2";
            }
            else if (GameSetting.Soda3Up == 3)
            {
                temp = "3";
            }
            var spine = transform.GetComponent<SkeletonGraphic>();
            spine.skeletonDataAsset = FoodManager5.instance.SpineSoda;
            spine.startingAnimation = "animation" + temp;
            spine.timeScale = 1.5f;
            spine.Initialize(true);
        }
        else if (FoodManage2.instance)
        {
            var spine = transform.GetComponent<SkeletonGraphic>();
            spine.skeletonDataAsset = FoodManage2.instance.coffe;
            spine.startingAnimation = "animation" + DonutData.CoffeUp;
            spine.timeScale = 1.5f;
            spine.Initialize(true);
        }
        else if (FoodManager9.instance)
        {
            var spine = transform.GetComponent<SkeletonGraphic>();
            spine.skeletonDataAsset = FoodManager9.instance.beerAsset;
            // The animation name is the level number alone, e.g. BeerUp 2 plays the animation
            // named "2".
            spine.startingAnimation = "" + CreamData.BeerUp;
            spine.timeScale = 1.5f;
            spine.Initialize(true);
        }
    }

    // Update is called once per frame
    private void Update()
    {

    }
}
