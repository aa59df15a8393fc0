/*
 * Moves a decorative character sprite rightward forever, wrapping it back to a start x chosen from
 * which unit types are slotted in Global.CharactersSlot.
 */
using UnityEngine;

public class CharcterWalk : MonoBehaviour {
	public Chacter charcter;
	Vector3 vec;
	string rsr;string[] rst;float delta;float x;float y;float z;
	float originx;
	// Use this for initialization
	void Start () {
		y=transform.localPosition.y;
		z=transform.localPosition.z;
		originx=-10;
		rsr=Global.CharactersSlot[charcter.ToString()].ToString();
		rst=rsr.Split(new char[]{','});
		// The first comma-separated field of a slot entry is read; -1 hides this walker, and Camp
		// is hidden at this step too.
		if (int.Parse(rst[0])==-1||charcter==Chacter.Camp) {
			gameObject.SetActive(false);			
		}
		// Each passing check overwrites originx, so the last slotted type in this order wins: with
		// only EagleWarrior and Wizards slotted, originx ends at -40.
		rsr=Global.CharactersSlot[Chacter.EagleWarrior.ToString()].ToString();
		rst=rsr.Split(new char[]{','});
		if (int.Parse(rst[0])!=-1) {
			originx=-16;	
		}
		rsr=Global.CharactersSlot[Chacter.Warlock.ToString()].ToString();
		rst=rsr.Split(new char[]{','});
		if (int.Parse(rst[0])!=-1) {
			originx=-21;	
		}
		rsr=Global.CharactersSlot[Chacter.ArmouredSwordsmen.ToString()].ToString();
		rst=rsr.Split(new char[]{','});
		if (int.Parse(rst[0])!=-1) {
			originx=-23;	
		}
		rsr=Global.CharactersSlot[Chacter.FeudalKnights.ToString()].ToString();
		rst=rsr.Split(new char[]{','});
		if (int.Parse(rst[0])!=-1) {
			originx=-29;	
		}
		rsr=Global.CharactersSlot[Chacter.RoyalGuards.ToString()].ToString();
		rst=rsr.Split(new char[]{','});
		if (int.Parse(rst[0])!=-1) {
			originx=-38;	
		}
		rsr=Global.CharactersSlot[Chacter.Wizards.ToString()].ToString();
		rst=rsr.Split(new char[]{','});
		if (int.Parse(rst[0])!=-1) {
			originx=-40;	
		}
		rsr=Global.CharactersSlot[Chacter.RoyalKnights.ToString()].ToString();
		rst=rsr.Split(new char[]{','});
		if (int.Parse(rst[0])!=-1) {
			originx=-58;
			// Camp is shown again only when RoyalKnights is slotted.
			if (charcter==Chacter.Camp) {
				gameObject.SetActive(true);	
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Speed is 3 × 0.46 = 1.38 units per second regardless of frame rate; past x 8.18 the
		// sprite jumps to originx, keeping y and z.
		delta=	Time.deltaTime*.46f;
		 x=3*delta;
		transform.localPosition=new Vector3(transform.localPosition.x+x,y,z);
		if (transform.localPosition.x>8.18f) {
			transform.localPosition=new Vector3(originx,y,z);
		}
	}
}
