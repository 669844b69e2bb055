using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The combo popup over a served customer (a streak of 3, 4 or 5 serves). It shows the streak and,
/// after a short while, pays the streak's reward (rewardCombo3/4/5 from the database) unless a longer
/// streak reset numberCoins to 0 meanwhile, then removes itself.
/// </summary>
public class ComboController : MonoBehaviour
{
    public int numberCombo;
    public int numberCoins;
    public Text textCombo;

    void Start()
    {
        if (numberCombo == 3)
        {
            numberCoins = GameSetting.rewardCombo3;
        }
        else if (numberCombo == 4)
        {
            numberCoins = GameSetting.rewardCombo4;
        }
        else if (numberCombo == 5)
        {
            numberCoins = GameSetting.rewardCombo5;
        }
        if (textCombo != null)
        {
            textCombo.text = "x" + numberCombo;
        }
        Invoke("PayCombo", 1f);
    }

    void PayCombo()
    {
        if (numberCoins > 0)
        {
            GameSetting.Current_Coins += numberCoins;
            if (TopBar.instance != null)
            {
                TopBar.instance.updateProgressCoin();
            }
        }
        Destroy(gameObject);
    }
}
