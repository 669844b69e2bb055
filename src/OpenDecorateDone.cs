/*
 * Plays the reveal animation after a decoration is bought. A dark overlay fades in, a gift box
 * shakes, opens and pulses, and then a white flash hides the box. Meanwhile the purchased slot's
 * image in UIDecorateControl fades in with a highlight effect. For the table, the sprite is first
 * reloaded from the active restaurant's decorate data. When the flash fades out over two seconds
 * the object deactivates itself, so every enable replays the whole sequence from OnEnable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Runtime.CompilerServices;
using System;

public class OpenDecorateDone : MonoBehaviour
{
    /// <summary>
    /// Chooses which UIDecorateControl image is revealed.
    /// </summary>
    public Decorate_Type _type_decorate;

    [SerializeField]
    private Image imgFadeIn, imgFadeOut;

    [SerializeField]
    private GameObject lightPoin, upPoinBig, upPoinSmall;

    [SerializeField]
    private GameObject boxBig, boxSmall;

    [SerializeField]
    private Sprite boxClose, boxOpen;

    private Image imgActive;

    private Vector2 _position_up_small = Vector3.zero;

    /// <summary>
    /// Stays 0 for the counters and the machine, becomes 1 for the flower and 2 for the table. It
    /// picks the big or small highlight effect and whether the table sprite is reloaded.
    /// </summary>
    private int indexItem;

    void OnEnable()
    {
        // Reset on every run because CheckTypeDecorate sets indexItem only for the flower and the
        // table.
        _position_up_small = Vector3.zero;
        indexItem = 0;
        upPoinBig.SetActive(false);
        upPoinSmall.SetActive(false);
        lightPoin.SetActive(true);
        boxSmall.GetComponent<Image>().sprite = boxClose;
        imgFadeIn.gameObject.SetActive(true);
        imgFadeIn.DOFade(0, 0.01f);

        // The overlay reaches 0.8 alpha over 0.2 s, then the big box appears and the shake begins.
        imgFadeIn.DOFade(0.8f, 0.2f).OnComplete(() =>
        {
            boxBig.SetActive(true);
            OpenBox();
        });
    }

    void FadeOutImage() 
    {
        // The target image must be chosen before the flash, since the callback below uses
        // imgActive.
        CheckTypeDecorate();
        imgFadeOut.DOFade(0, 0.01f);

       imgFadeOut.DOFade(1, 0.1f).OnComplete(() =>
        {
            boxBig.SetActive(false);
            lightPoin.SetActive(false);
            imgFadeIn.gameObject.SetActive(false);
            // The flower and table get the big effect. Other slots get the small effect moved onto
            // the target image's position.
            if (indexItem >= 1)
            {
                upPoinBig.SetActive(true);
            }
            else
            {
                upPoinSmall.SetActive(true);
                upPoinSmall.transform.position = imgActive.transform.position;
            }
            if (indexItem == 2)
            {
                LoadImageTable();
            }
            // The target is made transparent before it is enabled, so it fades in over 0.3 s
            // instead of popping in.
            imgActive.DOFade(0, 0.01f).OnComplete(() =>
            {
                imgActive.enabled = true;
                imgActive.DOFade(1,0.3f);
                SoundManager.instance.Sound_Buy_Decorate();
            });
            // After the 2 s fade, the whole reveal object deactivates, ready to replay on the next
            // enable.
            imgFadeOut.DOFade(0, 2f).OnComplete(() =>
            {
                imgFadeOut.gameObject.SetActive(false);
                this.gameObject.SetActive(false);
            });
        });

       
    }

    /// <summary>
    /// Reads images from UIDecorateControl.instace, which must exist when the reveal runs.
    /// </summary>
    void CheckTypeDecorate() 
    {
        switch (_type_decorate)
        {
            case Decorate_Type.LeftCounter:
                imgActive = UIDecorateControl.instace._leftCounter;
                imgActive.transform.position = UIDecorateControl.instace._leftCounter.transform.position;
                break;
            case Decorate_Type.RightCounter:
                imgActive = UIDecorateControl.instace._rightCounter;
                imgActive.transform.position = UIDecorateControl.instace._rightCounter.transform.position;
                break;
            case Decorate_Type.Machine:
                imgActive = UIDecorateControl.instace._machine;
                imgActive.transform.position = UIDecorateControl.instace._machine.transform.position;

                break;
            case Decorate_Type.Flower:
                imgActive = UIDecorateControl.instace._flower;
                indexItem = 1;
                break;
            case Decorate_Type.Table:
                imgActive = UIDecorateControl.instace._table;
                indexItem = 2;
                
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The first non-null food manager instance picks the decorate data class and sprite
    /// dictionary. The name is the table prefix plus the in-use index, for example "table2". With
    /// none active, the name comes from ListKeyDecorate and the sprite from the asset-bundle
    /// dictionary.
    /// </summary>
    void LoadImageTable() 
    {
        string nameImage = string.Empty;
        if (FoodManage.instance)
        {
           nameImage = DecorateBurgerData._nameTable + "" + DecorateBurgerData.GetImageUse(DecorateBurgerData._nameTable);
            imgActive.sprite = LoadSprite(GameSetting.listBurger, nameImage);
        }
        else if (FoodManage1.instance)
        {
            nameImage = DecorateMexicanData._nameTable + "" + DecorateMexicanData.GetImageUse(DecorateMexicanData._nameTable);
            imgActive.sprite = LoadSprite(GameSetting.listMexican, nameImage);
        }
        else if (FoodManage2.instance)
        {
            nameImage = DecorateDonutData._nameTable + "" + DecorateDonutData.GetImageUse(DecorateDonutData._nameTable);
            imgActive.sprite = LoadSprite(GameSetting.listDonut, nameImage);
        }
        else if (FoodManage4.instance)
        {
            nameImage = DecorateSushiData._nameTable + "" + DecorateSushiData.GetImageUse(DecorateSushiData._nameTable);
            imgActive.sprite = LoadSprite(GameSetting.listSushi, nameImage);
        }
        else if (FoodManager5.instance)
        {
            nameImage = DecorateSeafoodData._nameTable + "" + DecorateSeafoodData.GetImageUse(DecorateSeafoodData._nameTable);
            imgActive.sprite = LoadSprite(GameSetting.listSeafood, nameImage);
        }
        else if (FoodManager6.instance)
        {
            nameImage = DecoratePizzaData._nameTable + "" + DecoratePizzaData.GetImageUse(DecoratePizzaData._nameTable);
            imgActive.sprite = LoadSprite(GameSetting.listPizza, nameImage);
        }
        else if (FoodManager7.intance)
        {
            nameImage = DecorateSubwayData._nameTable + "" + DecorateSubwayData.GetImageUse(DecorateSubwayData._nameTable);
            imgActive.sprite = LoadSprite(GameSetting.listSubway, nameImage);
        }
        else if (FoodManager8.intance)
        {
            nameImage = DecorateCakeData._nameTable + "" + DecorateCakeData.GetImageUse(DecorateCakeData._nameTable);
            imgActive.sprite = LoadSprite(GameSetting.listCake, nameImage);
        }
        else if (FoodManager9.instance)
        {
            nameImage = DecorateCreamData._nameTable + "" + DecorateCreamData.GetImageUse(DecorateCreamData._nameTable);
            imgActive.sprite = LoadSprite(GameSetting.listCream, nameImage);
        }
        else
        {
            nameImage = ListKeyDecorate.instance.keyTable + "" + ListKeyDecorate.instance.GetImageUse(ListKeyDecorate.instance.keyTable);
            imgActive.sprite = LoadSpriteNew(nameImage);
        }
    }

    void OpenBox() 
    {
        // Shakes for 2 s (strength 20, vibrato 6, randomness 90). It then swaps to the open
        // sprite, grows to 1.2 over 0.3 s, returns over 0.1 s, and starts the flash.
        boxSmall.transform.DOShakePosition(2, 20, 6, 90, false).OnComplete(() =>
        {
            boxSmall.GetComponent<Image>().sprite = boxOpen;
            boxSmall.transform.DOScale(new Vector2(1.2f, 1.2f), 0.3f).OnComplete(() =>
            {
                boxSmall.transform.DOScale(new Vector2(1f, 1f), 0.1f).OnComplete(()=> {
                    imgFadeOut.gameObject.SetActive(true);
                    FadeOutImage();
                }) ;
            });
        });
    }
    
    /// <summary>
    /// Laods the sprite.
    /// </summary>
    /// <returns>The sprite.</returns>
    /// <param name="name">Name.</param>
    public Sprite LoadSprite(Dictionary<string, Sprite> listImage, string name)
    {
        Sprite image = null;
        try
        {
            listImage.TryGetValue(name, out image);
        }
        catch (Exception e)
        {

        }
        return image;
    }

    public Sprite LoadSpriteNew(string name)
    {
        Dictionary<string, Sprite> dictionary = new Dictionary<string, Sprite>();
        // The dictionary is rebuilt from SupportLoadBundle on every call, replacing the empty one
        // created above.
        dictionary = SupportLoadBundle.CheckLoadAssetBundle();

        Sprite image = null;
        try
        {
            dictionary.TryGetValue(name, out image);
        }
        catch (Exception e)
        {

        }
        return image;

    }


}
