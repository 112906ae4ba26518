using UnityEngine;
using Prime31;

// The vehicle the sheep rides: shows the chosen one of Wagons and sets what goes with it.
// Vehicles in order: 0 Old Lucky (wagon), 1 Farmland Express (train), 2 Red Bandit (car), 3 Blockhunter Mk1 (tank), 4 Juggernaut.
// Each vehicle object carries its TrainAnim (its wheels; isTrain on the train).
public class WagonChosen : MonoBehaviour {

	public GameObject[] Wagons;
	public GameObject[] CharHolders;
	public Camera[] WagonCams;
	public int[] ShotsPerWagon;
	public int[] ShotsPerTutorialStage;
	public int[] CrossHairPerWagon;

	public static int CurWagonSelected;
	public static bool TrainSelected;
	public static GameObject CurCharHold;

	private static WagonChosen Instance;

	void Awake() {
		Instance = this;
		CurCharHold = CharHolders[GameMemory.LastWagonUsed];
	}

	void Start() {
		SetWagon(GameMemory.LastWagonUsed);
	}

	public static void SetWagon(int W) {
		for(int i = 0; i < Instance.Wagons.Length; i++){
			Instance.Wagons[i].SetActive(i == W);
		}
		CurWagonSelected = W;
		GameMemory.LastWagonUsed = W;
		P31Prefs.setInt("LastWagonUsed", W);

		TrainAnim Anim = Instance.Wagons[W].GetComponent<TrainAnim>();
		TrainSelected = Anim.isTrain;
		GUIMaster.Wheel1 = Anim.Wheel1;
		GUIMaster.Wheel2 = Anim.Wheel2;
		GUIMaster.Wheel3 = Anim.Wheel3;
		GUIMaster.Wheel4 = Anim.Wheel4;
		TrainAnim.W1 = Anim.Wheel1;
		TrainAnim.W2 = Anim.Wheel2;
		TrainAnim.W3 = Anim.Wheel3;
		TrainAnim.W4 = Anim.Wheel4;
		GUIMaster.WagonCam = Instance.WagonCams[W];

		Movement.ShotsLeft = Instance.ShotsPerWagon[W];
		Wagon.ThisAmountShots = Instance.ShotsPerTutorialStage[W];
		Movement.CurCrossHair = Instance.CrossHairPerWagon[W];
		Movement.CrossHairRepostion = true;

		// The chosen sheep moves into this vehicle's holder.
		CurCharHold = Instance.CharHolders[W];
		CharacterSelect.SetChar(GameMemory.LastCharUsed);

		if(!GUIMaster.CurrentlyIngame){
			GUIMaster.PlayWheelAnimations();
			if(GUIMaster.WagonMenuSetFirstTime){
				Wagon.CamToMenu();
			}
		}
	}
}
