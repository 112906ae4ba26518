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
	// The garages' gold prices: the sheep Daisy, Clara Cupcake, Lambton, Woolsky and Thor; the train, the car and the tank.
	public int GirlCost, CupCakeCost, ConstructCost, WoolskyCost, VikingCost;
	public int TrainCost, CarCost, TankCost;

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
		PanelSelecedChar.GirlCost = GirlCost;
		PanelSelecedChar.CupCakeCost = CupCakeCost;
		PanelSelecedChar.ConstructCost = ConstructCost;
		PanelSelecedChar.WoolskyCost = WoolskyCost;
		PanelSelecedChar.VikingCost = VikingCost;
		PanelSelecedTest.TrainCost = TrainCost;
		PanelSelecedTest.CarCost = CarCost;
		PanelSelecedTest.TankCost = TankCost;
	}
}
