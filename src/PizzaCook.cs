/*
 * Represents one pizza in an oven. SetImagePizza puts toppings on the bun from GameSetting's
 * one-shot topping flags, SetIdFood turns the visible toppings into a recipe id, and
 * ResetOvenPizza empties the pizza again. Sprites come from FoodManager6.instance, so that
 * component's OnEnable must run before Start here. Each id draws the same toppings in
 * PizzaOrder.SetImagePizza.
 */
using UnityEngine;
using UnityEngine.UI;

public class PizzaCook : MonoBehaviour {
    public int numPizza;
    public Image Pizza;
    public Image Sauce;
    public Image Peppers;
    public Image Pepperoni;
    public Image Mozarella;
    public Image Mushrooms;

    /// <summary>
    /// These mirror the topping images' visibility; SetImagePizza only sets them to true, and
    /// ResetOvenPizza is the only place that clears them.
    /// </summary>
    public bool SauceActive;
    public bool PeppersActive;
    public bool PepperoniActive;
    public bool MozarellaActive;
    public bool MushroomsActive;

    void OnEnable() {
    }

    private void Start() {
        Sauce.sprite = FoodManager6.instance._sauce;
        Pepperoni.sprite = FoodManager6.instance._pepperoni;
        Mozarella.sprite = FoodManager6.instance._mozarella;
        Mushrooms.sprite = FoodManager6.instance._mushroom;
        Peppers.sprite = FoodManager6.instance._peppers;
    }

    public void SetImagePizza() {
        // Resets the bun to the raw sprite but never hides a topping, so toppings already on this
        // pizza stay on.
        Pizza.sprite = FoodManager6.instance._pizzaBun;
        Sauce.sprite = FoodManager6.instance._sauce;
        Pepperoni.sprite = FoodManager6.instance._pepperoni;
        Mozarella.sprite = FoodManager6.instance._mozarella;
        Mushrooms.sprite = FoodManager6.instance._mushroom;
        Peppers.sprite = FoodManager6.instance._peppers;


        // Sauce also appears at tutorial step 2, even when its flag is not set.
        if (GameSetting.ActiveSauce || TutorialRes6.CurrentStep == 2) {
            Sauce.gameObject.SetActive(true);
        }
        if (GameSetting.ActiveMorazella) {
            Mozarella.gameObject.SetActive(true);
        }
        if (GameSetting.ActivePeppers) {
            Peppers.gameObject.SetActive(true);
        }
        if (GameSetting.ActiveMushrooms) {
            Mushrooms.gameObject.SetActive(true);
        }
        if (GameSetting.ActivePepperoni) {
            Pepperoni.gameObject.SetActive(true);
        }

        // Clearing the global flags makes each pick apply to one pizza only; a later call on
        // another oven sees them unset.
        GameSetting.ActiveSauce = false;
        GameSetting.ActiveMorazella = false;
        GameSetting.ActivePeppers = false;
        GameSetting.ActiveMushrooms = false;
        GameSetting.ActivePepperoni = false;

        // Reads back activeSelf rather than the flags, so toppings that were showing before this
        // call are counted too.
        if (Sauce.gameObject.activeSelf) {
            SauceActive = true;
        }
        if (Peppers.gameObject.activeSelf) {
            PeppersActive = true;
        }
        if (Pepperoni.gameObject.activeSelf) {
            PepperoniActive = true;
        }
        if (Mozarella.gameObject.activeSelf) {
            MozarellaActive = true;
        }
        if (Mushrooms.gameObject.activeSelf) {
            MushroomsActive = true;
        }
    }

    public int SetIdFood() {
        // Each branch fixes all five toppings, so at most one branch can match and the order of
        // the checks does not change the result. For example, sauce and mozarella alone fail every
        // earlier test and return 3, and mozarella alone returns 2.
        if (Sauce.gameObject.activeSelf && Mushrooms.gameObject.activeSelf && Peppers.gameObject.activeSelf && Mozarella.gameObject.activeSelf && Pepperoni.gameObject.activeSelf) {
            return 12;
        } else if (Sauce.gameObject.activeSelf && Mushrooms.gameObject.activeSelf && !Peppers.gameObject.activeSelf && Mozarella.gameObject.activeSelf && Pepperoni.gameObject.activeSelf) {
            return 11;
        } else if (Sauce.gameObject.activeSelf && !Mushrooms.gameObject.activeSelf && Peppers.gameObject.activeSelf && Mozarella.gameObject.activeSelf && Pepperoni.gameObject.activeSelf) {
            return 10;
        } else if (Sauce.gameObject.activeSelf && !Mushrooms.gameObject.activeSelf && !Peppers.gameObject.activeSelf && Mozarella.gameObject.activeSelf && Pepperoni.gameObject.activeSelf) {
            return 9;
        } else if (Sauce.gameObject.activeSelf && Mushrooms.gameObject.activeSelf && Peppers.gameObject.activeSelf && Mozarella.gameObject.activeSelf && !Pepperoni.gameObject.activeSelf) {
            return 8;
        } else if (Sauce.gameObject.activeSelf && Mushrooms.gameObject.activeSelf && !Peppers.gameObject.activeSelf && Mozarella.gameObject.activeSelf && !Pepperoni.gameObject.activeSelf) {
            return 7;
        } else if (Sauce.gameObject.activeSelf && Mushrooms.gameObject.activeSelf && !Peppers.gameObject.activeSelf && !Mozarella.gameObject.activeSelf && !Pepperoni.gameObject.activeSelf) {
            return 6;
        } else if (Sauce.gameObject.activeSelf && !Mushrooms.gameObject.activeSelf && Peppers.gameObject.activeSelf && Mozarella.gameObject.activeSelf && !Pepperoni.gameObject.activeSelf) {
            return 5;
        } else if (Sauce.gameObject.activeSelf && !Mushrooms.gameObject.activeSelf && Peppers.gameObject.activeSelf && !Mozarella.gameObject.activeSelf && !Pepperoni.gameObject.activeSelf) {
            return 4;
        } else if (Sauce.gameObject.activeSelf && !Mushrooms.gameObject.activeSelf && !Peppers.gameObject.activeSelf && Mozarella.gameObject.activeSelf && !Pepperoni.gameObject.activeSelf) {
            return 3;
        } else if (!Sauce.gameObject.activeSelf && !Mushrooms.gameObject.activeSelf && !Peppers.gameObject.activeSelf && Mozarella.gameObject.activeSelf && !Pepperoni.gameObject.activeSelf) {
            return 2;
        } else if (Sauce.gameObject.activeSelf && !Mushrooms.gameObject.activeSelf && !Peppers.gameObject.activeSelf && !Mozarella.gameObject.activeSelf && !Pepperoni.gameObject.activeSelf) {
            return 1;
        }

        // Any other mix, such as pepperoni without mozarella or no toppings at all, returns -1.
        return -1;
    }

    public void ResetOvenPizza() {
        // Hides the toppings and clears the flags but leaves the Pizza sprite as it is;
        // SetImagePizza resets that sprite.
        Sauce.gameObject.SetActive(false);
        Peppers.gameObject.SetActive(false);
        Pepperoni.gameObject.SetActive(false);
        Mozarella.gameObject.SetActive(false);
        Mushrooms.gameObject.SetActive(false);

        SauceActive = false;
        PeppersActive = false;
        PepperoniActive = false;
        MozarellaActive = false;
        MushroomsActive = false;
    }
}
