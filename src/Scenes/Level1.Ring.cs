using UnityEngine;

// Level 1, the ring: the vehicles with their sheep, the camera and the turret the player aims, and what a run builds its stages from.
public static partial class Level1 {

	static readonly string[] VehicleNames = { "OldLucky", "FarmlandExpress", "RedBandit", "Blockhunter", "Juggernaut" };
	static readonly string[] SheepNames = { "Fluffy", "Daisy", "CupCake", "Lambton", "Woolsky", "Thor", "Lady", "Sgt", "Black", "Abralamb", "Shadowhoof" };

	static void BuildRing()
	{
		GameObject world = new GameObject("World");
		// The player rides the track, 15.7 from the middle where the stages rise; it faces outwards, CamX turns it back.
		GameObject player = SceneParts.Child(world, "Player");
		player.transform.localPosition = new Vector3(0, 0, -15.7f);
		player.transform.localEulerAngles = new Vector3(0, 180, 0);
		Movement movement = player.AddComponent<Movement>();
		movement.enabled = false;
		WagonChosen chosen = player.AddComponent<WagonChosen>();
		Wagon wagon = player.AddComponent<Wagon>();
		CharacterSelect characters = player.AddComponent<CharacterSelect>();
		// Shadowhoof's perk throws a ninja star from the player at a block.
		NinjaStarPerk stars = player.AddComponent<NinjaStarPerk>();
		stars.NinjaStarToThrow = Thrown("NinjaStar", "NinjaStar");
		stars.SentNinjaStar = stars.NinjaStarToThrow.AddComponent<NinjaStar>();
		stars.SentNinjaStar.SmokeBomb = Engine.Prefab("SmokeBomb");

		// Aiming: CamX turns (180 looks at the middle), CamY tilts; the camera and the turret turn with them.
		movement.CamX = SceneParts.Child(player, "CamX");
		movement.CamX.transform.localEulerAngles = new Vector3(0, 180, 0);
		Movement.VecStartX = new Vector3(0, 180, 0);
		movement.CamY = SceneParts.Child(movement.CamX, "CamY");
		Movement.MovementAdjust = 1f;
		movement.CameraToUse = GameObject.Find("Camera").GetComponent<Camera>();
		movement.WorldHolder = world;
		GameObject cameraHolder = SceneParts.Child(movement.CamY, "CameraHolder");
		cameraHolder.transform.localPosition = new Vector3(0, 6, -14);
		movement.MainCam = SceneParts.Child(cameraHolder, "MainCamera").AddComponent<Camera>();
		movement.MainCam.gameObject.AddComponent<CameraControl>().ShakePosStartFrom = movement.MainCam.transform.localPosition;
		movement.MainCam.gameObject.AddComponent<Animation>().clip = new AnimationClip("CameraIntro", 1.5f);
		wagon.CamHolder = cameraHolder;
		wagon.GamePosition = new Vector3(0, 3, -6);
		wagon.GameRotation = new Vector3(10, 0, 0);

		// The turret fires from its spawn point: plain balls, and a growing ball for a power shot.
		movement.Turret = SceneParts.Child(movement.CamY, "Turret");
		movement.SpawnLock = SceneParts.Child(movement.Turret, "SpawnLock");
		movement.SpawnLock.transform.localPosition = new Vector3(0, 1.5f, 1);
		ProjActivation launcher = movement.SpawnLock.AddComponent<ProjActivation>();
		launcher.Ball = Thrown("Ball", "Proj");
		launcher.Ball.AddComponent<BallDisappear>();
		launcher.PowerBall = Thrown("PowerBall", "Proj");
		launcher.PowerBall.AddComponent<BallGrow>();
		movement.ProjectileInst = launcher.Ball;
		Movement.CurrentPowerUpEffect = SceneParts.Child(movement.Turret, "PowerUpEffect", false);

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
			wheels.AnimSpeedGame = 1;
			wheels.Wheel1 = Wheel(vehicle, "Wheel1");
			wheels.Wheel2 = Wheel(vehicle, "Wheel2");
			wheels.Wheel3 = Wheel(vehicle, "Wheel3");
			wheels.Wheel4 = Wheel(vehicle, "Wheel4");
			wheels.ChooSource = vehicle.AddComponent<AudioSource>();
			wheels.ChooSource.clip = new AudioClip("Choo", 2f);
			// The plow in front: what the vehicle drives over is picked up, plowed away or, a ball, vanishes.
			vehicle.AddComponent<BoxCollider>().isTrigger = true;
			TrainPlow plow = vehicle.AddComponent<TrainPlow>();
			plow.ProjVanish = true;
			plow.ParticlePuff = Engine.Prefab("PlowPuff");
			plow.ParticlePuffNG = Engine.Prefab("BallPuff");
			plow.PowerShotParticle = SceneParts.Child(vehicle, "PowerShotParticle", false);
			plow.PowerShotParticle2 = SceneParts.Child(vehicle, "PowerShotParticle2", false);
			chosen.Wagons[i] = vehicle;
			chosen.CharHolders[i] = SceneParts.Child(vehicle, "CharHolder");
			chosen.WagonCams[i] = SceneParts.Child(vehicle, "VehicleCam").AddComponent<Camera>();
		}

		characters.CharacterList = new GameObject[SheepNames.Length];
		for (int i = 0; i < SheepNames.Length; i++)
			characters.CharacterList[i] = Engine.Prefab("Sheep" + SheepNames[i]);
		characters.CurrentCharacter = characters.CharacterList[0];
		characters.CharHolder = chosen.CharHolders[0];

		movement.CrossHair = new GameObject[4];
		TweenScale[] pops = new TweenScale[4];
		for (int i = 0; i < 4; i++)
		{
			movement.CrossHair[i] = SceneParts.Child(player, "CrossHair" + i, false);
			pops[i] = movement.CrossHair[i].AddComponent<TweenScale>();
			pops[i].from = new Vector3(1.3f, 1.3f, 1.3f);
			pops[i].duration = 0.2f;
			pops[i].enabled = false;
		}
		movement.CrosshairScaleWagon = pops[0];
		movement.CrosshairScaleTank = pops[1];
		movement.CrosshairScaleCar = pops[2];
		movement.CrosshairScaleTrain = pops[3];
	}

	static Animation Wheel(GameObject vehicle, string name)
	{
		Animation wheel = SceneParts.Child(vehicle, name).AddComponent<Animation>();
		wheel.clip = new AnimationClip("WheelTurn", 1f);
		wheel.wrapMode = WrapMode.Loop;
		return wheel;
	}

	// A prefab that flies: a body with a collider, tagged as the code looks for it.
	static GameObject Thrown(string name, string tag)
	{
		GameObject thrown = Engine.Prefab(name);
		thrown.tag = tag;
		thrown.AddComponent<Rigidbody>();
		thrown.AddComponent<BoxCollider>();
		return thrown;
	}
}
