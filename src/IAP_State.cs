/// <summary>Where the store was opened from, for the purchase events.</summary>
public enum IAP_State
{
    None,
    IAP_store_clicked_on_map_UI,
    IAP_store_opened_upgrade_screen,
    IAP_store_opened_customization_screen
}
