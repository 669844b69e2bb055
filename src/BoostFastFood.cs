/*
 * Spends one stored serve-fast charge to complete every customer's order at once, then refreshes
 * the top-bar progress that matches the level goal. Start loads the count, 5 when unset, and shows
 * it. ServeFast does nothing at zero charges.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoostFastFood : MonoBehaviour {

    public const string KeyServeFast = "BoostFastFood";
    public Text textNumber;
    public static int numberFastFood;

	void Start () {
        numberFastFood = PlayerPrefsX.GetInt(KeyServeFast, 5);
        textNumber.text = numberFastFood.ToString();
	}

    public void ServeFast()
    {
        if (numberFastFood > 0)
        {
            numberFastFood--;
            textNumber.text = numberFastFood.ToString();
            // The count is read through PlayerPrefsX but written through DataSyncUtils.
            DataSyncUtils.SetInt(KeyServeFast, numberFastFood);
            // Only active PlayerControllers under Background are found, since includeInactive is
            // not passed.
            PlayerController[] players = GameManage.instance.Background.transform.GetComponentsInChildren<PlayerController>();
            for (int i = 0; i < players.Length; i++)
            {
                players[i].CompleteOder();
            }

            // isFinish picks the coin, gem or heart bar. Unlisted values such as 0 refresh
            // nothing.
            switch (GameSetting.isFinish)
            {
                case 1:
                case 2:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 11:
                    TopBar.instance.updateProgressCoin();
                    break;
                case 4:
                case 12:
                case 14:
                case 16:
                case 17:
                case 18:
                    TopBar.instance.updateProgressGem();
                    break;
                case 3:
                case 10:
                case 13:
                case 15:
                case 19:
                case 20:
                    TopBar.instance.updateProgressHeart();
                    break;
            }
        }

        
    }
    
}
