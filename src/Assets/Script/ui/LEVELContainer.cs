/*
 * Draws a level bar made of a left cap, middle segments and a right cap inside a UITable, and
 * marks the first levelNow pieces as filled. The pieces stay in itemlist across calls, so repeated
 * refreshes reuse the same sprites and extra middle segments are cloned only once.
 */
using UnityEngine;
using System.Collections.Generic;
public class LEVELContainer : MonoBehaviour {
	public UISprite tiao;//第一个图块！
	public UISprite Left; 
	public UISprite Right;
	public UISprite Item;
	public UITable tb;
	//等级始终从0开始
	//控制每个武器的锤子的等级！情况下list！！！！不同的items锤子位置不一样！
	private List<UISprite> itemlist  = new List<UISprite>();//用来存储 键盘锤子的ico！用来更换图片！徽章！
	void Start () {
	}
	/// <summary>
	/// For example, levelMax 6 becomes 5, giving Left, Item, I0, I1, Right, and levelNow 3 fills
	/// Left, Item and I0. A later call with the same max adds nothing because the list already
	/// holds 5.
	/// </summary>
	public void setLevelTiao(int levelNow,int levelMax){
		if(Item == null){//副本没有每个item储存了第一个物体，所以只要这个变量为空 我们知道没有设置那个item
			return ;
		}
		levelMax--;//之前数据是0123 现在是 1234 
		if(!itemlist.Contains(Left)){
			itemlist.Add(Left);
		}
		if(!itemlist.Contains(Item)){
			itemlist.Add(Item);
		}
		// Bars of four or fewer levels keep just the three built-in pieces.
		if(levelMax>3 && itemlist.Count<levelMax){
			for(int i=0;i<levelMax-3;i++){
				GameObject tempItem =  ((GameObject)Instantiate(Item.gameObject));
				tempItem.transform.parent = tb.transform;
				tempItem.transform.localScale = Vector3.one;
				tempItem.name = "I" + i;
				itemlist.Add(tempItem.GetComponent<UISprite>());
			}
		}
		if(!itemlist.Contains(Right)){
			itemlist.Add(Right);
		}
		// Filled pieces keep their shape by sprite name: the left and right caps get their own
		// filled sprites, and everything else gets LvF.
		for(int i=0;i<levelNow;i++){//锤子等级始终从0开始！
			if(itemlist[i].spriteName.IndexOf("LvLeft") != -1){
				itemlist[i].spriteName =  "LvLeftF";
			}else if(itemlist[i].spriteName.IndexOf("LvRight") != -1){
				itemlist[i].spriteName =  "LvRightF";
			}else{
				itemlist[i].spriteName = "LvF";
			}
		}
		tb.Reposition();
		tb.gameObject.SetActive(false);
		tb.gameObject.SetActive(true);
	}
}
