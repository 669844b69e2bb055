using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A sandwich on a deli dish: the layers shown on the bread, and the recipe id they make.
/// </summary>
public class ImageSW : MonoBehaviour
{
    public Image meat1, meat2, salad, tomato, cheese;

    /// <summary>
    /// Recipe ids as DragOrderFood7 prices them: 1 meat, 2 meat + salad, 3 meat + cheese,
    /// 4 meat + cheese + salad, 5 meat + cheese + tomato, 6 meat + tomato + salad, 7 all three.
    /// Meat with tomato alone is no recipe (99), bread without meat is none (0).
    /// </summary>
    public int SetIdSubway()
    {
        if (!meat1.gameObject.activeSelf)
        {
            return 0;
        }
        bool s = salad.gameObject.activeSelf;
        bool c = cheese.gameObject.activeSelf;
        bool t = tomato.gameObject.activeSelf;
        if (s && c && t) return 7;
        if (s && t) return 6;
        if (c && t) return 5;
        if (c && s) return 4;
        if (c) return 3;
        if (s) return 2;
        if (t) return 99;
        return 1;
    }

    public void ResetImageSubway()
    {
        meat1.gameObject.SetActive(false);
        meat2.gameObject.SetActive(false);
        salad.gameObject.SetActive(false);
        tomato.gameObject.SetActive(false);
        cheese.gameObject.SetActive(false);
    }
}
