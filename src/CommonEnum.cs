/// <summary>
/// Constants shared between scripts, grouped by use.
/// </summary>
public static class CommonEnum
{
    /// <summary>
    /// Where new cards come from, as the byte main.PlayGetNewCardAnimation hands on to
    /// GetNewCardAnimationControler, which reads it as a ShopEnum.
    /// </summary>
    public static class GetNewCardFrom
    {
        // Shop cards are bought, so Rebuy in the animation buys again through the shop.
        public const byte Shop = (byte)ShopEnum.BuyGold;
    }
}
