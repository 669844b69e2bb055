/// <summary>
/// The upgrade popup of the sushi tiles (DragProductUpgrade4); the level, and the new cook time of
/// the items whose value is one (the sushi pan, the soup, the tea machine, as DragButton4 reads
/// them), are saved where the tiles and the kitchen read them.
/// </summary>
public class SetInfoProduct4 : SetInfoProductBase
{
    /// <summary>
    /// Its isBuyConvert flag lets Upgrade skip payment. When the price cannot be paid, its convert
    /// popup opens instead.
    /// </summary>
    public DragProductUpgrade4 dragProduct;
    /// <summary>
    /// Picks the level field and save key in Level, and whether Save also writes a cook time.
    /// </summary>
    public Product_Type4 _typeName;

    /// <summary>
    /// Reads and clears the tile's gem-conversion flag, so one conversion pays for exactly one
    /// level.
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
    /// Walks every sushi tile: the one whose idProduct equals idProductItem is rebuilt and plays
    /// the effect, and all others get updateState after the purchase.
    /// </summary>
    protected override void RefreshTiles()
    {
        foreach (DragProductUpgrade4 tile in UpgradeManage.intance.productUpgrade4)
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
    /// Unlike the Mexican popup, the level is stored with DataSyncUtils.SetInt. Only PanSushi, Soup
    /// and TeaMachine store setNew, in TimeRice, TimeSoup and TimeTea. PanSoup and the ingredients
    /// change no time here.
    /// </summary>
    protected override void Save(string key, int level)
    {
        DataSyncUtils.SetInt(key, level);
        switch (_typeName)
        {
            case Product_Type4.PanSushi:
                GameSetting.TimeRice = setNew;
                break;
            case Product_Type4.Soup:
                GameSetting.TimeSoup = setNew;
                break;
            case Product_Type4.TeaMachine:
                GameSetting.TimeTea = setNew;
                break;
        }
    }

    /// <summary>
    /// The ref lets the base raise the level in place. DishSushi returns
    /// GameSetting.Dish_Bugger_Num, the field SetInfoProduct1 returns for Dish_Burrito and
    /// SetInforProduct7 for SubwayDish, yet it is saved under its own key "DishSushiUp".
    /// </summary>
    protected override ref int Level(out string key)
    {
        switch (_typeName)
        {
            case Product_Type4.PanSushi:
                key = "PanSushiUp";
                return ref GameSetting.PanSushiUp;
            case Product_Type4.PanSoup:
                key = "PanSoupUp";
                return ref GameSetting.PanSoupUp;
            case Product_Type4.Soup:
                key = "SoupUp";
                return ref GameSetting.SoupUp;
            case Product_Type4.DishSushi:
                key = "DishSushiUp";
                return ref GameSetting.Dish_Bugger_Num;
            case Product_Type4.Rice:
                key = "RiceUp";
                return ref GameSetting.RiceUp;
            case Product_Type4.Seaweed:
                key = "SeaweedUp";
                return ref GameSetting.SeaweedUp;
            case Product_Type4.Tuna:
                key = "TunaUp";
                return ref GameSetting.TunaUp;
            case Product_Type4.Salmon:
                key = "SalmonUp";
                return ref GameSetting.SalmonUp;
            case Product_Type4.Avocado:
                key = "AvocadoUp";
                return ref GameSetting.AvocadoUp;
            case Product_Type4.Wasabi:
                key = "WasabiUp";
                return ref GameSetting.WasabiUp;
            case Product_Type4.Ginger:
                key = "GingerUp";
                return ref GameSetting.GingerUp;
            case Product_Type4.Onion:
                key = "OnionUp";
                return ref GameSetting.OnionUp;
            case Product_Type4.Tea:
                key = "TeaUp";
                return ref GameSetting.TeaUp;
            // TeaMachine and any value outside the listed cases land here.
            default:
                key = "TeaMachineUp";
                return ref GameSetting.TeaMachineUp;
        }
    }
}
