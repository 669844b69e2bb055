/*
 * Serializable bundle of reward amounts, with a matching percent field for coin, whisk and each
 * boost.
 */
using UnityEngine;

[System.Serializable]
public class ModelReward {
    public int coin, whisk, boostIce, boostCake, boostServe, boostPan, boostX2, boostTime, tickets, infiniteHeart, stars, level, tie;

    public int coinPercent = 0, whiskPercent = 0, boostIcePercent = 0, boostCakePercent = 0, boostServePercent = 0, boostPanPercent = 0, boostX2Percent = 0, boostTimePercent = 0;
    /// <summary>
    /// Leaves every field at 0, the default C# gives an int field.
    /// </summary>
    public ModelReward() { }
    /// <summary>
    /// Copies the given amounts and sets tickets and every percent field to 0. Stars, level and tie
    /// stay at their default of 0.
    /// </summary>
    public ModelReward(int coin, int whisk, int boostIce, int boostCake, int boostServe, int boostPan, int boostX2, int boostTime, int infiniteHeart) {
        this.coin = coin;
        this.whisk = whisk;
        this.boostIce = boostIce;
        this.boostCake = boostCake;
        this.boostServe = boostServe;
        this.boostPan = boostPan;
        this.boostX2 = boostX2;
        this.boostTime = boostTime;
        this.tickets = 0;
        this.infiniteHeart = infiniteHeart;
        coinPercent = whiskPercent = boostIcePercent = boostCakePercent = boostServePercent = boostPanPercent = boostX2Percent = boostTimePercent = 0;
    }
}
