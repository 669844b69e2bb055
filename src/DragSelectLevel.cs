using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>A level icon of the map grid: a tap on an open level reads its data and opens the level screen.</summary>
public class DragSelectLevel : MonoBehaviour, IPointerClickHandler
{
    public int level;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (level <= GameConstan.GetLevelOpen())
        {
            AutoClickLevel();
        }
    }

    public void AutoClickLevel()
    {
        GameSetting.Num_Levels = level;
        GameSetting.Num_Class = Mathf.Clamp(PlayerPrefs.GetInt("LevelUp" + level), 1, 3);
        IndexFood.isCall = IndexFood1.isCall = IndexFood2.isCall = IndexFood3.isCall = IndexFood4.isCall = IndexFood6.isCall = IndexFood7.isCall = IndexFood8.isCall = IndexFood9.isCall = true;
        LoadData.instance.LoadInfoGameplay(level);
        CanvasPopupMap.intance.levelScreen.SetActive(true);
    }
}
