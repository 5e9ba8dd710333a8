/// <summary>
/// How the cards shown by GetNewCardAnimationControler were got; it picks the Rebuy and Skip
/// buttons. Callers pass the values as bytes: 1 from the draw-card scene, 3 from the tower.
/// </summary>
public enum ShopEnum
{
    BuyCard = 1,
    BuyGold = 2,
    NoBuy = 3,
}
