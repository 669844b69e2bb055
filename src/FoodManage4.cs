using UnityEngine;
using UnityEngine.U2D;

/// <summary>The sushi kitchen's art: flying dishes, order bubbles and the sprite atlases of the upgrade levels.</summary>
public class FoodManage4 : MonoBehaviour
{
    public static FoodManage4 instance;
    /// <summary>Flying dishes: 0 soup, 1 onion soup, 2 tea, 3 sushi.</summary>
    public GameObject[] List_Food;
    /// <summary>Order bubbles, one a menu entry (Food_ID - 1).</summary>
    public GameObject[] List_Food_Order;
    /// <summary>One atlas an upgrade level, the first for level 1.</summary>
    public SpriteAtlas[] spriteAtlas;

    void Awake()
    {
        instance = this;
    }

    /// <summary>The sprite of that name in the atlas of upgrade level `level` (levels past the last atlas use the last).</summary>
    public Sprite GetSPriteAtlas(string name, int level)
    {
        int index = Mathf.Clamp(level - 1, 0, spriteAtlas.Length - 1);
        return spriteAtlas[index].GetSprite(name);
    }
}
