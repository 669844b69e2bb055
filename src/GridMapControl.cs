using UnityEngine;

/// <summary>
/// A restaurant's grid of level icons on the map. levelStart is the grid's first level, so a level's
/// icon is dragLevel[level - levelStart].
/// </summary>
public class GridMapControl : MonoBehaviour
{
    public static GridMapControl instance;
    public static int levelStart = 1;
    static readonly int[] firstLevels = { 1, 16, 41, 71, 101, 131, 161, 191, 221 };
    public DragSelectLevel[] dragLevel;
    public GameObject iconUnlockRes;
    public GameObject btnEnless;

    private void Awake()
    {
        instance = this;
        levelStart = firstLevels[Mathf.Clamp(GameSetting.idRestaurant, 1, 9) - 1];
    }
}
