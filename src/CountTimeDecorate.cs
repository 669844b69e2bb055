/*
 * Runs a once-per-second countdown toward a saved install deadline for one bought decoration piece
 * and shows the time left in a text field. Each tick picks the PlayerPrefs key prefix of whichever
 * room manager exists and appends nameKey. If no deadline is stored, it marks the piece as in use,
 * hides itself and stops ticking. When the deadline is reached or passed, FinishCountTime marks
 * the piece in use, refreshes the room's item buttons and updates progress. In decorate mode it
 * also shows a congratulation box half a second later. nameKey must hold the item key, because
 * every key and image lookup is built from it.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CountTimeDecorate : MonoBehaviour
{
    /// <summary>
    /// Shows the time left as h:mm:ss, or as mm:ss under an hour.
    /// </summary>
    public Text txtTime;

    /// <summary>
    /// Item key ending in its one-digit item number, for example "table2". The buying panel sets
    /// it, and DeleteKeyCountTime splits it into name and number.
    /// </summary>
    public string nameKey;

    /// <summary>
    /// Full deadline key (room prefix plus nameKey), cached on every tick so FinishCountTime
    /// deletes the same key the tick read.
    /// </summary>
    private string key;

    public Decorate_Type _type_decorate;

    /// <summary>
    /// Congratulation button that ShowBoxDoneDecorate shows and that hides itself when clicked.
    /// </summary>
    public Button imgBox;

    /// <summary>
    /// Background of the box. It is hidden for most decoration types and given the room's default
    /// table sprite for tables.
    /// </summary>
    [SerializeField]
    private Image imgParent;

    private void OnEnable()
    {
        // Ticks at once and then every second. Every stop path cancels this same method name.
        InvokeRepeating("CountDownTimeFirst", 0, 1);
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// CountTime
    /// </summary>
    private void CountDownTimeFirst()
    {
        // Each room manager has its own prefix, and it must match the prefix the buying code
        // writes; DecorateBurger writes "Dem1" for the burger room. The first manager found wins.
        // A missing deadline means nothing is counting, so the piece is set as used and the timer
        // shuts down.
        if (FoodManage.instance)
        {
            key = "Dem1" + nameKey;
            if (!PlayerPrefs.HasKey("Dem1" + nameKey))
            {
                DeleteKeyCountTime();
                gameObject.SetActive(false);
                CancelInvoke("CountDownTimeFirst");
                return;
            }
        }else if (FoodManage1.instance)
        {
            key = "Dem4" + nameKey;
            if (!PlayerPrefs.HasKey("Dem4" + nameKey))
            {
                DeleteKeyCountTime();
                gameObject.SetActive(false);
                CancelInvoke("CountDownTimeFirst");
                return;
            }
        }
        else if (FoodManage2.instance)
        {
            key = "Dem5" + nameKey;
            if (!PlayerPrefs.HasKey("Dem5" + nameKey))
            {
                DeleteKeyCountTime();
                gameObject.SetActive(false);
                CancelInvoke("CountDownTimeFirst");
                return;
            }
        }
        else if (FoodManage4.instance)
        {
            key = "Dem3" + nameKey;
            if (!PlayerPrefs.HasKey("Dem3" + nameKey))
            {
                DeleteKeyCountTime();
                gameObject.SetActive(false);
                CancelInvoke("CountDownTimeFirst");
                return;
            }
        }
        else if (FoodManager5.instance)
        {
            key = "Dem8" + nameKey;
            if (!PlayerPrefs.HasKey("Dem8" + nameKey))
            {
                DeleteKeyCountTime();
                gameObject.SetActive(false);
                CancelInvoke("CountDownTimeFirst");
                return;
            }
        }
        else if (FoodManager6.instance)
        {
            key = "Dem7" + nameKey;
            if (!PlayerPrefs.HasKey("Dem7" + nameKey))
            {
                DeleteKeyCountTime();
                gameObject.SetActive(false);
                CancelInvoke("CountDownTimeFirst");
                return;
            }
        }
        else if (FoodManager7.intance)
        {
            key = "Dem6" + nameKey;
            if (!PlayerPrefs.HasKey("Dem6" + nameKey))
            {
                DeleteKeyCountTime();
                gameObject.SetActive(false);
                CancelInvoke("CountDownTimeFirst");
                return;
            }
        }
        else if (FoodManager8.intance)
        {
            key = "Dem2" + nameKey;
            if (!PlayerPrefs.HasKey("Dem2" + nameKey))
            {
                DeleteKeyCountTime();
                gameObject.SetActive(false);
                CancelInvoke("CountDownTimeFirst");
                return;
            }
        }
        else if (FoodManager9.instance)
        {
            key = "Dem9" + nameKey;
            if (!PlayerPrefs.HasKey("Dem9" + nameKey))
            {
                DeleteKeyCountTime();
                gameObject.SetActive(false);
                CancelInvoke("CountDownTimeFirst");
                return;
            }
        }

        // Rebuilding the date from its parts drops any fractional seconds, so the difference below
        // works in whole seconds.
        DateTime oldDate = DateTime.Parse(PlayerPrefs.GetString(key));
        DateTime newDate = new DateTime(oldDate.Year, oldDate.Month, oldDate.Day, oldDate.Hour, oldDate.Minute, oldDate.Second);

        // The difference is positive while waiting, and its components turn negative once the
        // deadline has passed.
        var d = (newDate - DateTime.Now);
        // Days are folded into the hour count. With 1 day, 2 hours, 5 minutes and 7 seconds left,
        // hours is "26" and the text reads "26:05:07".
        var hours = (d.Hours + (d.Days * 24)).ToString();
        var minute = "";
        var second = "";
        // Pads to two digits, so 5 minutes becomes "05".
        if (d.Minutes >= 10)
        {
            minute = d.Minutes.ToString();
        }
        else
        {
            minute = "0" + d.Minutes;
        }

        if (d.Seconds >= 10)
        {
            second = d.Seconds.ToString();
        }
        else
        {
            second = "0" + d.Seconds;
        }
        
        if (d.Hours + d.Days * 24 > 0)
        {
            txtTime.text = hours + ":" + minute + ":" + second;
        }
        else
        {
            txtTime.text = minute + ":" + second;
        }
        // Finishes on an exact zero reading or on any negative component, which also catches ticks
        // that land past the deadline.
        if (d.Days == 0 && d.Hours == 0 && d.Minutes == 0 && d.Seconds == 0)
        {
            FinishCountTime();
        }
        else if (d.Days < 0 || d.Hours < 0 || d.Minutes < 0 || d.Seconds < 0)
        {
            FinishCountTime();
        }
    }

    /// <summary>
    /// Ket thuc count time
    /// </summary>
    private void FinishCountTime()
    {
        // During the tutorial, finishing ends the decorate tutorial and saves the level 7 tutorial
        // flag as done.
        if (TutorialDecorate.isTutorial)
        {
            TutorialDecorate.instance.FinishTutorialDecorate();
            DataSyncUtils.SetInt("TutorialLevel7", 1);
        }
        // Marks the piece in use, hides this timer and stops ticking before refreshing the room's
        // buttons.
        DeleteKeyCountTime();
        gameObject.SetActive(false);
        CancelInvoke("CountDownTimeFirst");
        RefreshItem();
        // The deadline key is deleted only in decorate mode, the same case that schedules the box
        // 0.5 seconds later.
        if (GameSetting.isDecorate)
        {
            Invoke("ShowBoxDoneDecorate", 0.5f);
            PlayerPrefs.DeleteKey(key);
        }
        // Progress is refreshed only when the decorate UI exists.
        if (UIDecorateControl.instace)
        {
            UIDecorateControl.instace.UpdatePercent();
        }
    }

    /// <summary>
    /// Show box xin chuc mung
    /// </summary>
    private void ShowBoxDoneDecorate()
    {
        // Tables get the room's default table sprite inside the box, and other types hide the
        // background image.
        if (_type_decorate != Decorate_Type.Table)
        {
            imgParent.enabled = false;
        }
        else
        {
            LoadImageTable();
        }
        imgBox.gameObject.SetActive(true);
        // A click plays the done effect for this type and hides the box.
        imgBox.onClick.RemoveAllListeners();
        imgBox.onClick.AddListener(delegate ()
        {
            UIDecorateControl.instace.RunEffectDecorateDone(_type_decorate);
            imgBox.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Xoa key count time
    /// </summary>
    private void DeleteKeyCountTime()
    {
        // Splits nameKey into a name and its last character, then sets that number as the piece in
        // use. For example, "table2" leads to SetImageUse("table", 2). Only one-digit item numbers
        // fit, and int.Parse throws if the last character is not a digit. Keys of one character or
        // fewer do nothing.
        if (nameKey.Length > 1)
        {
            var s = nameKey;
            var a = s.Length;
            var lastStr = s.Substring(a - 1);
            var firstStr = s.Substring(0, a - 1);

            SetImageToUse(firstStr, lastStr);
        }
    }

    /// <summary>
    /// Phat image vua mUA
    /// </summary>
    private void SetImageToUse(string strKey, string strNumber)
    {
        // Routes to the data class of the first room manager found. The order differs from the
        // tick method, but each manager maps to exactly one data class.
        if (FoodManage.instance)
        {
            DecorateBurgerData.SetImageUse(strKey, int.Parse(strNumber));
        }
        else if (FoodManager8.intance)
        {
            DecorateCakeData.SetImageUse(strKey, int.Parse(strNumber));
        }
        else if (FoodManage4.instance)
        {
            DecorateSushiData.SetImageUse(strKey, int.Parse(strNumber));
        }
        else if (FoodManage1.instance)
        {
            DecorateMexicanData.SetImageUse(strKey, int.Parse(strNumber));
        }
        else if (FoodManage2.instance)
        {
            DecorateDonutData.SetImageUse(strKey, int.Parse(strNumber));
        }
        else if (FoodManager7.intance)
        {
            DecorateSubwayData.SetImageUse(strKey, int.Parse(strNumber));
        }
        else if (FoodManager6.instance)
        {
            DecoratePizzaData.SetImageUse(strKey, int.Parse(strNumber));
        }
        else if (FoodManager5.instance)
        {
            DecorateSeafoodData.SetImageUse(strKey, int.Parse(strNumber));
        }
        else if (FoodManager9.instance)
        {
            DecorateCreamData.SetImageUse(strKey, int.Parse(strNumber));
        }
    }

    /// <summary>
    /// Refesh item
    /// </summary>
    private void RefreshItem()
    {
        // Asks the first ClickDecorate panel found to recheck its coin and gem state.
        if (ClickDecorateBurger.instance)
        {
           ClickDecorateBurger.instance.CheckPercentCoinGemAll();
        }
        else if (ClickDecorateCake.instance)
        {
            ClickDecorateCake.instance.CheckPercentCoinGemAll();
        }
        else if (ClickDecorateSushi.instance)
        {
            ClickDecorateSushi.instance.CheckPercentCoinGemAll();
        }
        else if (ClickDecorateMexican.instance)
        {
            ClickDecorateMexican.instance.CheckPercentCoinGemAll();
        }
        else if (ClickDecorateDonut.instance)
        {
            ClickDecorateDonut.instance.CheckPercentCoinGemAll();
        }
        else if (ClickDecorateSubway.instance)
        {
            ClickDecorateSubway.instance.CheckPercentCoinGemAll();
        }
        else if (ClickDecoratePizza.instance)
        {
            ClickDecoratePizza.instance.CheckPercentCoinGemAll();
        }
        else if (ClickDecorateSeafood.instance)
        {
            ClickDecorateSeafood.instance.CheckPercentCoinGemAll();
        }
        else if (ClickDecorateCream.instance)
        {
            ClickDecorateCream.instance.CheckPercentCoinGemAll();
        }
    }

    /// <summary>
    /// LoadImageTable
    /// </summary>
    private void LoadImageTable()
    {
        // Item 0 is the room's default table, looked up as the table name plus "0" in that room's
        // sprite dictionary.
        var imageLoad = string.Empty;
        if (FoodManage.instance)
        {
            imageLoad = DecorateBurgerData._nameTable + "0";
            imgParent.sprite = LoadSprite(GameSetting.listBurger, imageLoad);
        }else if (FoodManage1.instance)
        {
            imageLoad = DecorateMexicanData._nameTable + "0";
            imgParent.sprite = LoadSprite(GameSetting.listMexican, imageLoad);
        }
        else if (FoodManage2.instance)
        {
            imageLoad = DecorateDonutData._nameTable + "0";
            imgParent.sprite = LoadSprite(GameSetting.listDonut, imageLoad);
        }
        else if (FoodManage4.instance)
        {
            imageLoad = DecorateSushiData._nameTable + "0";
            imgParent.sprite = LoadSprite(GameSetting.listSushi, imageLoad);
        }
        else if (FoodManager5.instance)
        {
            imageLoad = DecorateSeafoodData._nameTable + "0";
            imgParent.sprite = LoadSprite(GameSetting.listSeafood, imageLoad);
        }
        else if (FoodManager6.instance)
        {
            imageLoad = DecoratePizzaData._nameTable + "0";
            imgParent.sprite = LoadSprite(GameSetting.listPizza, imageLoad);
        }
        else if (FoodManager7.intance)
        {
            imageLoad = DecorateSubwayData._nameTable + "0";
            imgParent.sprite = LoadSprite(GameSetting.listSubway, imageLoad);
        }
        else if (FoodManager8.intance)
        {
            imageLoad = DecorateCakeData._nameTable + "0";
            imgParent.sprite = LoadSprite(GameSetting.listCake, imageLoad);
        }
        else if (FoodManager9.instance)
        {
            imageLoad = DecorateCreamData._nameTable + "0";
            imgParent.sprite = LoadSprite(GameSetting.listCream, imageLoad);
        }
    }

    /// <summary>
    /// Load sprite
    /// </summary>
    /// <returns></returns>
    public Sprite LoadSprite(Dictionary<string, Sprite> listImage, string name)
    {
        // Returns null when the name is absent. Any exception from the lookup, such as one from a
        // null dictionary, is swallowed and also yields null.
        Sprite s = null;
        try
        {
            listImage.TryGetValue(name, out s);
        }
        catch (Exception e)
        {
        }
        return s;
    }
}
