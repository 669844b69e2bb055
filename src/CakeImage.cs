/*
 * Draws a fixed cake picture once at Start from numCake. The base is always cakeMain, topping1
 * gets an icing and topping2 gets a topping, all taken from FoodManager8.intance.
 */
using UnityEngine;
using UnityEngine.UI;

public class CakeImage : MonoBehaviour
{
    public int numCake;

    public Image main;

    public Image topping1;

    public Image topping2;

    private void Start()
    {
        this.main.sprite = FoodManager8.intance.cakeMain;
        // Cases 1 to 9 pair pink, chocolate or white icing with a strawberry, chocolate flake or
        // blueberry topping. For example, 4 gives chocolate icing with chocolate flake and 9 gives
        // white icing with blueberry. Cases 10 to 12 show pink, chocolate or white icing alone and
        // hide topping2. Any other value changes only the base sprite. No case turns topping2 back
        // on, so it shows only if it is already active.
        switch (this.numCake)
        {
            case 1:
                this.topping1.sprite = FoodManager8.intance.pinkIcing;
                this.topping2.sprite = FoodManager8.intance.strawberryTopping;
                break;
            case 2:
                this.topping1.sprite = FoodManager8.intance.pinkIcing;
                this.topping2.sprite = FoodManager8.intance.chocolateFlake;
                break;
            case 3:
                this.topping1.sprite = FoodManager8.intance.chocolateIcing;
                this.topping2.sprite = FoodManager8.intance.strawberryTopping;
                break;
            case 4:
                this.topping1.sprite = FoodManager8.intance.chocolateIcing;
                this.topping2.sprite = FoodManager8.intance.chocolateFlake;
                break;
            case 5:
                this.topping1.sprite = FoodManager8.intance.whiteIcing;
                this.topping2.sprite = FoodManager8.intance.strawberryTopping;
                break;
            case 6:
                this.topping1.sprite = FoodManager8.intance.whiteIcing;
                this.topping2.sprite = FoodManager8.intance.chocolateFlake;
                break;
            case 7:
                this.topping1.sprite = FoodManager8.intance.pinkIcing;
                this.topping2.sprite = FoodManager8.intance.blueburryTopping;
                break;
            case 8:
                this.topping1.sprite = FoodManager8.intance.chocolateIcing;
                this.topping2.sprite = FoodManager8.intance.blueburryTopping;
                break;
            case 9:
                this.topping1.sprite = FoodManager8.intance.whiteIcing;
                this.topping2.sprite = FoodManager8.intance.blueburryTopping;
                break;
            case 10:
                this.topping1.sprite = FoodManager8.intance.pinkIcing;
                this.topping2.gameObject.SetActive(false);
                break;
            case 11:
                this.topping1.sprite = FoodManager8.intance.chocolateIcing;
                this.topping2.gameObject.SetActive(false);
                break;
            case 12:
                this.topping1.sprite = FoodManager8.intance.whiteIcing;
                this.topping2.gameObject.SetActive(false);
                break;
        }
    }
}
