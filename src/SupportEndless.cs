/// <summary>The endless mode's state and prices.</summary>
public static class SupportEndless
{
    public static State_Endless StateEndless;
    public static int PriceUnlock, PriceCoinUnlock, priceBuyX1, priceBuyX3, LevelEndless;
    public static bool isTutorial;
    /// <summary>The restaurant whose endless popup was opened last.</summary>
    public static int Id_Restaurant_Click;
    /// <summary>
    /// One last level per restaurant, by index 0 to 8: for index 2, GetLevelRestaurant reads
    /// "LevelUp70".
    /// </summary>
    static readonly int[] lastLevels = { 15, 40, 70, 100, 130, 160, 190, 220, 250 };
    /// <summary>
    /// Indexed by Id_Restaurant_Click, which must lie between 0 and 8, or the lookup throws.
    /// </summary>
    static readonly string[] restaurantNames = { "Burger", "Cake Shop", "Mexican", "Donut", "Deli", "Sushi", "Pizza", "Seafood", "Ice Cream" };

    /// <summary>True once the restaurant's last level is passed.</summary>
    public static bool GetLevelRestaurant(int indexRestaurant)
    {
        // GetInt gives 0 for a missing key, so a level that was never passed counts as not passed.
        return UnityEngine.PlayerPrefs.GetInt("LevelUp" + lastLevels[indexRestaurant]) > 0;
    }

    public static bool CheckUnlockEndless(int indexRestaurant)
    {
        // Only whether the key exists matters, not its value. It is read straight from
        // PlayerPrefs, while the setter writes through DataSyncUtils.
        return UnityEngine.PlayerPrefs.HasKey("KEY_UNLOCK_ENDLESS" + indexRestaurant);
    }

    public static void SetKeyUnlockEndless(int indexRestaurant)
    {
        DataSyncUtils.SetInt("KEY_UNLOCK_ENDLESS" + indexRestaurant, 1);
    }

    public static int GetTicketEndless()
    {
        return UnityEngine.PlayerPrefs.GetInt("TicketEndless");
    }

    public static int GetHightScoreEndless()
    {
        // Each restaurant has its own key, so each keeps a separate high score, which is 0 until
        // one is saved.
        return UnityEngine.PlayerPrefs.GetInt("HIGHT_SCORE_ENDLESS" + Id_Restaurant_Click);
    }

    public static string GetNameRestaurant()
    {
        return restaurantNames[Id_Restaurant_Click];
    }

    public static void AddTicketEndless(int number)
    {
        // Adds to the current count, so a negative number spends tickets.
        DataSyncUtils.SetInt("TicketEndless", UnityEngine.PlayerPrefs.GetInt("TicketEndless") + number);
    }
    /// <summary>Set while the endless run's VIP customer is in the restaurant.</summary>
    public static bool hasVipEndless;

    /// <summary>The restaurant of the endless run: the one whose endless popup was opened.</summary>
    public static int indexRestaurant
    {
        // This is the same storage as Id_Restaurant_Click, so setting it changes which high score
        // and which name are used.
        get { return Id_Restaurant_Click; }
        set { Id_Restaurant_Click = value; }
    }

    public static void SetHightScoreEndless(int score)
    {
        // The score is written as given with no comparison, so the caller decides whether it beats
        // the old one.
        DataSyncUtils.SetInt("HIGHT_SCORE_ENDLESS" + Id_Restaurant_Click, score);
    }

    /// <summary>The stages' rewards, indexed by stage - 1: the database's RewardEndless rows by Stage.</summary>
    public static int[] List_Reward_Coin { get { return RewardColumn(1); } }
    /// <summary>
    /// Every read builds a new array from the cached rows, so changing a returned array leaves the
    /// stored rewards unchanged.
    /// </summary>
    public static int[] List_Reward_Gem { get { return RewardColumn(2); } }
    public static int[] List_Reward_HappyHour { get { return RewardColumn(3); } }
    public static int[] List_Reward_Lollipop { get { return RewardColumn(4); } }
    public static int[] List_Reward_Groceries { get { return RewardColumn(5); } }
    public static int[] List_Reward_Ticket { get { return RewardColumn(6); } }
    public static int[] List_Reward_Percent_Coin { get { return RewardColumn(7); } }
    /// <summary>
    /// Filled on the first reward read and never reloaded afterwards.
    /// </summary>
    static System.Collections.Generic.List<int[]> rewardRows;

    static int[] RewardColumn(int column)
    {
        if (rewardRows == null)
        {
            LoadRewardEndless();
        }
        // With three stages, List_Reward_Gem returns the column-2 values of rows 0, 1 and 2, which
        // are stages 1 to 3 in order.
        int[] values = new int[rewardRows.Count];
        for (int i = 0; i < values.Length; i++)
        {
            values[i] = rewardRows[i][column];
        }
        return values;
    }

    static void LoadRewardEndless()
    {
        string path = UnityEngine.Application.persistentDataPath + "/" + GameConstan.dataName;
        // A saved database path replaces the default only if a file still exists there.
        if (UnityEngine.PlayerPrefs.HasKey("PATH_DATABASE1_1_7") && System.IO.File.Exists(UnityEngine.PlayerPrefs.GetString("PATH_DATABASE1_1_7")))
        {
            path = UnityEngine.PlayerPrefs.GetString("PATH_DATABASE1_1_7");
        }
        rewardRows = new System.Collections.Generic.List<int[]>();
        Mono.Data.Sqlite.SqliteConnection conn = new Mono.Data.Sqlite.SqliteConnection("URI=file:" + path);
        conn.Open();
        Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand("select * from RewardEndless order by Stage", conn);
        Mono.Data.Sqlite.SqliteDataReader reader = cmd.ExecuteReader();
        while (reader.Read())
        {
            // Slot 0 is left at 0 so that reader column i lands in row[i], matching the indexes
            // RewardColumn uses. The table needs at least eight columns, with columns 1 to 7 read
            // as integers.
            int[] row = new int[8];
            for (int i = 1; i < 8; i++)
            {
                row[i] = reader.GetInt32(i);
            }
            rewardRows.Add(row);
        }
        reader.Close();
        conn.Close();
    }
}
