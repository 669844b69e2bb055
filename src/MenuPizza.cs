/*
 * Shows the pizza menu entries that the current level allows, and opens the menu panel with the
 * game frozen while the object is held down.
 */
using UnityEngine;

public class MenuPizza : MonoBehaviour {
    [SerializeField]
    private GameObject panelMenu;
    [SerializeField]
    private GameObject[] ListPizza;

    private void Start() {
        // The cutoffs 1, 3, 5 and 8 equal the number of PizzaCook.SetIdFood ids that use only the
        // toppings FoodManager6 loads at that level; for example, level 2 allows ids 1 to 3. This
        // lines up only if ListPizza is ordered by id.
        switch (GameSetting.FoodID1) {
            case 1:
                for (int i = 0; i < ListPizza.Length; i++) {
                    if (i < 1) {
                        ListPizza[i].SetActive(true);
                    } else {
                        ListPizza[i].SetActive(false);
                    }
                }
                break;
            case 2:
                for (int i = 0; i < ListPizza.Length; i++) {
                    if (i < 3) {
                        ListPizza[i].SetActive(true);
                    } else {
                        ListPizza[i].SetActive(false);
                    }
                }
                break;
            case 3:
                for (int i = 0; i < ListPizza.Length; i++)
                {
                    if (i < 5)
                    {
                        ListPizza[i].SetActive(true);
                    }
                    else
                    {
                        ListPizza[i].SetActive(false);
                    }
                }
                break;
            case 4:
                for (int i = 0; i < ListPizza.Length; i++)
                {
                    if (i < 8)
                    {
                        ListPizza[i].SetActive(true);
                    }
                    else
                    {
                        ListPizza[i].SetActive(false);
                    }
                }
                break;
            case 5:
                for (int i = 0; i < ListPizza.Length; i++)
                {
                    ListPizza[i].SetActive(true);
                }
                break;
            // Any other level leaves every entry as it was set in the scene.
            default:
                break;
        }
    }

    void OnMouseDown() {
        // Ignored during the tutorial, pause or game over; otherwise Time.timeScale 0 halts
        // scaled-time updates while the menu is open.
        if (TutorialRes6.isTutorial) return;
        if (GameSetting._gameState == GameSetting.GameState.isPause || GameSetting._gameState == GameSetting.GameState.isGameover) return;
        panelMenu.SetActive(true);
        Time.timeScale = 0;
    }

    void OnMouseUp() {
        // Release closes the menu and restores normal time; unlike the press, it does not check
        // the tutorial flag.
        if (GameSetting._gameState == GameSetting.GameState.isPause || GameSetting._gameState == GameSetting.GameState.isGameover) return;
        panelMenu.SetActive(false);
        Time.timeScale = 1;
    }
}
