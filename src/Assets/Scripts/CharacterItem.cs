// a card of the battle deck: the unit or card and its spawn weight (odds) at its level
public class CharacterItem {
	public Chacter chacter;
	public float Gailv;

	public CharacterItem(Chacter ch){
		chacter = ch;
		int lv = 0;
		string slot;
		if(Global.CharactersSlot.TryGetValue(ch.ToString(), out slot)){
			lv = int.Parse(slot.Split(',')[5]);
		}
		Gailv = gailvValues.getData(ch, lv).x;
	}
}
