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

        /// <summary>Set when the level's coins go to the pantry with the pantry effect.</summary>
        public static bool changeCoinPantry;

        /// <summary>The coins saved in the pantry ("totalCoinPantry").</summary>
        public static int totalCoinPantry
        {
            get { return PlayerPrefs.GetInt("totalCoinPantry"); }
            set { DataSyncUtils.SetInt("totalCoinPantry", value); }
        }

        /// <summary>The level the player has reached ("Levels").</summary>
        public static int OnGetLevel()
        {
            return PlayerPrefs.GetInt("Levels", 1);
        }
        /// <summary>The levels won towards the daily happiness tasks ("countTotalWinLevel").</summary>
        public static int countTotalWinLevel
        {
            get { return PlayerPrefs.GetInt("countTotalWinLevel"); }
            set { DataSyncUtils.SetInt("countTotalWinLevel", value); }
        }
    }
}
