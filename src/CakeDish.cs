/*
 * A cake plate whose two topping layers are set by click handlers. The icings go on topping1 and
 * the strawberry, flake and blueberry toppings go on topping2. Each click replaces that layer's
 * sprite and shows it, so only the last choice per layer remains. RefreshDish hides both layers
 * and the plate for reuse. All sprites come from FoodManager8.intance, which must exist when a
 * handler runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CakeDish : MonoBehaviour
{
    public int numCake;

    public Image main;

    public Image topping1;

    public Image topping2;

    private void Start()
    {
    }

    public void ClickPink()
    {
        this.topping1.sprite = FoodManager8.intance.pinkIcing;
        this.topping1.gameObject.SetActive(true);
    }

    public void ClickWhite()
    {
        this.topping1.sprite = FoodManager8.intance.whiteIcing;
        this.topping1.gameObject.SetActive(true);
    }

    public void ClickChocolateIcing()
    {
        this.topping1.sprite = FoodManager8.intance.chocolateIcing;
        this.topping1.gameObject.SetActive(true);
    }

    public void ClickStrawberry()
    {
        this.topping2.sprite = FoodManager8.intance.strawberryTopping;
        this.topping2.gameObject.SetActive(true);
    }

    public void ClickChocolateFlake()
    {
        this.topping2.sprite = FoodManager8.intance.chocolateFlake;
        this.topping2.gameObject.SetActive(true);
    }

    public void ClickBlueburry()
    {
        this.topping2.sprite = FoodManager8.intance.blueburryTopping;
        this.topping2.gameObject.SetActive(true);
    }

    /// <summary>
    /// The plate's main sprite is left as it is; only the two topping layers are hidden, together
    /// with the plate itself.
    /// </summary>
    public void RefreshDish()
    {
        this.topping1.gameObject.SetActive(false);
        this.topping2.gameObject.SetActive(false);
        base.gameObject.SetActive(false);
    }

    private void Update()
    {
    }
}
