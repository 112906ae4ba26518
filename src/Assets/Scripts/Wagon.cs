using UnityEngine;

// Moves the camera between its main-menu pose and its in-game pose; holds the shots the
// current vehicle adds per tutorial stage (set by WagonChosen.SetWagon).
public class Wagon : MonoBehaviour {

	public static int ThisAmountShots;
	public GameObject CamHolder;
	public Vector3 GamePosition;
	public Vector3 GameRotation;

	private static Wagon Instance;

	void Awake() {
		Instance = this;
	}

	// Leaving the menu for a run: the menu pose is kept the first time.
	public static void CamSetBack() {
		Transform Cam = Instance.CamHolder.transform;
		if(!GUIMaster.WagonMenuSetFirstTime){
			GUIMaster.WagonMenuSetFirstTime = true;
			GUIMaster.PositionCamMainMenu = Cam.localPosition;
			GUIMaster.RotationCamMainMenu = Cam.localEulerAngles;
		}
		Cam.localPosition = Instance.GamePosition;
		Cam.localEulerAngles = Instance.GameRotation;
	}

	public static void CamToMenu() {
		Transform Cam = Instance.CamHolder.transform;
		Cam.localPosition = GUIMaster.PositionCamMainMenu;
		Cam.localEulerAngles = GUIMaster.RotationCamMainMenu;
	}
}
