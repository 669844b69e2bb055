using UnityEngine;

/// <summary>
/// Flies a served deli dish to _target, then destroys itself.
/// </summary>
public class MoveOrder7 : MonoBehaviour
{
    public Transform _target;

    private void Start()
    {
        LeanTween.move(gameObject, _target.transform.position, 0.25f).setUseEstimatedTime(true).setOnComplete(() =>
        {
            Destroy(gameObject);
        });
    }
}
