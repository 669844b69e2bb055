using UnityEngine;

/// <summary>The level's manager: it holds the level's panels and the counter coins.</summary>
public class GameManage : MonoBehaviour
{
    public static GameManage instance;
    public GameObject[] coins;
    public GameObject _gameLose, _gameWin;
    public bool _checkGameOver;

    void Awake()
    {
        instance = this;
    }

    /// <summary>Stops the customers still due to come in.</summary>
    public void CancelInvokeCharacter()
    {
        CancelInvoke();
    }

    /// <summary>Leaves the level for the map.</summary>
    public void backToMap()
    {
        Time.timeScale = 1;
        GameSupport.GameSupportUI.OnLoadNextScene(2);
    }
}
