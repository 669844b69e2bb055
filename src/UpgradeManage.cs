/*
 * Runs the upgrade screen. Half a second after start-up it takes the product-upgrade array for the
 * current level bracket, marks the eligible item with the lowest positive indexRecoment as
 * recommended, does the same for the DragUpgradeControl items, and then calls
 * PlayerGameData.UpDataToCloud. The buttons send the player to the map scene or to the decorate
 * scene for the current bracket, both through loadingDay. The level brackets are written out
 * twice, in LoadSceneDecorate and in updateRecomentShow, so a bound changed in one has to be
 * changed in the other. Other scripts can reach the static intance and the static isEffectUpgrade
 * flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameSupport;
using UnityEngine.SceneManagement;

public class UpgradeManage : MonoBehaviour
{
    /// <summary>
    /// Holds the background music. Start sets its volume from SettingSoundMusic.volumMusic, and the
    /// pause and play methods below control it.
    /// </summary>
    public AudioSource audio;

    public GameObject canvas;

    public List<int> listIndexRecoment = new List<int>();

    /// <summary>
    /// Awake sets this with no duplicate check, so the instance that woke most recently wins.
    /// </summary>
    public static UpgradeManage intance = null;

    /// <summary>
    /// There is one array per restaurant tier, and updateRecomentShow picks one by Num_Levels. The
    /// suffixes do not follow tier order: below 16 uses productUpgrade, then come 8, 1, 2, 7, 4, 6
    /// and 5 for the next brackets, and 221 to 250 uses 9.
    /// </summary>
    public DragProductUpgrade[] productUpgrade;

    public DragProductUpgrade1[] productUpgrade1;

    public DragProductUpgrade2[] productUpgrade2;

    public DragProductUpgrade4[] productUpgrade4;

    public DragProductUpgrade5[] productUpgrade5;

    public DragProductUpgrade6[] productUpgrade6;

    public DragProductUpgrade7[] productUpgrade7;

    public DragProductUpgrade8[] productUpgrade8;

    public DragProductUpgrade9[] productUpgrade9;

    /// <summary>
    /// These items are handled after the tier's product array, and only when
    /// DragUpgradeControl.instance exists.
    /// </summary>
    public DragUpgradeControl[] upgradeControl;

    public GameObject PopupInfo;

    public GameObject btnDecorate;

    /// <summary>
    /// Being static, it keeps its value across scene loads, and Start resets it to false each time
    /// this scene opens.
    /// </summary>
    public static bool isEffectUpgrade;

    private void Awake()
    {
        intance = this;
    }

    private void Start()
    {
        UpgradeManage.isEffectUpgrade = false;
        DataManager.OnUnlockBackKey();
        GameData.gameState = GameState.START;
        // Multi-touch is turned off here, and nothing in this script turns it back on.
        Input.multiTouchEnabled = false;
        this.audio.volume = SettingSoundMusic.volumMusic;
        // The half-second delay means that by the time updateRecomentShow runs, every object
        // active at scene load has finished its Start. Any state those Start methods set on the
        // upgrade items is therefore in place before unlock and iconBest are read.
        base.Invoke("updateRecomentShow", 0.5f);
        GameSetting.inGamePlay = false;
        // This reads the saved "Levels" key rather than GameSetting.Num_Levels, so the decorate
        // button appears from saved level 7 on.
        if (PlayerPrefs.GetInt("Levels") >= 7)
        {
            this.btnDecorate.SetActive(true);
        }
        else
        {
            this.btnDecorate.SetActive(false);
        }
    }

    /// <summary>
    /// Goes to scene 2 with CheckShowLv set to true, while BackMapNormal sets it to false; apart
    /// from that the two methods do the same thing.
    /// </summary>
    public void BackMap()
    {
        GameSetting.CheckShowLv = true;
        SoundManager.instance.SoundButtonClick();
        this.loadingDay(base.transform.root, 0, 2);
        // When this screen was not entered from the map scene, Num_Levels is reset to the saved
        // "Levels" value.
        if (!LoadData.fromMapScene)
        {
            GameSetting.Num_Levels = PlayerPrefs.GetInt("Levels");
        }
    }

    public void BackMapNormal()
    {
        GameSetting.CheckShowLv = false;
        SoundManager.instance.SoundButtonClick();
        this.loadingDay(base.transform.root, 0, 2);
        if (!LoadData.fromMapScene)
        {
            GameSetting.Num_Levels = PlayerPrefs.GetInt("Levels");
        }
    }

    /// <summary>
    /// Loads the decorate scene for the level's bracket: scene 3 below 16, then 5, 7, 9, 11, 13, 15
    /// and 17 for each later bracket, and 19 from 221 up. For example, Num_Levels 45 is not below
    /// 41 but is below 71, so scene 7 loads.
    /// </summary>
    public void LoadSceneDecorate()
    {
        // This script sets the flag but never clears it.
        GameSetting.isDecorate = true;
        SoundManager.instance.SoundButtonClick();
        if (GameSetting.Num_Levels < 16)
        {
            this.loadingDay(base.transform.root, 0, 3);
        }
        else if (GameSetting.Num_Levels < 41)
        {
            this.loadingDay(base.transform.root, 0, 5);
        }
        else if (GameSetting.Num_Levels < 71)
        {
            this.loadingDay(base.transform.root, 0, 7);
        }
        else if (GameSetting.Num_Levels < 101)
        {
            // Only the 71 to 100 bracket sets both pan counts to 2 before loading; the other
            // brackets leave them unchanged.
            GameSetting.Round_Pan_Num = 2;
            GameSetting.Square_Pan_Num = 2;
            this.loadingDay(base.transform.root, 0, 9);
        }
        else if (GameSetting.Num_Levels < 131)
        {
            this.loadingDay(base.transform.root, 0, 11);
        }
        else if (GameSetting.Num_Levels < 161)
        {
            this.loadingDay(base.transform.root, 0, 13);
        }
        else if (GameSetting.Num_Levels < 191)
        {
            this.loadingDay(base.transform.root, 0, 15);
        }
        else if (GameSetting.Num_Levels < 221)
        {
            this.loadingDay(base.transform.root, 0, 17);
        }
        else
        {
            this.loadingDay(base.transform.root, 0, 19);
        }
    }

    private IEnumerator LoadNewScene(int time, int idScene)
    {
        GameObject loading = Instantiate(Resources.Load("Prefab/loading")) as GameObject;
        loading.transform.parent = GameObject.Find("Canvas").transform;
        loading.transform.localPosition = Vector3.zero;
        loading.transform.localScale = Vector3.one;
        yield return new WaitForSeconds((float)time);
        AsyncOperation async = SceneManager.LoadSceneAsync(idScene);
        loading.GetComponentInChildren<LoadingAnimation>().async = async;
        while (!async.isDone)
        {
            yield return null;
        }
        yield break;
    }

    /// <summary>
    /// Scene loading is handed to GameSupportUI.OnLoadNextScene, with nextScene as the build index.
    /// </summary>
    public void loadingDay(Transform transform, int timeAnimation, int nextScene)
    {
        GameSupportUI.OnLoadNextScene(nextScene);
    }

    /// <summary>
    /// Marks at most one recommended product item per call. Each branch makes two passes over its
    /// array: the first finds the first eligible item (indexRecoment above 0, unlocked, best icon
    /// hidden), and the second switches to any eligible item whose indexRecoment is strictly lower.
    /// For indexRecoment values 0, 3, 2, 2, all eligible, pass one picks index 1, pass two moves to
    /// index 2, and index 3 does not replace it because the values are equal.
    /// </summary>
    public void updateRecomentShow()
    {
        // Stays 0 when no item qualifies, so the closing check in each branch decides whether
        // anything gets highlighted.
        int num = 0;
        if (GameSetting.Num_Levels < 16)
        {
            for (int i = 0; i < this.productUpgrade.Length; i++)
            {
                if (this.productUpgrade[i].indexRecoment > 0 && this.productUpgrade[i].isUnlock && !this.productUpgrade[i].iconBest.active)
                {
                    num = i;
                    break;
                }
            }
            for (int j = 0; j < this.productUpgrade.Length; j++)
            {
                // Each item is compared with the current pick, which changes as the loop runs, so
                // the result is the minimum over all eligible items and not just over those after
                // the first one found.
                if (this.productUpgrade[j].indexRecoment < this.productUpgrade[num].indexRecoment && this.productUpgrade[j].indexRecoment > 0 && this.productUpgrade[j].isUnlock && !this.productUpgrade[j].iconBest.active)
                {
                    num = j;
                }
            }
            // The pick is checked again before highlighting because num may still hold its default
            // of 0.
            if (this.productUpgrade[num].indexRecoment > 0 && !this.productUpgrade[num].iconBest.active)
            {
                // Shows the recommendation marker and swaps the sprite of the tile's price button
                // (these tiles are generic tiles) for UIUpgrade's recommended sprite. The item then
                // updates its own state through SetStatusRecoment.
                this.productUpgrade[num].recoment.SetActive(true);
                this.productUpgrade[num].btnPrice.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
                this.productUpgrade[num].SetStatusRecoment();
            }
        }
        else if (GameSetting.Num_Levels < 41)
        {
            for (int k = 0; k < this.productUpgrade8.Length; k++)
            {
                if (this.productUpgrade8[k].indexRecoment > 0 && this.productUpgrade8[k].unlock && !this.productUpgrade8[k].iconBest.active)
                {
                    num = k;
                    break;
                }
            }
            for (int l = 0; l < this.productUpgrade8.Length; l++)
            {
                if (this.productUpgrade8[l].indexRecoment < this.productUpgrade8[num].indexRecoment && this.productUpgrade8[l].indexRecoment > 0 && this.productUpgrade8[l].unlock && !this.productUpgrade8[l].iconBest.active)
                {
                    num = l;
                }
            }
            if (this.productUpgrade8[num].indexRecoment > 0 && !this.productUpgrade8[num].iconBest.active)
            {
                this.productUpgrade8[num].recoment.SetActive(true);
                this.productUpgrade8[num].txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
                this.productUpgrade8[num].txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
                this.productUpgrade8[num].SetStatusRecoment();
            }
        }
        else if (GameSetting.Num_Levels < 71)
        {
            for (int m = 0; m < this.productUpgrade1.Length; m++)
            {
                if (this.productUpgrade1[m].indexRecoment > 0 && this.productUpgrade1[m].unlock && !this.productUpgrade1[m].iconBest.active)
                {
                    num = m;
                    break;
                }
            }
            for (int n = 0; n < this.productUpgrade1.Length; n++)
            {
                if (this.productUpgrade1[n].indexRecoment < this.productUpgrade1[num].indexRecoment && this.productUpgrade1[n].indexRecoment > 0 && this.productUpgrade1[n].unlock && !this.productUpgrade1[n].iconBest.active)
                {
                    num = n;
                }
            }
            if (this.productUpgrade1[num].indexRecoment > 0 && !this.productUpgrade1[num].iconBest.active)
            {
                this.productUpgrade1[num].recoment.SetActive(true);
                this.productUpgrade1[num].txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
                this.productUpgrade1[num].txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
                this.productUpgrade1[num].SetStatusRecoment();
            }
        }
        else if (GameSetting.Num_Levels < 101)
        {
            for (int num2 = 0; num2 < this.productUpgrade2.Length; num2++)
            {
                if (this.productUpgrade2[num2].indexRecoment > 0 && this.productUpgrade2[num2].unlock && !this.productUpgrade2[num2].iconBest.active)
                {
                    num = num2;
                    break;
                }
            }
            for (int num3 = 0; num3 < this.productUpgrade2.Length; num3++)
            {
                if (this.productUpgrade2[num3].indexRecoment < this.productUpgrade2[num].indexRecoment && this.productUpgrade2[num3].indexRecoment > 0 && this.productUpgrade2[num3].unlock && !this.productUpgrade2[num3].iconBest.active)
                {
                    num = num3;
                }
            }
            if (this.productUpgrade2[num].indexRecoment > 0 && !this.productUpgrade2[num].iconBest.active)
            {
                this.productUpgrade2[num].recoment.SetActive(true);
                this.productUpgrade2[num].txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
                this.productUpgrade2[num].txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
                this.productUpgrade2[num].SetStatusRecoment();
            }
        }
        else if (GameSetting.Num_Levels < 131)
        {
            for (int num4 = 0; num4 < this.productUpgrade7.Length; num4++)
            {
                if (this.productUpgrade7[num4].indexRecoment > 0 && this.productUpgrade7[num4].unlock && !this.productUpgrade7[num4].iconBest.active)
                {
                    num = num4;
                    break;
                }
            }
            for (int num5 = 0; num5 < this.productUpgrade7.Length; num5++)
            {
                if (this.productUpgrade7[num5].indexRecoment < this.productUpgrade7[num].indexRecoment && this.productUpgrade7[num5].indexRecoment > 0 && this.productUpgrade7[num5].unlock && !this.productUpgrade7[num5].iconBest.active)
                {
                    num = num5;
                }
            }
            if (this.productUpgrade7[num].indexRecoment > 0 && !this.productUpgrade7[num].iconBest.active)
            {
                this.productUpgrade7[num].recoment.SetActive(true);
                this.productUpgrade7[num].txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
                this.productUpgrade7[num].txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
                this.productUpgrade7[num].SetStatusRecoment();
            }
        }
        else if (GameSetting.Num_Levels < 161)
        {
            for (int num6 = 0; num6 < this.productUpgrade4.Length; num6++)
            {
                if (this.productUpgrade4[num6].indexRecoment > 0 && this.productUpgrade4[num6].unlock && !this.productUpgrade4[num6].iconBest.active)
                {
                    num = num6;
                    break;
                }
            }
            for (int num7 = 0; num7 < this.productUpgrade4.Length; num7++)
            {
                if (this.productUpgrade4[num7].indexRecoment < this.productUpgrade4[num].indexRecoment && this.productUpgrade4[num7].indexRecoment > 0 && this.productUpgrade4[num7].unlock && !this.productUpgrade4[num7].iconBest.active)
                {
                    num = num7;
                }
            }
            if (this.productUpgrade4[num].indexRecoment > 0 && !this.productUpgrade4[num].iconBest.active)
            {
                this.productUpgrade4[num].recoment.SetActive(true);
                this.productUpgrade4[num].txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
                this.productUpgrade4[num].txtPriceCoin.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
                this.productUpgrade4[num].SetStatusRecoment();
            }
        }
        else if (GameSetting.Num_Levels < 191)
        {
            for (int num8 = 0; num8 < this.productUpgrade6.Length; num8++)
            {
                if (this.productUpgrade6[num8].indexRecoment > 0 && this.productUpgrade6[num8].isUnlock && !this.productUpgrade6[num8].iconBest.active)
                {
                    num = num8;
                    break;
                }
            }
            for (int num9 = 0; num9 < this.productUpgrade6.Length; num9++)
            {
                if (this.productUpgrade6[num9].indexRecoment < this.productUpgrade6[num].indexRecoment && this.productUpgrade6[num9].indexRecoment > 0 && this.productUpgrade6[num9].isUnlock && !this.productUpgrade6[num9].iconBest.gameObject.active)
                {
                    num = num9;
                }
            }
            if (this.productUpgrade6[num].indexRecoment > 0 && !this.productUpgrade6[num].iconBest.active)
            {
                this.productUpgrade6[num].recoment.SetActive(true);
                this.productUpgrade6[num].btnPrice.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
                this.productUpgrade6[num].SetStatusRecoment();
            }
        }
        else if (GameSetting.Num_Levels < 221)
        {
            for (int num10 = 0; num10 < this.productUpgrade5.Length; num10++)
            {
                if (this.productUpgrade5[num10].indexRecoment > 0 && this.productUpgrade5[num10].isUnlock && !this.productUpgrade5[num10].iconBest.active)
                {
                    num = num10;
                    break;
                }
            }
            for (int num11 = 0; num11 < this.productUpgrade5.Length; num11++)
            {
                if (this.productUpgrade5[num11].indexRecoment < this.productUpgrade5[num].indexRecoment && this.productUpgrade5[num11].indexRecoment > 0 && this.productUpgrade5[num11].isUnlock && !this.productUpgrade5[num11].iconBest.active)
                {
                    num = num11;
                }
            }
            if (this.productUpgrade5[num].indexRecoment > 0 && !this.productUpgrade5[num].iconBest.active)
            {
                this.productUpgrade5[num].recoment.SetActive(true);
                this.productUpgrade5[num].btnPrice.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
                this.productUpgrade5[num].SetStatusRecoment();
            }
        }
        else if (GameSetting.Num_Levels >= 221 && GameSetting.Num_Levels < 251)
        {
            for (int num12 = 0; num12 < this.productUpgrade9.Length; num12++)
            {
                if (this.productUpgrade9[num12].indexRecoment > 0 && this.productUpgrade9[num12].unlock && !this.productUpgrade9[num12].iconBest.active)
                {
                    num = num12;
                    break;
                }
            }
            for (int num13 = 0; num13 < this.productUpgrade9.Length; num13++)
            {
                if (this.productUpgrade9[num13].indexRecoment < this.productUpgrade9[num].indexRecoment && this.productUpgrade9[num13].indexRecoment > 0 && this.productUpgrade9[num13].unlock && !this.productUpgrade9[num13].iconBest.active)
                {
                    num = num13;
                }
            }
            if (this.productUpgrade9[num].indexRecoment > 0 && !this.productUpgrade9[num].iconBest.active)
            {
                this.productUpgrade9[num].recoment.SetActive(true);
                this.productUpgrade9[num].txtPrice.transform.parent.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
                this.productUpgrade9[num].SetStatusRecoment();
            }
        }
        // Unity's bool conversion makes this false both when no instance exists and when the
        // instance has been destroyed.
        if (DragUpgradeControl.instance)
        {
            // The same two passes as for the product items: the first eligible item (indexRecoment
            // above 0, unlocked, best icon hidden), then any eligible item whose indexRecoment is
            // strictly lower. With indexRecoment values 4, 1, 2, all eligible, the pick is index 1.
            int num15 = 0;
            for (int num14 = 0; num14 < this.upgradeControl.Length; num14++)
            {
                if (this.upgradeControl[num14].indexRecoment > 0 && this.upgradeControl[num14].isUnlock && !this.upgradeControl[num14].iconBest.active)
                {
                    num15 = num14;
                    break;
                }
            }
            for (int num14 = 0; num14 < this.upgradeControl.Length; num14++)
            {
                if (this.upgradeControl[num14].indexRecoment > 0 && this.upgradeControl[num14].isUnlock && !this.upgradeControl[num14].iconBest.active && this.upgradeControl[num15].indexRecoment > this.upgradeControl[num14].indexRecoment)
                {
                    num15 = num14;
                }
            }
            // These items are highlighted through btnPrice's own Image, not through the parents of
            // the price texts used for product items.
            if (this.upgradeControl[num15].indexRecoment > 0 && !this.upgradeControl[num15].iconBest.active)
            {
                this.upgradeControl[num15].recoment.SetActive(true);
                this.upgradeControl[num15].btnPrice.GetComponent<Image>().sprite = UIUpgrade.instance.sprRecoment;
                this.upgradeControl[num15].SetStatusRecoment();
            }
        }
        // Runs at the end of every call, whether or not anything was highlighted.
        PlayerGameData.UpDataToCloud();
    }

    /// <summary>
    /// Pause and UnPause keep the playback position, so the music resumes where it stopped.
    /// </summary>
    public void OnPauseUpgradeBGSound()
    {
        this.audio.Pause();
    }

    public void OnPlayUpgradeBGSound()
    {
        this.audio.UnPause();
    }

    /// <summary>
    /// The prefab is loaded from a Resources folder on every call, so each click adds another shop
    /// instance. GameObject.Find returns the first active object named Canvas.
    /// </summary>
    public void ShowShopPopup()
    {
        GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(Resources.Load("Prefab/gamePlay/IAPScreen") as GameObject);
        // Setting transform.parent keeps the world position, which the next line then overrides by
        // zeroing the local position.
        gameObject.transform.parent = GameObject.Find("Canvas").transform;
        gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        gameObject.transform.localScale = new Vector3(0f, 0f, 0f);
    }
}
