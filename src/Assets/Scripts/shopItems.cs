/// <summary>
/// The shop's products; each name, as a string, keys shop.shopItemPriceLong, as Program does to
/// read the price of gold20000.
/// </summary>
public enum shopItems
{
	gold20000,
	gold50000,
	gold250000,
	gold1200000,
	chariot4,
	chariot9,
	comb1,
	comb2,
	removeAds
}
