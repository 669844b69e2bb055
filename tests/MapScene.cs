/*
 * Builds the level map, scene 2, out of empty GameObjects for tests. Add creates each component on
 * an inactive object, so SceneBuilder.Wire fills its fields before Unity runs Awake or OnEnable,
 * and only then sets the requested active state. Children and TopBar supply the child lists and
 * heart images that some components expect. Build optionally starts a loading scene with its
 * loader disabled, then creates the Canvas, the map managers, the popups and the level screen. It
 * assembles LoadData and its children under a root that stays inactive until the last step, so
 * LoadData sees every child when it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>The level map (scene 2) as the scene holds it: the canvas, the map's managers and popups.</summary>
public static class MapScene
{
    public static T Add<T>(Transform parent, bool active = true) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        // Kept inactive while wiring, since activating it first would run the component's start-up
        // against unset fields.
        go.SetActive(false);
        go.transform.SetParent(parent, false);
        var component = SceneBuilder.Wire(go.AddComponent<T>());
        go.SetActive(active);
        return component;
    }

    /// <summary>Children named 0, 1, ... each with a "hand" child, as the tutorial overlays are.</summary>
    public static GameObject[] Children(Transform parent, int count)
    {
        var list = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            list[i] = new GameObject(i.ToString());
            list[i].SetActive(false);
            list[i].transform.SetParent(parent, false);
            new GameObject("hand").transform.SetParent(list[i].transform, false);
        }
        return list;
    }

    /// <summary>The map's top bar, with its five heart slots.</summary>
    public static TopBarMap TopBar()
    {
        var bar = Add<TopBarMap>(GameObject.Find("Canvas").transform, false);
        bar.txtTimeHeart.transform.SetParent(new GameObject("timer").transform);
        var hearts = new Image[5];
        // Five plain Image slots are written into the bar's Heart field before the bar is
        // activated.
        for (int i = 0; i < 5; i++) hearts[i] = new GameObject("heart" + i).AddComponent<Image>();
        SceneBuilder.Set(bar, "Heart", hearts);
        bar.gameObject.SetActive(true);
        return bar;
    }

    /// <summary>The map; the loading scene's persistent objects first, unless they are left from an earlier scene.</summary>
    public static LoadData Build(bool loadingScene = true)
    {
        // The loader is disabled so its persistent objects exist, but it never runs Start or
        // Update to load data and switch scenes on its own.
        if (loadingScene) SceneBuilder.BuildLoadingScene().enabled = false;
        var canvas = new GameObject("Canvas").transform;
        new GameObject("Map").transform.SetParent(canvas, false);
        Add<ResourceMapHandle>(canvas);
        Add<RecomentDecorate>(canvas);
        Add<UIMapHandle>(canvas);
        Add<MapController>(canvas);
        var endless = Add<EndlessMapControl>(canvas);
        endless.popupRewardEndless.SetActive(false);
        endless.popupGoalEndless = Add<PopupGoalEndless>(canvas, false);
        var popups = Add<CanvasPopupMap>(canvas);
        // All four map popups begin hidden, so a test sees only what the map chooses to open.
        foreach (var popup in new[] { popups.popupFB, popups.popupChangeRestaurant, popups.popupUnlockRes, popups.popupRating }) popup.SetActive(false);
        var screen = Add<LevelScreen>(canvas, false);
        SceneBuilder.Set(screen, "sprStar", new Sprite[3]);
        ((GameObject)typeof(LevelScreen).GetField("panelObject", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(screen)).AddComponent<Image>();
        popups.levelScreen = screen.gameObject;

        var root = new GameObject("LoadData");
        // The root stays inactive until every field below is set, then is activated as the last
        // step.
        root.SetActive(false);
        root.transform.SetParent(canvas, false);
        var data = SceneBuilder.Wire(root.AddComponent<LoadData>());
        data._dailyBonus = Add<DailyBonus>(root.transform, false);
        data._dailyBonus.days = Children(data._dailyBonus.transform, 7);
        data.uiAchievementAlert = Add<UIAchievementAlert>(root.transform, false);
        data.uiDailyTaskAlert = Add<UIDailyTaskAlert>(root.transform, false);
        data.unlock1 = Add<UnlockLevel>(root.transform);
        var tutorial = Add<TutorialMap>(root.transform, false);
        // Forty-five step overlays; MapTests checks indexes such as 4 and 22 by position.
        tutorial.Tutorial = Children(tutorial.transform, 45);
        data.prefabTutorialMap = tutorial.gameObject;
        var grid = Add<GridMapControl>(data.gridMap1.transform);
        // Fifteen level icons under gridMap1, with levels numbered 1 to 15.
        grid.dragLevel = new DragSelectLevel[15];
        for (int i = 0; i < 15; i++)
        {
            grid.dragLevel[i] = Add<DragSelectLevel>(grid.transform);
            grid.dragLevel[i].level = i + 1;
        }
        root.SetActive(true);
        return data;
    }
}
