/*
 * Registers itself as static intance in Start; on enable, destroys its object if another is
 * registered.
 */
using UnityEngine;

public class ArrowMap : MonoBehaviour
{
    public static ArrowMap intance;

    void OnEnable()
    {
        if (intance != null && intance != this)
        {
            Destroy(this.gameObject);
        }

    }
    void Start()
    {
        intance = this;
    }

}
