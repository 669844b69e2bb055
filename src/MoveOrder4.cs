using UnityEngine;

/// <summary>A served dish flying to the customer's order slot (_target) in a quarter second, then removed.</summary>
public class MoveOrder4 : MonoBehaviour
{
    public Transform _target;

    void Start()
    {
        LeanTween.move(gameObject, _target.position, 0.25f).setUseEstimatedTime(true).setOnComplete(delegate ()
        {
            Destroy(gameObject);
        });
    }
}
