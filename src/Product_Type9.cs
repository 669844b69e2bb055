/// <summary>The upgradeable items of the ice-cream kitchen (DragProductUpgrade9, SetInforProduct9).</summary>
public enum Product_Type9
{
    WafflePan,
    CookiePan,
    WaffleDish,
    CookieDish,
    Waffle,
    CreamWaffle,
    CookieDough,
    Sauce,
    Cherry,
    Beer,
    BeerMachine,
    CreamCookie,
    Chocolate,
    Sprinkes
}
