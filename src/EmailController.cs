using UnityEngine;

/// <summary>The reward e-mail popup that UIManager creates.</summary>
public class EmailController : MonoBehaviour
{
}
