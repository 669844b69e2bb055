using UnityEngine;

/// <summary>
/// The idle pulse of an upgrade tile's button; a tile switches it off (enabled = false) while it is
/// locked.
/// </summary>
public class AnimationButton : MonoBehaviour
{
}
