using UnityEngine;

namespace GameSupport
{
    /// <summary>The player's progress as the scenes read it.</summary>
    public static class GameData
    {
        /// <summary>The level the player has reached ("Levels").</summary>
        public static int OnGetLevel()
        {
            return PlayerPrefs.GetInt("Levels", 1);
        }
    }
}
