using UnityEngine;

namespace GameSupport
{
    /// <summary>The player's progress as the scenes read it.</summary>
    public static class GameData
    {
        public static GameState gameState;

        /// <summary>Forgets a downloaded database whose file is gone, so the bundled one is read.</summary>
        public static void CallDBExactly()
        {
            if (PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && !System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
            {
                PlayerPrefs.DeleteKey("PATH_DATABASE1_1_7");
            }
        }

        /// <summary>The level the player has reached ("Levels").</summary>
        public static int OnGetLevel()
        {
            return PlayerPrefs.GetInt("Levels", 1);
        }
    }
}
