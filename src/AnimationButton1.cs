using UnityEngine;

/// <summary>The idle pulse of an in-level boost button; the button switches it off (enabled = false) while it cannot be used.</summary>
public class AnimationButton1 : MonoBehaviour
{
}
