using UnityEngine;

/// <summary>The camera of the reward effects: it widens while an effect plays and goes back after.</summary>
public class UICameraHandle : MonoBehaviour
{
    public static UICameraHandle Instance;
    public Camera cameraUI;
    public float sizeNormal = 5, sizeEffect = 6;

    private void Awake()
    {
        Instance = this;
    }

    public void OnSetSizeCamera(bool isEffect)
    {
        cameraUI.orthographicSize = isEffect ? sizeEffect : sizeNormal;
    }
}
