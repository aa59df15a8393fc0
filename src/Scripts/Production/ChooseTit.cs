/*
 * Drives the unit-selection popup. On Start it sizes its panels to the screen, grows in with a
 * tween, disables other UI cameras and puts its own on top, and shows the card objects listed for
 * the stage. Add and remove requests pass straight to ChooseSlotContainer. goNext saves the chosen
 * units, then either slides the camera across or starts the fight, which loads the next scene
 * through a loader prefab. close shrinks the panels; when that finishes, it re-enables the deepest
 * remaining UI camera and destroys this object.
 */
using UnityEngine;
using System.Collections;

public class ChooseTit : MonoBehaviour
{
		public UIWidget container;
		public UIWidget BuyItemContainer;
		
		public UICamera uic;

		/// <summary>
		/// Every UICamera found at Start. Behitdone uses this list to pick which camera to
		/// re-enable.
		/// </summary>
		public UICamera[] Array;

		/// <summary>
		/// Highest depth seen at Start among cameras whose name lacks "teach".
		/// </summary>
		private float max = 0;

		private Camera uca;
		
		public int stageID;
		
		public UISprite Cbg;
		public UISprite buybg;

		public ChooseSlotContainer slotContainer;

		private AudioSource _AudioSource;

		public UITable itemsTable;

		public Camera cam;
	
		public UIScrollView uiview;
		
		public GameObject Card_Invalid;
		public GameObject Card_Hourglass;
		public GameObject Card_Glod;
		public GameObject Card_Boom;
		public GameObject Card_Trick;
		public GameObject Card_Backup;
		public GameObject Card_Frozen;
		public GameObject Card_Armageddon;
		public UITable cardtb;
		
		public UIRoot ruiroot;
		
		private int screenW;
		
		private int screenH;
		
		void Awake(){
		}
		
		void Start ()
		{
				ruiroot=GetComponent<UIRoot>();
				screenW=Screen.width;
				screenH=Screen.height;
				
				container.width = Screen.width;
				container.height = Screen.height;
				Cbg.width = container.width;
				BuyItemContainer.width = Screen.width;
				BuyItemContainer.height = Screen.height;
				buybg.width=BuyItemContainer.width;
		// Strips the "(Clone)" suffix left by Instantiate.
		name = name.Replace ("(Clone)", string.Empty);
				// Starts almost at zero scale so the tween below can grow it to full size in 0.2
				// s.
				container.transform.localScale = new Vector3 (0.01f, 0.01f, 0.01f);
				
				// Disables every UI camera whose name lacks "teach" and remembers the highest
				// depth. uic may be disabled here too; it is re-enabled just after with depth max
				// + 1 so it draws on top.
				Array = (UICamera[])FindObjectsOfType(typeof(UICamera));
				foreach (UICamera ck in Array) {
						if (ck.name.IndexOf ("teach") == -1) {
								if (ck.GetComponent<Camera> ().depth > max) {
										max = ck.GetComponent<Camera> ().depth;
								}
								ck.enabled = false;
						}
						
				}

				uic.enabled = true;
				uca = uic.GetComponent<Camera> ();
				uca.depth = max + 1;
				LeanTween.scale (container.gameObject, new Vector3 (1, 1, 1), 0.2f).setEase (LeanTweenType.easeOutBack).setOnComplete (tcom);
				
				Global.isUI = true;

				// Each card object is enabled only if the stage's card list contains that enum
				// name.
				if (Global.stagecard ["Stage" + stageID.ToString ()].Contains (Chacter.Card_Invalid.ToString ())) {
						Card_Invalid.SetActive (true);
				}
				if (Global.stagecard ["Stage" + stageID.ToString ()].Contains (Chacter.Card_Hourglass.ToString ())) {
						Card_Hourglass.SetActive (true);
				}
				if (Global.stagecard ["Stage" + stageID.ToString ()].Contains (Chacter.Card_Glod.ToString ())) {
						Card_Glod.SetActive (true);
				}
				if (Global.stagecard ["Stage" + stageID.ToString ()].Contains (Chacter.Card_Boom.ToString ())) {
						Card_Boom.SetActive (true);
				}
				if (Global.stagecard ["Stage" + stageID.ToString ()].Contains (Chacter.Card_Trick.ToString ())) {
						Card_Trick.SetActive (true);
				}
				if (Global.stagecard ["Stage" + stageID.ToString ()].Contains (Chacter.Card_Backup.ToString ())) {
						Card_Backup.SetActive (true);
				}
				if (Global.stagecard ["Stage" + stageID.ToString ()].Contains (Chacter.Card_Frozen.ToString ())) {
						Card_Frozen.SetActive (true);
				}
				if (Global.stagecard ["Stage" + stageID.ToString ()].Contains (Chacter.Card_Armageddon.ToString ())) {
						Card_Armageddon.SetActive (true);
				}
				Global.blurBg ();
				Global.CloseBanner ();
				
				cardtb.Reposition ();
				
				
				// Fixes the UI root to the screen width and a 0.56 height ratio, so a width of
				// 1920 gives 1075. Both panels are then resized to match.
				ruiroot.manualWidth=Screen.width;
				ruiroot.fitWidth=true;
				ruiroot.manualHeight=(int)(ruiroot.manualWidth*0.56f);
				ruiroot.fitHeight=true;
				
				BuyItemContainer.width = container.width = Screen.width;
				BuyItemContainer.height = container.height = ruiroot.manualHeight;
				Cbg.width = container.width;
				buybg.width=BuyItemContainer.width;
				StartCoroutine ("winCam");
		}
		
