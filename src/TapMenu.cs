/*
 * Pauses the game and shows a food menu while the menu object is held under the mouse, dimming
 * entries above the levels set in GameSetting. A press opens the panel and sets timeScale to 0,
 * and a release closes it and restores 1. Both are skipped under the same tutorial and game-state
 * checks. Update separately times five seconds before raising isShowingHandAnimation.
 */
using UnityEngine;

public class TapMenu : MonoBehaviour {

	[SerializeField]
	private GameObject panelMenu;
	[SerializeField]
	private GameObject[] menuSushi;
	[SerializeField]
	private GameObject[] menuLock;
    public bool isShowingHandAnimation;
    public bool isCountTime;
    public float timecount;
   
    protected GameManage _manage;
    /// <summary>
    /// Finds the GameManage on the object tagged GameController on first use and caches it; if no
    /// such object exists, the GetComponent call throws.
    /// </summary>
    protected GameManage Manage {
        get {
            if (_manage == null) {
                _manage = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManage>();
            }
            return _manage;
        }
    }
    public static TapMenu intance;
    void Start () {
		intance = this;


	}

	void OnMouseDown()
	{
        // During the tutorial, taps are ignored until step 11.
        if (TutorialRes4.isTutorial && TutorialRes4.CurrentStep < 11)
        {
            return;
        }
        if (GameSetting._gameState == GameSetting.GameState.isPause || GameSetting._gameState == GameSetting.GameState.isGameover) {
			return;
		}
        panelMenu.SetActive(true);
        // With timeScale at 0, Time.deltaTime is also 0, so the Update timer stops while the menu
        // is held.
        Time.timeScale = 0f;
        if (TutorialRes4.instance)
        {
            TutorialRes4.instance.gameObject.SetActive(false);
            // Opening the menu ends the tutorial named here and hides its overlay.
            TutorialRes4.instance.FinishTutorial("TutorialDay2Res4");
        }
        // menuSushi needs at least ten entries. FoodID1 1 keeps only entry 0, 2 keeps 0–1, 3 keeps
        // 0–2, 4 keeps 0–4 and 5 keeps all. Dimming sets alpha to 0.39 and hides the entry's
        // children, and nothing here restores them.
        switch (GameSetting.FoodID1)
		{
			case 1:
				for (int i = 1; i < 9; i++) {
					menuSushi [i].GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, 0.39f);
					foreach (Transform child in menuSushi [i].transform) {
						child.gameObject.SetActive (false);
					}
				}

				break;
			case 2:
				for (int i = 2; i < 9; i++) {
					menuSushi [i].GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, 0.39f);
					foreach (Transform child in menuSushi [i].transform) {
						child.gameObject.SetActive (false);
					}
				}
				break;
			case 3:
				for (int i = 3; i < 9; i++) {
					menuSushi [i].GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, 0.39f);
					foreach (Transform child in menuSushi [i].transform) {
						child.gameObject.SetActive (false);
					}
				}
				break;
			case 4:
				for (int i = 5; i < 9; i++) {
					menuSushi [i].GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, 0.39f);
					foreach (Transform child in menuSushi [i].transform) {
						child.gameObject.SetActive (false);
					}
				}
				break;
			case 5:
				break;
		}
		// When FoodID2 is below 2, entries 8 and 9 are dimmed as well; entry 8 may already have
		// been dimmed by the loop above.
		if (GameSetting.FoodID2 < 2)
		{
			for(int i=8;i<10;i++)
			{
				menuSushi[i].GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0.39f);
				foreach (Transform child in menuSushi[i].transform) {
					child.gameObject.SetActive (false);
				}
			}
		}
	}
	void OnMouseUp()
	{
        if (TutorialRes4.isTutorial && TutorialRes4.CurrentStep < 11)
        {
            return;
        }
        if (GameSetting._gameState == GameSetting.GameState.isPause || GameSetting._gameState == GameSetting.GameState.isGameover) {
			return;
		}
        panelMenu.SetActive(false);
        Time.timeScale = 1f;

    }

   
    /// <summary>
    /// timecount grows only while the flag is false and stops on the frame it reaches 5 seconds.
    /// This method never clears the flag or the count.
    /// </summary>
    void Update () {
        if (!isShowingHandAnimation)
            timecount += Time.deltaTime;
        if (timecount >= 5f && isShowingHandAnimation == false)
        {
                isShowingHandAnimation = true;
        }
    }
}
