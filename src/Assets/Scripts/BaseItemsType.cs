// what a card slot (BattleUI_ClickerItem.ItemsTye) holds
public static class BaseItemsType
{
	public const int None = 0;
}
