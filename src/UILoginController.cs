using System;
using UnityEngine;

/// <summary>The sign-in popup: its canvas order and what runs when it is done.</summary>
public class UILoginController : MonoBehaviour
{
    [SerializeField]
    private Canvas canvas;
    private Action callBack;

    public void Init(int orderInLayer, Action callBack)
    {
        canvas.sortingOrder = orderInLayer;
        this.callBack = callBack;
    }
}
