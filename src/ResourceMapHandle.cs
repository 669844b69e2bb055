/*
 * Awake publishes this scene instance through Instance, so map code reads its goal sprites there.
 */
using UnityEngine;

/// <summary>The map's shared goal icons.</summary>
public class ResourceMapHandle : MonoBehaviour
{
    public static ResourceMapHandle Instance;
    public Sprite spriteCoin, spriteAngry, spriteFire, spriteTrash, spriteRushHour;

    private void Awake()
    {
        Instance = this;
    }
}
