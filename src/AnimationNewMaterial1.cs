using UnityEngine;

/// <summary>
/// This component has no behaviour, and its Start method is empty.
/// </summary>
public class AnimationNewMaterial1 : MonoBehaviour
{
  // Start is called before the first frame update
  private void Start()
  {
  }
}
