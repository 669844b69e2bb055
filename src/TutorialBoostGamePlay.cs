using UnityEngine;

/// <summary>
/// The boost tutorials inside a level (the cake on level 8, happy hour on level 15): the running
/// state and step that the customers follow, and whether a tutorial is still due.
/// </summary>
public class TutorialBoostGamePlay : MonoBehaviour
{
    public static bool isTutorial;
    public static int CurrentStep;

    /// <summary>True while the tutorial's key has not been written (it is still due).</summary>
    public static bool HasTutorial(string key)
    {
        return !PlayerPrefs.HasKey(key);
    }
}
