using UnityEngine;

/// <summary>A served seafood dish (idFood) flying to the customer's order slot (_target) in a quarter second, then removed.</summary>
public class MoveOrder5 : MonoBehaviour
{
    public Transform _target;
    public int idFood;

    void Start()
    {
        LeanTween.move(gameObject, _target.position, 0.25f).setUseEstimatedTime(true).setOnComplete(delegate ()
        {
            Destroy(gameObject);
        });
    }
}
