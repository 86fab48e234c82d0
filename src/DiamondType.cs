/// <summary>
/// The kind of a diamond shop pack as the table stores it in IDiamondShop.Type; callers compare
/// it as (int)DiamondType.X. Type 2 is the monthly card, which cannot be bought again while a card
/// still has days left (BuyDiamondDelegate, BuyGiftDelegate).
/// </summary>
public enum DiamondType
{
	MonthCard = 2,
}
