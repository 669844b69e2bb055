/*
 * Runs the boost shop popup: it initialises its item entries, picks a boost to put on sale, and
 * marks the matching entry. listKindBoost is a static pool filled elsewhere. OnGetRandomItem draws
 * from it, OnShowSales shows the sale on the matching items and hides it on all others, and
 * closeBoostShop shrinks the popup away and resumes the map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class BoostShopControler : MonoBehaviour
{
    public List<ItemBoostShop> listItemBoostShop = new List<ItemBoostShop>();
    public GameObject btnBuy;
    public Text numberHeart;
    public static BoostShopControler instance;
    /// <summary>
    /// Static pool of boost kinds to draw a sale from, shared beyond this instance.
    /// </summary>
    public static List<KindBoost> listKindBoost = new List<KindBoost>();
    private KindBoost randomBoost;

    private void Awake()
    {
        instance = this;
    }

    private void OnEnable()
    {
        // Once is_buy_life is stored as 1, the heart count is shown and the buy button is hidden.
        if (PlayerPrefs.GetInt("is_buy_life") == 1)
        {
            numberHeart.text = "" + GameConstan.GetHeart();
            btnBuy.SetActive(false);
        }
    }

    public void OnInitDataItem()
    {
        for (int i = 0; i < listItemBoostShop.Count; i++)
        {
            listItemBoostShop[i].OnInitData();
        }
    }

    public KindBoost OnGetRandomItem()
    {
        // An empty pool yields None.
        if (listKindBoost.Count == 0) return KindBoost.None;
        
       
        
        if (!PlayerPrefs.HasKey("ITEM_SALE_BOOST"))
        {
            // With no stored sale item, any pool entry may be returned.
            return listKindBoost[Random.Range(0, listKindBoost.Count)];
        }
        else
        {
            // A single entry is returned even if it equals the stored sale item.
            if (listKindBoost.Count == 1) return listKindBoost[0];
            int i = 0;
            string itemStringSale = PlayerPrefs.GetString("ITEM_SALE_BOOST");
            // Enum.Parse throws if the stored string is not a KindBoost name.
            KindBoost itemSale = (KindBoost) Enum.Parse(typeof(KindBoost), itemStringSale);
            // Makes up to 20 draws looking for a kind other than the stored sale item, and returns
            // None if all of them hit it. With two entries, one of which is the stored item, each
            // draw fails half the time, so all 20 failing happens about once in a million.
            for (; i < 20; i++)
            {
                randomBoost = listKindBoost[Random.Range(0, listKindBoost.Count)];
                if (randomBoost != itemSale)
                {
                    return randomBoost;
                }
            }
        }
        return KindBoost.None;
    }

    public void OnShowSales(KindBoost type)
    {
        for (int i = 0; i < listItemBoostShop.Count; i++)
        {
            if (listItemBoostShop[i].kind_Boost == type)
            {
                listItemBoostShop[i].OnShowSales();
            }
            else
            {
                listItemBoostShop[i].OnHideSales();
            }
        }
    }


    public void closeBoostShop()
    {
        SoundManager.instance.SoundButtonClosed();
        LeanTween.scale(gameObject, Vector3.zero, 0.2f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack)
            .setOnComplete(() =>
            {
                if (GameSetting._callBoostShop)
                {
                    Destroy(gameObject);
                }
                else
                {
                    gameObject.SetActive(false);
                }
            });
        // On the map, closing restarts the time count and stops the hand animation.
        if (MapController.instance)
        {
            MapController.instance.isCountTime = true;
            MapController.instance.isShowingHandAnimation = false;
        }
        GameSetting._callBoostShop = false;
    }
}
