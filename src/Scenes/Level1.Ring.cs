using UnityEngine;

// Level 1, the ring: the vehicles with their sheep, the camera and what a run builds its stages from.
public static partial class Level1 {

	static readonly string[] VehicleNames = { "OldLucky", "FarmlandExpress", "RedBandit", "Blockhunter", "Juggernaut" };
	static readonly string[] SheepNames = { "Fluffy", "Daisy", "CupCake", "Lambton", "Woolsky", "Thor", "Lady", "Sgt", "Black", "Abralamb", "Shadowhoof" };

	static void BuildRing()
	{
		GameObject world = new GameObject("World");
		GameObject player = SceneParts.Child(world, "Player");
		Movement movement = player.AddComponent<Movement>();
		WagonChosen chosen = player.AddComponent<WagonChosen>();
		Wagon wagon = player.AddComponent<Wagon>();
		CharacterSelect characters = player.AddComponent<CharacterSelect>();

		GameObject cameraHolder = SceneParts.Child(player, "CameraHolder");
		cameraHolder.transform.localPosition = new Vector3(0, 6, -14);
		movement.MainCam = SceneParts.Child(cameraHolder, "MainCamera").AddComponent<Camera>();
		movement.MainCam.gameObject.AddComponent<CameraControl>();
		wagon.CamHolder = cameraHolder;
		wagon.GamePosition = new Vector3(0, 3, -6);
		wagon.GameRotation = new Vector3(10, 0, 0);

		chosen.Wagons = new GameObject[VehicleNames.Length];
		chosen.CharHolders = new GameObject[VehicleNames.Length];
		chosen.WagonCams = new Camera[VehicleNames.Length];
		chosen.ShotsPerWagon = new int[] { 7, 7, 8, 8, 10 };
		chosen.ShotsPerTutorialStage = new int[] { 3, 3, 3, 3, 3 };
		chosen.CrossHairPerWagon = new int[] { 0, 3, 2, 1, 1 };
		for (int i = 0; i < VehicleNames.Length; i++)
		{
			GameObject vehicle = SceneParts.Child(player, VehicleNames[i]);
			TrainAnim wheels = vehicle.AddComponent<TrainAnim>();
			wheels.isTrain = i == 1;
			wheels.Wheel1 = Wheel(vehicle, "Wheel1");
			wheels.Wheel2 = Wheel(vehicle, "Wheel2");
			wheels.Wheel3 = Wheel(vehicle, "Wheel3");
			wheels.Wheel4 = Wheel(vehicle, "Wheel4");
			chosen.Wagons[i] = vehicle;
			chosen.CharHolders[i] = SceneParts.Child(vehicle, "CharHolder");
			chosen.WagonCams[i] = SceneParts.Child(vehicle, "VehicleCam").AddComponent<Camera>();
		}

		characters.CharacterList = new GameObject[SheepNames.Length];
		for (int i = 0; i < SheepNames.Length; i++)
			characters.CharacterList[i] = Engine.Prefab("Sheep" + SheepNames[i]);

		movement.CrossHair = new GameObject[4];
		for (int i = 0; i < 4; i++)
			movement.CrossHair[i] = SceneParts.Child(player, "CrossHair" + i, false);
	}

	static Animation Wheel(GameObject vehicle, string name)
	{
		Animation wheel = SceneParts.Child(vehicle, name).AddComponent<Animation>();
		wheel.clip = new AnimationClip("WheelTurn", 1f);
		return wheel;
	}
}
