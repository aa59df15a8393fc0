/// <summary>
/// Item kinds the player holds; Program prints Life as lives and bsc as coins.
/// </summary>
public enum ItemsEnum
{
	ItemsGodsFinger,
	ItemsArrowVolley,
	ItemsBugle,
	ItemsSpartansouls,
	ItemsBoulder,
	bsc,
	Life,
	LifeMax
}
