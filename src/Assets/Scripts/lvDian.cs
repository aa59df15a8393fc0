/*
 * Draws one level node on the map and lets the player open that level. Start compares thisID with
 * Global.LevelUnlock and Global.LevelNow to choose the current, locked or cleared look. A cleared
 * node gets one to three star sprites, read from Global.stars. Start then adds a tinted copy under
 * each number label. Onclick reads the same globals: if lives remain, it makes this node the
 * current level and opens the army-choice window loaded in Start.
 */
using UnityEngine;

public class lvDian:MonoBehaviour
{
	public GameObject unlock;
	public GameObject now;
	public GameObject locked;
	public GameObject neweff;
	public int thisID=0;
	public tk2dTextMesh shuzi1;
	public tk2dTextMesh shuzi2;
	private tk2dButton tk2dbutton;
	private GameObject chooseUI;

	void Start()
	{

		// Loaded once here so that Onclick only has to instantiate it.
		chooseUI=(GameObject)Resources.Load("UI/ChooseArmyTit");
		tk2dbutton=GetComponent<tk2dButton>();
		// The node that is both current and the newest unlocked level gets the same look as the
		// final branch.
		if(Global.LevelNow==thisID && thisID==Global.LevelUnlock){
			now.SetActive(true);
			unlock.SetActive(false);
			locked.SetActive(false);
			shuzi1.text=thisID.ToString();
			shuzi2.text=thisID.ToString();

		}else if(thisID > Global.LevelUnlock){
			now.SetActive(false);
			unlock.SetActive(false);
			locked.SetActive(true);
			// Disabling the button stops locked nodes from reacting to clicks. Their labels keep
			// whatever text they already had.
			tk2dbutton.enabled=false;
		}else if(thisID < Global.LevelUnlock){
			now.SetActive(false);
			unlock.SetActive(true);
			locked.SetActive(false);
			shuzi1.text=thisID.ToString();
			shuzi2.text=thisID.ToString();
			tk2dSprite sshuzi2=unlock.transform.FindChild("Sprite").GetComponent<tk2dSprite>();
			sshuzi2.color=new Color32(0xe3,0xb7,0x00,0xff);
			shuzi2.scale = new Vector3(0.26f,0.26f,1f);

			// Each star value adds the same fixed slots from the left. For example, "2" fills the
			// first two offsets and "3" fills all three. Any other value, such as "0", adds no
			// stars.
			if(Global.stars["star"+thisID.ToString()]=="3"){
				
				GameObject sstar = (GameObject) Instantiate(Resources.Load("UI/mapStar"));
				sstar.transform.parent = unlock.transform;
				sstar.transform.localPosition =new Vector3(-0.358f,-0.256f,-0.02f);
				GameObject sstar1 = (GameObject) Instantiate(Resources.Load("UI/mapStar"));
				sstar1.transform.parent = unlock.transform;
				sstar1.transform.localPosition =new Vector3(-0.208f,-0.339f,-0.02f);
				GameObject sstar2 = (GameObject) Instantiate(Resources.Load("UI/mapStar"));
				sstar2.transform.parent = unlock.transform;
				sstar2.transform.localPosition =new Vector3(-0.039f,-0.402f,-0.02f);
			}
			if(Global.stars["star"+thisID.ToString()]=="2"){
				GameObject sstar = (GameObject) Instantiate(Resources.Load("UI/mapStar"));
				sstar.transform.parent =unlock.transform;
				sstar.transform.localPosition = new Vector3(-0.358f,-0.256f,-0.02f);
				GameObject sstar1 = (GameObject) Instantiate(Resources.Load("UI/mapStar"));
				sstar1.transform.parent = unlock.transform;
				sstar1.transform.localPosition = new Vector3(-0.208f,-0.339f,-0.02f);
			}
			if(Global.stars["star"+thisID.ToString()]=="1"){
				GameObject sstar = (GameObject) Instantiate(Resources.Load("UI/mapStar"));
				sstar.transform.parent =unlock.transform;
				sstar.transform.localPosition = new Vector3(-0.358f,-0.256f,-0.02f);
			
			}
		}else if(thisID==Global.LevelUnlock){
			now.SetActive(true);
			unlock.SetActive(false);
			locked.SetActive(false);
			shuzi1.text=thisID.ToString();
			shuzi2.text=thisID.ToString();
		}

		// This runs after the state branches. It marks the current level whatever its unlock state
		// is, moving the effect here and enlarging the first label.
		if(thisID==Global.LevelNow){
			gohere();
			shuzi1.scale= new Vector3(0.32f,0.32f,1f);
			shuzi1.transform.localPosition=new Vector3(0.03645611f,-0.2649765f,-0.2000021f);
			tk2dSprite snow = now.GetComponent<tk2dSprite>();
			snow.color=new Color32(0xff,0xc0,0x5b,0xff);

		}
		shuzi2.color=Color.yellow;
		// The copy is made after the text is set, so it shows the same number. Parented under the
		// label with a small offset and a dark colour, it sits behind the label as a shadow.
		GameObject richangdian = Instantiate(shuzi1.gameObject) as GameObject;
		richangdian.transform.parent=shuzi1.transform;
		richangdian.transform.localPosition=new Vector3(0.038f,-0.037f,0.02f);
		richangdian.GetComponent<tk2dTextMesh>().color=new Color32(0x18,0x18,0x18,0xff);
		GameObject richangdian1 = Instantiate(shuzi2.gameObject) as GameObject;
		richangdian1.transform.parent=shuzi2.transform;
		richangdian1.transform.localPosition=new Vector3(0.02433872f,-0.02264214f,0.09999927f);
		richangdian1.GetComponent<tk2dTextMesh>().color=new Color32(0xf9,0x77,0x00,0xff);
	}

	/// <summary>
	/// Reparents neweff under this node, so the effect follows whichever node called this most
	/// recently.
	/// </summary>
	void gohere()
	{
		neweff.transform.parent=transform;
		neweff.transform.localPosition=new Vector3(0,0,2.68f);
	}
	
	void Onclick()
	{
		// Clicks are ignored while another UI window has Global.isUI set.
		if(!Global.isUI){
			//生命<=0
			if(int.Parse(Global.GetItems10(ItemsEnum.Life))<=0){
				Instantiate(Resources.Load("UI/NomoreCampsTit"));
			}else{
				NGUITools.PlaySound(Global.ADO_Click);
				gohere();
				// LevelNow is updated before the window is created, so the stage ID passed to it
				// is this node's.
				Global.LevelNow = thisID;
				GameObject uiobj = Instantiate(chooseUI) as GameObject;
				ChooseArmyTit chooseArmy = uiobj.GetComponent<ChooseArmyTit>();
				chooseArmy.stageID=Global.LevelNow;
			}
		}
	}
}
