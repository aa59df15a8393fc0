/*
 * Manages the row of selected-unit slots, where each slot holds a unit and a weight (gailv) and
 * the slot bars share a fixed pixel span in proportion to those weights. addChacter and
 * removeChacter change one slot and start the refresh coroutine. refresh re-sorts slotList, totals
 * the weights, animates the bar widths and switches the tip text and fight button between
 * not-ready and ready. LateUpdate then lays icons and bars end to end every frame from their
 * current widths. canAdd reports whether a free slot exists and gives feedback when none does.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChooseSlotContainer : MonoBehaviour
{
		
		public int stageID;
		/// <summary>
		/// Percentage held back from the total: the weights must reach 100 - cantfill for the fight
		/// button to enable, so a value of 30 requires 70.
		/// </summary>
		public float cantfill;
		public UISprite zhetiao;
		
		public SelectedSlot originSlot;
		
		public GameObject slotbg;
		
		/// <summary>
		/// Pixel width that a weight of 100 maps to, set in Awake as a fixed fraction of the screen
		/// width.
		/// </summary>
		private float shengyupos;
		
		public UILabel tipsLabel;
		public UIButton fightBtn;
		public UILabel fightBtnlabel;
		
		public LEVELContainer fillChacterConter;
		public UILabel gailvs;
		
		public GameObject slotbarzhe1;
		public GameObject slotContant;

		
		/// <summary>
		/// The order here changes: refresh sorts this list in place, and LateUpdate lays items out
		/// from the last index to the first.
		/// </summary>
		public List<SelectedSlot> slotList = new List<SelectedSlot> ();
		
		private int allgailv;
		
		public int maxChacter = 7;
		/// <summary>
		/// Slot that the iTween callbacks doalpha1 and doalpha2 write to. Each new tween start
		/// overwrites it, so a later refresh redirects any tween that is still running.
		/// </summary>
		private SelectedSlot tepslt;
		
	/// <summary>
	/// True while showcantaddMore is showing its warning. This stops a second run from starting and
	/// saving the warning as the text to restore.
	/// </summary>
	private bool isshowadd;
		
		void Awake ()
		{
			stageID = Global.LevelNow;
		
		cantfill=Global.canfill["Stage"+stageID.ToString()];
			maxChacter = Global.maxChacter ["Stage" + stageID.ToString ()];


			// Removes one slot for each unit below seven, from index 5 downward. For example,
			// maxChacter 5 gives dif 2 and deletes index 5, then index 4. Going downward keeps the
			// next index valid after each RemoveAt.
			int dif=7-maxChacter;
				if (dif > 0) {
						for (int k=0; k< dif; k++) {
								Destroy (slotList [5 - k].gameObject);
								slotList.RemoveAt (5 - k);
						}
				} 
				
				shengyupos=(float)(0.49471830985915494*Screen.width);
		
		}

		void Start ()
		{
				
		// Overlay width is (1 - cantfill/100) times a fraction of the screen width, so cantfill 30
		// uses 0.7 of that fraction. The overlay is anchored to slotContant.
		zhetiao.width=(int)((1-cantfill/100)*(0.5017605633802817*Screen.width));
				zhetiao.leftAnchor.Set (slotContant.transform, 0, 0);
				zhetiao.topAnchor.Set (slotContant.transform, 0.16f, 0);
				zhetiao.bottomAnchor.Set (slotContant.transform, 0, 0);
				
				// Moves the marker along x by the same (1 - cantfill/100) factor of a screen-width
				// fraction.
				slotbarzhe1.transform.localPosition=new Vector3((1-cantfill/100)*0.48679578f*Screen.width,-0.9999962f,0);
				
		}

		public void addChacter (Chacter chater, int g)
		{
				// Takes the first slot whose unit is None. One must exist, which is what canAdd
				// checks.
				SelectedSlot slt = null;
				foreach (SelectedSlot stl in slotList) {
						if (stl.chacter == Chacter.None) {
								slt = stl;
								break;
						}
				}
				slt.init (chater, g);
				slt.tiao.color = Global.ChacterColor [chater];
				// Pins the bar's top and bottom 11 pixels inside slotbg.
				slt.tiao.topAnchor.target = slotbg.transform;
				slt.tiao.topAnchor.absolute = -11;
				slt.tiao.bottomAnchor.target = slotbg.transform;
				slt.tiao.bottomAnchor.absolute = 11;
				StartCoroutine (refresh (chater));
		}

		/// <summary>
		/// Only the first slot holding that unit is cleared; if no slot holds it, nothing happens.
		/// </summary>
		public void removeChacter (Chacter chater, int g)
		{
				SelectedSlot slt = null;
				foreach (SelectedSlot stl in slotList) {
						if (stl.chacter == chater) {
								slt = stl;
								break;
						}
				}
				if (slt != null) {
						// The slot is marked empty here. refresh calls init on it once its shrink
						// tween has started.
						slt.chacter = Chacter.None;
						StartCoroutine (refresh (chater, false, slt));
				}
		}

		public IEnumerator refresh (Chacter addchater, bool isadd = true, SelectedSlot delslot = null)
		{
				// Sorts by gailv in ascending order, but swaps only when slot i holds a unit. It
				// also totals every weight into allgailv, empty slots included.
				allgailv = 0;
				for (int i=0; i<slotList.Count; i++) {
						for (int j=i+1; j<slotList.Count; j++) {
								if (slotList [i].chacter != Chacter.None) {
										if (slotList [i].gailv > slotList [j].gailv) {
												SelectedSlot poptep = slotList [i];
												slotList [i] = slotList [j];
												slotList [j] = poptep;
										}
								}

						}
						allgailv += slotList [i].gailv;
				}
				// Icons step 56 apart from x = 13, starting at the last index, so the highest
				// weight lands leftmost. LateUpdate re-lays positions every frame from the actual
				// widths.
				float lastIcoPos = 13;
				float lastpos = 0;
				if (isadd) {
						for (int i=slotList.Count - 1; i>=0; i--) {
								slotList [i].transform.localPosition = new Vector3 (lastIcoPos, slotList [i].transform.localPosition.y, slotList [i].transform.localPosition.z);
								lastIcoPos += 56;
								
								slotList [i].tiao.transform.parent = slotbg.transform;
								if (slotList [i].chacter != addchater) {
										// While the total fits, a bar gets shengyupos * gailv/100.
										// Once the total exceeds 100 - cantfill, every bar is
										// scaled by iit so the bars fill exactly that share. For
										// example, with cantfill 20 and a total of 100, iit is 0.8
										// and a weight of 50 gets 0.4 * shengyupos.
										if (allgailv <= 100 - cantfill) {
												slotList [i].tiao.width = (int)(shengyupos * (slotList [i].gailv / 100f));
												lastpos = lastpos + shengyupos * (slotList [i].gailv / 100f) + 1;
										} else {
												float  iit = (100 - cantfill) / allgailv;
												
												slotList [i].tiao.width = (int)(shengyupos * iit * (slotList [i].gailv / 100f));
												lastpos += shengyupos * iit * (slotList [i].gailv / 100f);
										}
								} else {
										// The newly added unit's bar grows from 0 to its width in
										// 0.28 s, and its icon grows from 0 to 48 in 0.2 s. Both
										// go through doalpha1 and doalpha2 on tepslt.
										float twitdh = 0;
										if (allgailv <= 100 - cantfill) {
												twitdh = (int)(shengyupos * (slotList [i].gailv / 100f));
												lastpos = lastpos + shengyupos * (slotList [i].gailv / 100f) + 1;
										} else {
												float  iit = (100 - cantfill) / allgailv;
												
												twitdh = (int)(shengyupos * iit * (slotList [i].gailv / 100f));
												lastpos += shengyupos * iit * (slotList [i].gailv / 100f);
										}
										tepslt = slotList [i];
										iTween.ValueTo (gameObject, iTween.Hash ("from", 0f, "to", twitdh, "time", 0.28f, "onupdate", "doalpha1", "EaseType", "easeOutCubic"));
										iTween.ValueTo (gameObject, iTween.Hash ("from", 0f, "to", 48, "time", 0.2f, "onupdate", "doalpha2", "EaseType", "easeOutBack"));
										
								}
						}
				} else {
						// Shrinks the removed bar to 0 in 0.18 s, then empties the slot, re-sorts
						// all slots without the empty check and recomputes the total.
						tepslt = delslot;
						iTween.ValueTo (gameObject, iTween.Hash ("from", delslot.tiao.width, "to", 0, "time", 0.18f, "onupdate", "doalpha1", "EaseType", "easeOutCubic"));
						
		
						delslot.init (Chacter.None, 0);
						allgailv = 0;
						for (int i=0; i<slotList.Count; i++) {
								for (int j=i+1; j<slotList.Count; j++) {
										if (slotList [i].gailv > slotList [j].gailv) {
												SelectedSlot poptep = slotList [i];
												slotList [i] = slotList [j];
												slotList [j] = poptep;
										}
								}
								allgailv += slotList [i].gailv;	
						}
						// Each slot's bar tweens to its new width over 0.1 s, using the same
						// scaling rule as the add branch.
						for (int i=slotList.Count - 1; i>=0; i--) {
								slotList [i].transform.localPosition = new Vector3 (lastIcoPos, slotList [i].transform.localPosition.y, slotList [i].transform.localPosition.z);
								lastIcoPos += 56;
								slotList [i].tiao.transform.parent = slotbg.transform;
								float twitdh = 0;
								if (allgailv <= 100 - cantfill) {
										twitdh = (int)(shengyupos * (slotList [i].gailv / 100f));
								} else {
										float iit = (100 - cantfill) / allgailv;
										twitdh = (int)(shengyupos * iit * (slotList [i].gailv / 100f));
								}
				
								TweenWidth.Begin (slotList [i].tiao, 0.1f, (int)twitdh);
						}
						// Hides the removed bar 0.16 s after its shrink starts.
						yield return new WaitForSeconds (0.16f);
						delslot.tiao.gameObject.SetActive (false);
				}
				
				// Reaching exactly 100 - cantfill counts as ready. With cantfill 30, a total of 69
				// disables the button and 70 enables it.
				if (allgailv < 100 - cantfill) {
						tipsLabel.text = Localization.Get ("needmoreUnit");
						tipsLabel.color = new Color32 (255, 255, 0, 255);
						gailvs.color=new Color32(238,0,0,255);
						fightBtn.disabledColor= new Color32 (102, 102, 102, 255);
						fightBtn.isEnabled = false;
						fightBtnlabel.text = Localization.Get ("notReady");
						fightBtnlabel.effectColor= Color.white;
				} else {
						tipsLabel.text = Localization.Get ("UnitReady");
						tipsLabel.color = new Color32 (52, 255, 0, 255);
						gailvs.color=new Color32(29,142,0,255);
						fightBtn.isEnabled = true;
						fightBtnlabel.text = Localization.Get ("next");
						fightBtnlabel.effectColor= Color.yellow;
				}
				
				Debug.Log (allgailv);
				fillChacterConter.setLevelTiao (slotList.Count, maxChacter);
				// Shows the total against the needed amount, for example "45 / 70".
				gailvs.text = allgailv.ToString () + " / " + (100 - cantfill).ToString ();
		yield return new WaitForSeconds(0.1f);
		}

		/// <summary>
		/// iTween onupdate target for the icon width tween. It is called by name, so renaming it
		/// breaks the tween.
		/// </summary>
		void doalpha2 (float val)
		{
				tepslt.mainSpire.width = (int)val;
		}

		/// <summary>
		/// iTween onupdate target for the bar width tweens, also called by name.
		/// </summary>
		void doalpha1 (float val)
		{
				tepslt.tiao.width = (int)val;
		}

		/// <summary>
		/// Places icons and bars end to end each frame, from the last index, using each item's
		/// current width. Tweens in progress therefore push their neighbours along.
		/// </summary>
		void LateUpdate ()
		{
				float lastIcoPos = 13;
				float lasttiaopos = 6;
				for (int i=slotList.Count - 1; i>=0; i--) {
						slotList [i].transform.localPosition = new Vector3 (lastIcoPos, slotList [i].transform.localPosition.y, slotList [i].transform.localPosition.z);
						lastIcoPos += slotList [i].mainSpire.width;

						slotList [i].tiao.transform.localPosition = new Vector3 (lasttiaopos, slotList [i].tiao.transform.localPosition.y, slotList [i].tiao.transform.localPosition.z);
						lasttiaopos += slotList [i].tiao.width;
						}
	
				
		}
		
		private IEnumerator showcantaddMore(){
			isshowadd=true;
			// Saves the current tip text and colour and restores them after the two-second
			// warning.
			string oristr=tipsLabel.text;
			Color oricolor=tipsLabel.color;
			tipsLabel.text=Localization.Get("cantAdd");
			tipsLabel.color=Color.red;
			yield return new WaitForSeconds(2);
			tipsLabel.text=oristr;
			tipsLabel.color=oricolor;
			isshowadd=false;
		}

		/// <summary>
		/// Returns true when any slot is empty. When isstart is false and there is no room, it
		/// punches the level container, plays the error sound and shows the warning, unless a
		/// warning is already up.
		/// </summary>
		public bool canAdd (bool isstart = false)
		{
				bool ck = false;
				foreach (SelectedSlot stl in slotList) {
						if (stl.chacter == Chacter.None) {
								ck = true;
								break;
						}
				}
				if (ck) {
						ck = true;
				} else {
						ck = false;
						if (!isstart) {
								iTween.PunchScale (fillChacterConter.gameObject, new Vector3 (0.6f, 0.6f, 0.1f), 1);
								NGUITools.PlaySound (Global.ADO_menuERR);
								if(!isshowadd){
									StartCoroutine("showcantaddMore");
								}
						}
				}
				return ck;
		}
}
