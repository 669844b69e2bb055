using UnityEngine;

/// <summary>Whether the game is paused by the in-level pause (the endless quit dialog resumes it).</summary>
public class PauseGameControll : MonoBehaviour
{
    public static bool inPauseGame;
}
