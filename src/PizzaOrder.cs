/*
 * Draws a finished pizza for an order. Start sets the baked sprites from FoodManager6.instance and
 * shows the toppings of recipe id numPizza. The ids use the same topping sets as
 * PizzaCook.SetIdFood, so 8 means sauce, peppers, mozarella and mushrooms in both.
 */
using UnityEngine;
using UnityEngine.UI;

public class PizzaOrder : MonoBehaviour {
    public int numPizza;
    public Image Pizza;
    public Image Sauce;
    public Image Peppers;
    public Image Pepperoni;
    public Image Mozarella;
    public Image Mushrooms;

    private void Start() {
        // Uses the done sauce and pizza sprites where PizzaCook uses the raw ones; the other
        // toppings share PizzaCook's sprites.
        Sauce.sprite = FoodManager6.instance._sauceDone;
        Pepperoni.sprite = FoodManager6.instance._pepperoni;
        Mozarella.sprite = FoodManager6.instance._mozarella;
        Mushrooms.sprite = FoodManager6.instance._mushroom;
        Peppers.sprite = FoodManager6.instance._peppers;
        Pizza.sprite = FoodManager6.instance._pizzaDone;
        SetImagePizza();
    }

    public void SetImagePizza() {
        // Only turns toppings on, so when numPizza changes, ResetDishPizza must run first or the
        // previous id's toppings stay visible. An id outside 1 to 12 shows the bun alone, as long
        // as nothing was left on.
        switch (numPizza) {
            // Sauce alone is id 1 and mozarella alone is id 2; every id with pepperoni (9 to 12)
            // also has sauce and mozarella.
            case 1:
                Sauce.gameObject.SetActive(true);
                break;
            case 2:
                Mozarella.gameObject.SetActive(true);
                break;
            case 3:
                Sauce.gameObject.SetActive(true);
                Mozarella.gameObject.SetActive(true);
                break;
            case 4:
                Sauce.gameObject.SetActive(true);
                Peppers.gameObject.SetActive(true);
                break;
            case 5:
                Sauce.gameObject.SetActive(true);
                Mozarella.gameObject.SetActive(true);
                Peppers.gameObject.SetActive(true);
                break;
            case 6:
                Sauce.gameObject.SetActive(true);
                Mushrooms.gameObject.SetActive(true);
                break;
            case 7:
                Sauce.gameObject.SetActive(true);
                Mozarella.gameObject.SetActive(true);
                Mushrooms.gameObject.SetActive(true);
                break;
            case 8:
                Sauce.gameObject.SetActive(true);
                Peppers.gameObject.SetActive(true);
                Mozarella.gameObject.SetActive(true);
                Mushrooms.gameObject.SetActive(true);
                break;
            case 9:
                Sauce.gameObject.SetActive(true);
                Mozarella.gameObject.SetActive(true);
                Pepperoni.gameObject.SetActive(true);
                break;
            case 10:
                Sauce.gameObject.SetActive(true);
                Peppers.gameObject.SetActive(true);
                Mozarella.gameObject.SetActive(true);
                Pepperoni.gameObject.SetActive(true);
                break;
            case 11:
                Sauce.gameObject.SetActive(true);
                Mushrooms.gameObject.SetActive(true);
                Mozarella.gameObject.SetActive(true);
                Pepperoni.gameObject.SetActive(true);
                break;
            case 12:
                Sauce.gameObject.SetActive(true);
                Mushrooms.gameObject.SetActive(true);
                Peppers.gameObject.SetActive(true);
                Mozarella.gameObject.SetActive(true);
                Pepperoni.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Hides the five toppings and leaves the Pizza sprite and numPizza unchanged.
    /// </summary>
    public void ResetDishPizza() {
        Sauce.gameObject.SetActive(false);
        Peppers.gameObject.SetActive(false);
        Pepperoni.gameObject.SetActive(false);
        Mozarella.gameObject.SetActive(false);
        Mushrooms.gameObject.SetActive(false);
    }
}
