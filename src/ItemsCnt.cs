/*
 * Shows one character's card in the army picker: stats read from the saved slot string, a
 * probability bar, and whether the character is in the chosen army. Start fills the labels and
 * registers the card with the ChooseTit container when it was already chosen and the container
 * accepts it. It then tints the card normal or gray. beClick keeps isSelected, the toggle and the
 * container's list in step, adding or removing the same integer-cast gailv value.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ItemsCnt : MonoBehaviour {
	public Chacter chacter ;
	public UISprite ico ;
	public UILabel ATKvalue ;
	public UILabel DEFvalue ;
	public UILabel HPvalue ;
	public UILabel SPDvalue ;
	public UILabel CRIvalue ;
	public UILabel gailvValue ;
	public UISprite gallvtiao ;
	public UIToggle clickChoose ;
	public bool isSelected ;
	public float gailv ;
	public ChooseTit mainContainer;
	public List<UISprite> allchild = new List<UISprite>();
	public List<UILabel> allLabel = new List<UILabel>();
	public Shader shaderNormal ;
	public Shader shaderGray ;
	
	// Use this for initialization
	void Start () {
		// GetComponentsInChildren also returns this object's own transform. The sprite named
		// "gougou" and the label named "GailvLabel" are left out so the tinting never recolours
		// them.
		foreach (Transform sprit in   this.GetComponentsInChildren<Transform>()) {
			if(sprit.gameObject.GetComponent<UISprite>()!=null){
				UISprite spri = sprit.gameObject.GetComponent<UISprite>();
				if(spri!=null && sprit.gameObject.name!="gougou"){
					allchild.Add(spri);
				}
			}
			if(sprit.gameObject.GetComponent<UILabel>()!=null){
				UILabel spri = sprit.gameObject.GetComponent<UILabel>();
				if(spri!=null && sprit.gameObject.name!="GailvLabel"){
					allLabel.Add(spri);
				}
			}
		}
			ico.spriteName = chacter.ToString()+"112";
			// The slot string is comma-separated. Its six fields are the levels passed to the ATK,
			// DEF, HP, SPD, CRI and gailv tables, and each table's x value is what gets shown.
			string prams = Global.CharactersSlot [chacter.ToString()].ToString();
			string[] data = prams.Split(',');
		if(data.Length>0){
			// A first field of -1 hides the card.
			if(int.Parse(data[0])==-1)
				this.gameObject.SetActive(false);
			ATKvalue.text = (AttackValues.getData(chacter , int.Parse( data[0]))).x.ToString() ;
			DEFvalue.text = (DefenseValues.getData(chacter , int.Parse( data[1]))).x.ToString() ;
			HPvalue.text = ( HPValues.getData(chacter , int.Parse( data[2]))).x.ToString() ;
			SPDvalue.text = (SpeedValues.getData(chacter , int.Parse( data[3]))).x.ToString() ;
			CRIvalue.text = (CRIValues.getData(chacter , int.Parse( data[4]))).x.ToString()+"%" ;
			gailv = gailvValues.getData(chacter , int.Parse( data[5])).x ;
			// The bar is full at 40; for example, gailv 10 gives a fill of 0.25.
			gallvtiao.fillAmount = gailv / 40 ;

			gailvValue.text = gailv.ToString() ;
			gallvtiao.color = (Color)Global.ChacterColor[chacter];
		}
		
			if(Global.ChoosenArmy.Contains(chacter.ToString()) && mainContainer.canAdd(true)){
				isSelected = true ;
				clickChoose.value = true ;
		 
			// The cast truncates gailv, for example 12.7 becomes 12, and beClick removes the same
			// truncated value.
			mainContainer.addarmy(chacter , (int)gailv);
				setNormal() ;
			}else{
				isSelected = false ;
				clickChoose.value = false ;
		 
				setGary() ;
		}

		// Width scales from a 1136-pixel reference, so 2272 pixels wide gives 240. The height set
		// here is replaced below by one scaled from 640, so 1136x640 gives 120x110.
		clickChoose.gameObject.GetComponent<BoxCollider>().size = new Vector3((float)(Screen.width / 1136.00 * 120.00 ),110 , 1) ;


		BoxCollider box ;
		box = clickChoose.GetComponent<BoxCollider> () ;
		box.size = new Vector3(Screen.width / 1136.0f * 120f, (Screen.height / 640.0f) * 110.0f, 1f);

	}
		
	public void setNormal(){
		foreach(UISprite isp in allchild){
		 	isp.color = Color.white;
		}
		foreach(UILabel labl in allLabel){
			labl.color =(Color) new Color32(84,0,0,255);
		}

		// The bar colour is set after the loop so it overrides the white tint if the bar was among
		// the collected sprites.
		gallvtiao.color = (Color)Global.ChacterColor[chacter];
	}
	public void setGary(){
		foreach(UISprite isp in allchild){
			isp.color = new Color(0.4f,0.01f,0.4f) ;
		}
		foreach(UILabel labl in allLabel){
			labl.color = Color.gray;
		}
	}

	//Items Click
	public void beClick(){
		 
		iTween.PunchScale(this.gameObject ,new Vector3(0.1f , 0.1f , 0.1f) , 0.6f ) ;


		// This only acts when the toggle's value differs from isSelected. Here a deselect removes
		// the character from the container and grays the card.
		if( isSelected && isSelected != clickChoose.value){
					clickChoose.GetComponent<UIWidget>().alpha = 1;
			clickChoose.value = false;
			isSelected = false ;
		 
			mainContainer.removerarmy(chacter , (int)gailv);

		    NGUITools.PlaySound (Global.ADO_Click);
			setGary() ;
		}else if(!isSelected && isSelected != clickChoose.value) {
			// A new selection is kept only if the container accepts it; otherwise the toggle is
			// turned back off.
			if(mainContainer.canAdd(false)){
						  clickChoose.GetComponent<UIWidget>().alpha = 1;
				clickChoose.value = true;
				isSelected = true ;
			 
				mainContainer.addarmy(chacter , (int)gailv);

				NGUITools.PlaySound (Global.ADO_Click);
				setNormal() ;
				AudioSourceScript.Audiolib.playOutSounds(chacter,0);
			}else{
				clickChoose.value = false ;
			}

		}

	}


}