		public void doshop ()
		{
				NGUITools.PlaySound (Global.ADO_Click);
				
				shop shp=((GameObject)Instantiate (Resources.Load ("steam/Shop"))).GetComponent<shop> ();
				shp.shopType = 0;
		}
		
		IEnumerator winCam(){
			while(true){
		yield return new WaitForSeconds(0.5f);
			}
		}
		
		void tcom ()
		{
				cardtb.Reposition ();
		}
		
		public void goNext ()
		{
				// Rebuilt from scratch each time. Every slot is written in slotList's current
				// sorted order, with empty ones stored as "None".
				Global.ChoosenArmy.Clear ();
				foreach (SelectedSlot stl in slotContainer.slotList) {
						Global.ChoosenArmy.Add (stl.chacter.ToString ());
				}
				ES2.Save (Global.ChoosenArmy, "Global.png?tag=ChoosenArmy"+IndexGreatUUID.jiamistr);
				
				// Past level 3, the camera slides to x = 3000 instead of going straight to the
				// fight; goBack slides it back to 0.
				if (Global.LevelNow > 3) {
						NGUITools.PlaySound (Global.ADO_Click);
						LeanTween.moveLocalX (cam.gameObject, 3000, 0.3f).setEase (LeanTweenType.easeInBack);
				} else {
						goFight ();
				}
				
				itemsTable.Reposition ();
				uiview.ResetPosition ();
				
		}
		
		public void goFight ()
		{
				// Resets the three boost multipliers to 1 before the battle.
				Global.videoBoostSPD = 1;
				Global.videoBoostATK = 1;
				Global.videoBoostHP = 1;
				
				_AudioSource = GameObject.Find ("AudioSource").GetComponent<AudioSource> ();


				if (Global.MusicEff) {
						// Fades the music source to zero volume over 0.5 s when music effects are
						// on.
						iTween.AudioTo (_AudioSource.gameObject, 0, 1, 0.5f);
				}
				NGUITools.PlaySound (Global.ADO_Click);
				NGUITools.PlaySound (AudioSourceScript.Audiolib.haojiaoSd);
				uic.enabled = false;
		// The target scene is assigned before the loader prefab is created.
		loadingCamera.nextSense="gameSenseTEST";
		Instantiate (Resources.Load ("loadingCamera"));
				
		}
		
		public void goBack ()
		{
				NGUITools.PlaySound (Global.ADO_Click);
				LeanTween.moveLocalX (cam.gameObject, 0, 0.3f).setEase (LeanTweenType.easeInBack);
		}
		
		public void addarmy (Chacter cht, int g)
		{
				
				slotContainer.addChacter (cht, g);
		
		}
		
		public void removerarmy (Chacter cht, int g)
		{
				slotContainer.removeChacter (cht, g);
		}
		
		public bool canAdd(bool isstart=false){
				return slotContainer.canAdd(isstart);
		}

		public void close ()
		{
			NGUITools.PlaySound (Global.ADO_menuCancel);
				closeTit ();
				Global.blurBgCancen ();
				Global.StopRec ();
		}

		void closeTit ()
		{
				// Only the main container's shrink calls Behitdone; both shrinks take 0.2 s.
				LeanTween.scale (container.gameObject, new Vector3 (0, 0, 1), 0.2f).setEase (LeanTweenType.easeInBack).setOnComplete (Behitdone);
				LeanTween.scale (BuyItemContainer.gameObject, new Vector3 (0, 0, 1), 0.2f).setEase (LeanTweenType.easeInBack);
		}
		
		void Behitdone ()
		{
				container.gameObject.SetActive (false);
				// Drops this camera to depth -1. Because depthMax starts at -1 and the test below
				// is strict, neither this camera nor any camera at depth -1 or lower can be
				// chosen.
				uic.GetComponent<Camera> ().depth = -1;
				float depthMax = -1;
				UICamera nextCam = null;
				// Skips destroyed cameras and those on this object, then enables the one with the
				// highest depth.
				foreach (UICamera ck in Array) {
						if (ck != null) {
								if (ck.gameObject.GetInstanceID () != gameObject.GetInstanceID ()) {
										
										if (depthMax < ck.GetComponent<Camera> ().depth) {
												depthMax = ck.GetComponent<Camera> ().depth;
												nextCam = ck;
										}
								}
						}
				
				}
				if (nextCam != null) {
						nextCam.enabled = true;
				}
				Global.isUI = false;
				Global.ShowBanner ();
				Destroy (gameObject);
		}
}
