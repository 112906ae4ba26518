using UnityEngine;

// The shop's prices, set in the inspector and read through the statics.
public class Prices : MonoBehaviour {

	public int CowGoldStart;
	public int CowGoldPerLevel;
	public int[] CowUP;
	public int zappercost;
	public int Powercost;
	public int pigcost;
	public int skipmissioncost;

	public static int SCowGoldStart;
	public static int SCowGoldPerLevel;
	public static int[] SCowUP;
	public static int Szappercost;
	public static int SPowercost;
	public static int Spigcost;
	public static int Sskipmissioncost;

	void Awake()
	{
		SCowGoldStart = CowGoldStart;
		SCowGoldPerLevel = CowGoldPerLevel;
		SCowUP = CowUP;
		Szappercost = zappercost;
		SPowercost = Powercost;
		Spigcost = pigcost;
		Sskipmissioncost = skipmissioncost;
	}
}
