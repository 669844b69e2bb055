/// <summary>
/// The upgrade popup of the deli tiles (DragProductUpgrade7); the level and, for pans and machines,
/// the cook time are saved where the tiles and the kitchen read them.
/// </summary>
public class SetInforProduct7 : SetInfoProductBase
{
    /// <summary>
    /// The deli tile behind this popup. Its isBuyConvert flag and convert popup serve the base
    /// Upgrade when coins or gems fall short.
    /// </summary>
    public DragProductUpgrade7 dragProduct;
    /// <summary>
    /// Selects both the level field returned by Level and the cook time field written by Save.
    /// </summary>
    public Product_Type7 _typeName;

    /// <summary>
    /// A conversion flagged on the tile lets one upgrade go through without charging. The base then
    /// resets the flag through this setter.
    /// </summary>
    protected override bool BuyConvert
    {
        get { return dragProduct.isBuyConvert; }
        set { dragProduct.isBuyConvert = value; }
    }

    protected override void ShowConvertPopup()
    {
        dragProduct.ShowConvertPopup();
    }

    /// <summary>
    /// The upgraded deli tile is found by idProduct equal to idProductItem and gets updateGrade and
    /// the effect. Each other tile only refreshes its state.
    /// </summary>
    protected override void RefreshTiles()
    {
        foreach (DragProductUpgrade7 tile in UpgradeManage.intance.productUpgrade7)
        {
            if (tile.idProduct == idProductItem)
            {
                tile.updateGrade();
                PlayEffect(tile.gameObject);
            }
            else
            {
                tile.updateState();
            }
        }
    }

    /// <summary>
    /// Saves the level with DataSyncUtils.SetInt. The two pans and two machines also store setNew
    /// as their cook time: for example, upgrading ColaMachine sets TimeSoda7.
    /// </summary>
    protected override void Save(string key, int level)
    {
        DataSyncUtils.SetInt(key, level);
        switch (_typeName)
        {
            case Product_Type7.SubwayPan:
                GameSetting.TimeBun7 = setNew;
                break;
            case Product_Type7.DonutPan:
                GameSetting.TimeDonut7 = setNew;
                break;
            case Product_Type7.ColaMachine:
                GameSetting.TimeSoda7 = setNew;
                break;
            case Product_Type7.SoupMachine:
                GameSetting.TimeSoup7 = setNew;
                break;
        }
    }

    /// <summary>
    /// The level is returned by ref so the base can raise it in place. Both pans and both dishes
    /// use the GameSetting fields the Mexican popup uses for its pans and dishes, under deli keys
    /// such as "DonutPan7".
    /// </summary>
    protected override ref int Level(out string key)
    {
        switch (_typeName)
        {
            case Product_Type7.SubwayPan:
                key = "SubwayPan";
                return ref GameSetting.Round_Pan_Num;
            case Product_Type7.DonutPan:
                key = "DonutPan7";
                return ref GameSetting.Square_Pan_Num;
            case Product_Type7.SubwayDish:
                key = "SubwayDish";
                return ref GameSetting.Dish_Bugger_Num;
            case Product_Type7.DonutDish:
                key = "DishDonut7";
                return ref GameSetting.Dish_Hotdog_Num;
            case Product_Type7.Bun:
                key = "Bun7Up";
                return ref GameSetting.Bun7Up;
            case Product_Type7.Donut:
                key = "Donut7Up";
                return ref GameSetting.Donut7Up;
            case Product_Type7.Salad:
                key = "Salad7Up";
                return ref GameSetting.Salad7Up;
            case Product_Type7.Meat:
                key = "Meat7Up";
                return ref GameSetting.Meat7Up;
            // Cola and ColaMachine are separate levels: "Soda7Up" for the drink, "MachineSoda7Up"
            // for the machine.
            case Product_Type7.Cola:
                key = "Soda7Up";
                return ref GameSetting.Soda7Up;
            case Product_Type7.ColaMachine:
                key = "MachineSoda7Up";
                return ref GameSetting.MachineSoda7Up;
            case Product_Type7.Cheese:
                key = "Cheese7Up";
                return ref GameSetting.Cheese7Up;
            case Product_Type7.Tomato:
                key = "Tomato7Up";
                return ref GameSetting.Tomato7Up;
            case Product_Type7.SoupMachine:
                key = "MachineSoup7Up";
                return ref GameSetting.MachineSoup7Up;
            // Soup and any value outside the listed cases fall here.
            default:
                key = "Soup7Up";
                return ref GameSetting.Soup7Up;
        }
    }
}
