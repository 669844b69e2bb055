using UnityEngine;

/// <summary>The burger kitchen's tutorials. A tutorial is still to do until its key is saved.</summary>
public class TutorialController : MonoBehaviour
{
    public static bool HasTutorial(string key)
    {
        return !PlayerPrefs.HasKey(key);
    }
}
