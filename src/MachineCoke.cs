/*
 * Sets up the drink machine's SkeletonGraphic from whichever of two food-manager singletons
 * exists, checking FoodManage1 first. It assigns that manager's machine skeleton, plays
 * "animation" at 1.5x and re-initialises. With neither manager present nothing changes.
 */
using Spine.Unity;
using UnityEngine;

public class MachineCoke : MonoBehaviour
{
    private void Start()
    {
        if (FoodManage1.instance)
        {
            var spine = transform.GetComponent<SkeletonGraphic>();
            spine.skeletonDataAsset = FoodManage1.instance.drinkMachine;
            spine.startingAnimation = "animation";
            spine.timeScale = 1.5f;
            // true forces a rebuild so the newly assigned asset replaces any skeleton built
            // earlier.
            spine.Initialize(true);
        }
        else if (FoodManager5.instance)
        {
            var spine = transform.GetComponent<SkeletonGraphic>();
            spine.skeletonDataAsset = FoodManager5.instance.SpineMachinCoke;
            spine.startingAnimation = "animation";
            spine.timeScale = 1.5f;
            spine.Initialize(true);
        }
    }

    // Update is called once per frame
    private void Update()
    {

    }
}
