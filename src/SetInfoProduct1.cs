/// <summary>
/// The upgrade popup of the Mexican tiles (DragProductUpgrade1); the level and, for pans and
/// machines, the cook time are saved where the tiles and the kitchen read them.
/// </summary>
public class SetInfoProduct1 : SetInfoProductBase
{
    /// <summary>
    /// The tile this popup was opened for: BuyConvert reads and clears its isBuyConvert flag, and
    /// its convert popup opens when the price cannot be paid.
    /// </summary>
    public DragProductUpgrade1 dragProduct;
    /// <summary>
    /// Chooses both the level field and save key that Level returns and the cook time field that
    /// Save writes.
    /// </summary>
    public Product_Type1 _typeName;

    /// <summary>
    /// Passes the tile's flag through, so a gem conversion already made on the tile lets the base
    /// Upgrade raise the level without charging, and then clear the flag.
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
    /// Tiles are matched by idProduct against idProductItem, not by _typeName, so both ids must
    /// agree for the effect to land on the right tile.
    /// </summary>
    protected override void RefreshTiles()
    {
        foreach (DragProductUpgrade1 tile in UpgradeManage.intance.productUpgrade1)
        {
            if (tile.idProduct == idProductItem)
            {
                tile.updateGrade();
                PlayEffect(tile.gameObject);
            }
            else
            {
                // Every other Mexican tile still gets updateState, since the coins and gems just
                // spent can change what those tiles show.
                tile.updateState();
            }
        }
    }

    /// <summary>
    /// The level goes through MexicanData.SetValues. Only the two pans and the two machines also
    /// take setNew as their cook time; every other item keeps its time. For example, upgrading
    /// Pan_Taco sets TimeTaco to setNew.
    /// </summary>
    protected override void Save(string key, int level)
    {
        MexicanData.SetValues(key, level);
        switch (_typeName)
        {
            case Product_Type1.Pan_Burrito:
                MexicanData.TimeBurrito = setNew;
                break;
            case Product_Type1.Pan_Taco:
                MexicanData.TimeTaco = setNew;
                break;
            case Product_Type1.SodaMachine:
                MexicanData.TimeSoda = setNew;
                break;
            case Product_Type1.GuacamoleMachine:
                MexicanData.TimeMachineGuacamol = setNew;
                break;
        }
    }

    /// <summary>
    /// Returned by ref, so the base's level++ writes straight into the field the tiles and kitchen
    /// read, and the level == 3 check sees the live value. The pan and dish levels are GameSetting
    /// fields that SetInforProduct7 also returns for the deli pans and dishes.
    /// </summary>
    protected override ref int Level(out string key)
    {
        switch (_typeName)
        {
            case Product_Type1.Pan_Burrito:
                key = "PanBurrito";
                return ref GameSetting.Round_Pan_Num;
            case Product_Type1.Pan_Taco:
                key = "PanTaco";
                return ref GameSetting.Square_Pan_Num;
            case Product_Type1.Dish_Burrito:
                key = "DishBurrito";
                return ref GameSetting.Dish_Bugger_Num;
            case Product_Type1.Dish_Taco:
                key = "DishTaco";
                return ref GameSetting.Dish_Hotdog_Num;
            case Product_Type1.Burrito:
                key = "BurritoUp";
                return ref MexicanData.BurritoUp;
            case Product_Type1.Taco:
                key = "TacoUp";
                return ref MexicanData.TacoUp;
            case Product_Type1.MeatBurrito:
                key = "MeatBurritoUp";
                return ref MexicanData.MeatBurritoUp;
            case Product_Type1.MeatTaco:
                key = "MeatTacoUp";
                return ref MexicanData.MeatTacoUp;
            case Product_Type1.Salad:
                key = "SaladUp";
                return ref MexicanData.SaladUp;
            case Product_Type1.Cheese:
                key = "CheeseUp";
                return ref MexicanData.CheeseUp;
            case Product_Type1.Soda:
                key = "SodaUp";
                return ref MexicanData.SodaUp;
            case Product_Type1.Rice:
                key = "RiceUp";
                return ref MexicanData.RiceUp;
            case Product_Type1.Tomato:
                key = "TomatoUp";
                return ref MexicanData.TomatoUp;
            case Product_Type1.Guacamole:
                key = "GuacamolUp";
                return ref MexicanData.GuacamolUp;
            case Product_Type1.SodaMachine:
                key = "SodaMachineUp";
                return ref MexicanData.SodaMachineUp;
            // Reached by GuacamoleMachine, and also by any value not listed above.
            default:
                key = "GuacamolMachineUp";
                return ref MexicanData.GuacamolMachineUp;
        }
    }
}
