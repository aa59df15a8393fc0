/*
 * Holds the values for one item level: attack, stime, lengTime, costs, unlock stage and max level,
 * all set through the constructor. Callers use attackValue as damage or as a multiplier, compare
 * unlockwv with Global.LevelUnlock, and charge useCoins as the price.
 */
using UnityEngine;


public class ItemClass:MonoBehaviour
{
	
	public float attackValue;
	public float stime;
	public float lengTime;
	public int NeedCoins;
	public int unlockwv;
	public int useCoins;
	public int MAXLV;
	
	public ItemClass(float ATK , float Stime , float lengtime, int needCoins = 0 , int unlock=0 , int usecoins = 0, int MAXLv = 0)
	{
		attackValue = ATK;
		stime	= Stime;
		lengTime = lengtime;
		NeedCoins = needCoins;
		
		unlockwv = unlock;
		useCoins = usecoins;
		MAXLV = MAXLv;
	} 
}
