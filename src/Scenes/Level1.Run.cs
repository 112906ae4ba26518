/*
 * Wires the run onto objects that must already exist: GameCentral, the Camera's GUIMaster, and the
 * Player and World that BuildRing makes. BuildRun fills the screens first, then the stages and
 * cows, then links CheckingBlocks and the track pickups, reusing one pair of block materials for
 * both. Many GUIMaster fields are set and read by name through Set and Get, with names built from
 * a number and a screen suffix. A field that does not match therefore fails only when the scene is
 * built. Modules, blocks, cows and pickups come from short specs and helpers that return the
 * object they made, so calls can be chained.
 */
using UnityEngine;

// Level 1, a run: the HUD, the briefing, pause and end screens with their timers, the floor the
// stages rise on, the block modules, the cows, the fill objects and the pickups on the track.
public static partial class Level1 {

	static partial void BuildRun()
	{
		GameObject central = GameObject.Find("GameCentral");
		GUIMaster gui = GameObject.Find("Camera").GetComponent<GUIMaster>();
		// GameObject.Find returns null when Player is missing, so BuildRing must have run first;
		// otherwise GetComponent here throws.
		Movement movement = GameObject.Find("Player").GetComponent<Movement>();
		gui.CameraPart = movement.MainCam;

		BuildHud(gui, movement);
		BuildTimers(gui);
		BuildBriefing(gui);
		BuildPause(gui);
		BuildEndScreen(gui);
		// BuildStages also looks up World and the Player's NinjaStarPerk, both made by BuildRing.
		BuildStages(central.GetComponent<Placement>());
		BuildCows(central.GetComponent<CowMasterList>());

		CheckingBlocks checking = central.GetComponent<CheckingBlocks>();
		checking.Normal = new Material("Wood");
		checking.MetalNorm = new Material("Metal");
		checking.NoticeMat = new Material("WoodToppled");
		checking.NoticeMatMetal = new Material("MetalToppled");
		checking.MainCam = movement.MainCam.gameObject;
		checking.ZapPoof = Engine.Prefab("ZapPoof");
		checking.StageClearPanel = gui.GameStageClear;
		checking.StageClearPanelPerfect = gui.GameStageClearPerfect;
		// These are static, so they are shared by every CheckingBlocks. EndGameTimer's 4 matches
		// the normal end timer's starting label "4" and the bar timer's StartTime.
		CheckingBlocks.ShotsAddedPerRound = 2;
		CheckingBlocks.GoldPerRound = 10;
		CheckingBlocks.EndGameTimer = 4;
		// Index 0 is the wood material and index 1 the metal one, the same Material objects
		// CheckingBlocks holds as Normal and MetalNorm.
		central.GetComponent<Placement>().MaterialChoices = new Material[] { checking.Normal, checking.MetalNorm };

		// The pickups that appear on the track: gold, a power shot, a gem.
		TrackPlacement track = central.GetComponent<TrackPlacement>();
		track.TrainPOS = movement.gameObject;
		track.ChanceToSpawn = 50;
		track.itemsToSpawn = new GameObject[] { Pickup("GoldPile", PickUp.ItemsToPickup.gold), Pickup("PowerShotPickup", PickUp.ItemsToPickup.powershot), Pickup("GemPickup", PickUp.ItemsToPickup.Gem) };
	}

	static void BuildHud(GUIMaster gui, Movement movement)
	{
		GameObject hud = gui.InGameHUD;
		gui.ShotsLeftLabel = SceneParts.Label(hud, "ShotsLeft", "0");
		// The ammo label's tween goes toward opaque red and is left disabled, so it does not run
		// until something enables it.
		gui.AmmoColorTween = gui.ShotsLeftLabel.gameObject.AddComponent<TweenColor>();
		gui.AmmoColorTween.to = new Color(1, 0, 0, 1);
		gui.AmmoColorTween.enabled = false;
		// There is one ammo icon per vehicle, and the sprite names follow VehicleNames in order,
		// from OldLucky to Juggernaut.
		gui.WagonAmmoIcon = SceneParts.Sprite(hud, "WagonAmmoIcon", "IG_Ammo_OldLucky").gameObject;
		gui.TrainAmmoIcon = SceneParts.Sprite(hud, "TrainAmmoIcon", "IG_Ammo_FarmlandExpress").gameObject;
		gui.CarAmmoIcon = SceneParts.Sprite(hud, "CarAmmoIcon", "IG_Ammo_RedBandit").gameObject;
		gui.TankAmmoIcon = SceneParts.Sprite(hud, "TankAmmoIcon", "IG_Ammo_Blockhunter").gameObject;
		gui.JuggaAmmoIcon = SceneParts.Sprite(hud, "JuggaAmmoIcon", "IG_Ammo_Juggernaut").gameObject;
		gui.ScoreLabelInGame = SceneParts.Label(hud, "Score", "0");
		gui.GoldLabelInGame = SceneParts.Label(hud, "Gold", "0");
		gui.ScoreMultiplierGame = SceneParts.Label(hud, "ScoreMultiplier", "1");

		// The zapper and the power shot each get a holder with a use icon, a buy icon and a
		// counter that starts at "0".
		gui.ZapperIconHolder = SceneParts.Child(hud, "ZapperIconHolder");
		gui.UseZapperIcon = ItemIcon(gui.ZapperIconHolder, "UseZapperIcon", "IG_Zapper");
		gui.BuyZapperIcon = SceneParts.Sprite(gui.ZapperIconHolder, "BuyZapperIcon", "IG_Zapper_Buy").gameObject;
		gui.ZapperIconCounter = SceneParts.Label(gui.ZapperIconHolder, "ZapperIconCounter", "0");
		gui.PowerIconHolder = SceneParts.Child(hud, "PowerIconHolder");
		gui.UsePowerShotIcon = ItemIcon(gui.PowerIconHolder, "UsePowerShotIcon", "IG_PowerShot");
		gui.BuyPowerShotIcon = SceneParts.Sprite(gui.PowerIconHolder, "BuyPowerShotIcon", "IG_PowerShot_Buy").gameObject;
		gui.PowerShotIconCounter = SceneParts.Label(gui.PowerIconHolder, "PowerShotIconCounter", "0");
		gui.PauseIcon = SceneParts.Sprite(hud, "PauseIcon", "IG_Pause").gameObject;

		// The drive buttons, in NGUI's button layer 30, touched at (160, 120) and (1120, 120) of the screen.
		gui.gameObject.AddComponent<UICamera>().eventReceiverMask = 1 << 30;
		// The two buttons mirror each other at x -7.7 and 7.7, and both send their messages to the
		// player object, one naming DriveLeft and the other DriveRight.
		movement.MoveL = DriveButton(hud, "MoveLeft", "IG_Button_Left", -7.7f, movement.gameObject, "DriveLeft");
		movement.MoveR = DriveButton(hud, "MoveRight", "IG_Button_Right", 7.7f, movement.gameObject, "DriveRight");
		ToppleBar topple = gui.GetComponent<ToppleBar>();
		topple.Bar = SceneParts.Sprite(hud, "ToppleBar", "IG_ToppleBar");
		// The bar starts empty, which matches its "0%" label.
		topple.Bar.fillAmount = 0;
		topple.ToppleLabel = SceneParts.Label(topple.Bar.gameObject, "ToppleLabel", "0%");
		gui.GetComponent<BonusMeter>().Meter = SceneParts.Sprite(hud, "BonusMeter", "IG_BonusMeter");
		// The template is a prefab given a UILabel, but the field keeps the label's GameObject,
		// not the label.
		gui.GetComponent<PopUpNumberSystem>().NumberTemplate = Engine.Prefab("PopUpNumber").AddComponent<UILabel>().gameObject;
	}

	// Pressed, a drive button shows its down sprite and tells the player to drive; released, to stop.
	static UISprite DriveButton(GameObject hud, string name, string sprite, float x, GameObject player, string drive)
	{
		UISprite button = SceneParts.Sprite(hud, name, sprite);
		button.transform.localPosition = new Vector3(x, -3.85f, 10);
		button.gameObject.layer = 30;
		// The 2 by 2 collider is what NGUI hits on a touch. Putting the button on layer 30 matches
		// the event mask set in BuildHud, so the touch reaches it.
		button.gameObject.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
		UIImageButton image = button.gameObject.AddComponent<UIImageButton>();
		image.target = button;
		image.normalSprite = sprite;
		// The pressed sprite is the normal name plus "Down", so IG_Button_Left needs an
		// IG_Button_LeftDown beside it.
		image.pressedSprite = sprite + "Down";
		// This adds two UIButtonMessage components with the same function name, one on OnPress and
		// one on OnRelease. The player's handler is therefore called both when the button goes
		// down and when it comes up.
		foreach (UIButtonMessage.Trigger trigger in new[] { UIButtonMessage.Trigger.OnPress, UIButtonMessage.Trigger.OnRelease })
		{
			UIButtonMessage message = button.gameObject.AddComponent<UIButtonMessage>();
			message.target = player;
			message.functionName = drive;
			message.trigger = trigger;
		}
		return button;
	}

	// An item button of the HUD: its collider is off while the item cools down; it pops with its two scale tweens.
	static GameObject ItemIcon(GameObject parent, string name, string sprite)
	{
		GameObject icon = SceneParts.Sprite(parent, name, sprite).gameObject;
		icon.AddComponent<BoxCollider>();
		PopInOut(icon, null, null);
		return icon;
	}

	// The countdowns when the shots are gone, the stage clear banners, the out-of-stock panels.
	static void BuildTimers(GUIMaster gui)
	{
		// Both end timers live under InGameHolder. The normal one shows a countdown label beside
		// an ammo crate, the NoReSupply one a bar, and each points back at the GUIMaster through
		// MasterMenu.
		gui.GameOverTimer = SceneParts.Child(gui.InGameHolder, "GameOverTimer", false);
		EndTimerNormal normal = gui.GameOverTimer.AddComponent<EndTimerNormal>();
		normal.MasterMenu = gui;
		normal.TimerLabel = SceneParts.Label(gui.GameOverTimer, "TimerLabel", "4");
		SceneParts.Sprite(gui.GameOverTimer, "AmmoCrate", "IG_AmmoCrate");
		gui.GameOverTimerNoReSupply = SceneParts.Child(gui.InGameHolder, "GameOverTimerNoReSupply", false);
		EndTimerBar bar = gui.GameOverTimerNoReSupply.AddComponent<EndTimerBar>();
		bar.MasterMenu = gui;
		bar.TimerBar = SceneParts.Sprite(gui.GameOverTimerNoReSupply, "TimerBar", "IG_TimerBar");
		bar.StartTime = 4;
		// Each stage clear banner gets a StageClearReset tied to the GUIMaster. BuildRun later
		// hands these same two panels to CheckingBlocks.
		gui.GameStageClear.AddComponent<StageClearReset>().MasterMenu = gui;
		SceneParts.Sprite(gui.GameStageClear, "StageClear", "IG_StageClear");
		gui.GameStageClearPerfect.AddComponent<StageClearReset>().MasterMenu = gui;
		SceneParts.Sprite(gui.GameStageClearPerfect, "StageClearPerfect", "IG_StageClearPerfect");
		// The out-of-stock panels already exist on the GUIMaster; only their sprites are added.
		SceneParts.Sprite(gui.PanelStockZapper, "OutOfZappers", "Panel_Stock_Zapper");
		SceneParts.Sprite(gui.PanelStockPower, "OutOfPowerShots", "Panel_Stock_PowerShot");
	}

	static void BuildBriefing(GUIMaster gui)
	{
		GameObject panel = gui.BreifingPanel;
		gui.RankNumberBreifing = SceneParts.Label(panel, "RankNumber", "1");
		gui.BreifingLeague = SceneParts.Sprite(panel, "League", "League 1");
		// Stars must run before the loop below, because it creates the BreifingStar1 to
		// BreifingStar5 fields that the loop reads back with Get.
		Stars(gui, panel, "BreifingStar");
		// A star shown pops, then Play1TweenStar twinkles it.
		for (int i = 1; i <= 5; i++)
		{
			GameObject star = Get<GameObject>(gui, "BreifingStar" + i);
			Play1TweenStar twinkle = star.AddComponent<Play1TweenStar>();
			TweenScale pop = star.AddComponent<TweenScale>();
			pop.duration = 0.3f;
			Finish(pop, star, "PlaySecond");
			twinkle.TWS = Tween<TweenScale>(star, 0.2f);
			// The twinkle scales to 1.2 in x and y, keeps z at 1, and lasts 0.2, shorter than the
			// 0.3 pop.
			twinkle.TWS.to = new Vector3(1.2f, 1.2f, 1f);
		}
		for (int i = 1; i <= 3; i++)
			MissionRow(gui, panel, i, "");
		gui.GameStarterHitBox = SceneParts.Child(panel, "GameStarterHitBox", false);
		gui.BreifingCloseButton = SceneParts.Child(panel, "BreifingCloseButton", false);
		// The extra-ammo video panel is moved under the briefing. Its icons pair with VehicleNames
		// by index, so VideoAmmoWagon gets IG_Ammo_OldLucky and VideoAmmoJugga gets
		// IG_Ammo_Juggernaut.
		gui.VideoForExtraAmmoPanel.transform.parent = panel.transform;
		// Both arrays have five entries. A longer ammo array would make the VehicleNames lookup
		// throw.
		string[] ammo = { "VideoAmmoWagon", "VideoAmmoTrain", "VideoAmmoCar", "VideoAmmoTank", "VideoAmmoJugga" };
		for (int i = 0; i < ammo.Length; i++)
			Set(gui, ammo[i], SceneParts.Sprite(gui.VideoForExtraAmmoPanel, ammo[i], "IG_Ammo_" + VehicleNames[i]).gameObject);
	}

	static void BuildPause(GUIMaster gui)
	{
		GameObject panel = gui.GameOptions;
		gui.RankNumberInGameOptions = SceneParts.Label(panel, "RankNumber", "1");
		gui.OptionsLeague = SceneParts.Sprite(panel, "League", "League 1");
		// The stage number label is not created here but moved under the pause panel. The rest is
		// built as on the briefing, with the InGame suffix.
		gui.StageNumberInGameOptions.transform.parent = panel.transform;
		Stars(gui, panel, "InGameStar");
		for (int i = 1; i <= 3; i++)
			MissionRow(gui, panel, i, "InGame");
	}

	static void BuildEndScreen(GUIMaster gui)
	{
		GameObject panel = gui.GameOver;
		// The score counter owns both its score and best score labels, each starting at "0".
		gui.ScoreCountUP = SceneParts.Child(panel, "ScoreCountUP").AddComponent<CountEndScore>();
		gui.ScoreCountUP.ScoreLabel = SceneParts.Label(gui.ScoreCountUP.gameObject, "Score", "0");
		gui.ScoreCountUP.BestScoreLabel = SceneParts.Label(gui.ScoreCountUP.gameObject, "BestScore", "0");
		gui.StageNumberEndGame.transform.parent = panel.transform;
		gui.ScoreMultiplierEndGame.transform.parent = panel.transform;
		gui.RankNumberGameOver = SceneParts.Label(panel, "RankNumber", "1");
		gui.LeagueSpriteEndGame = SceneParts.Sprite(panel, "League", "League 1");
		Stars(gui, panel, "GameOverStar");
		for (int i = 1; i <= 3; i++)
		{
			// The returned row gets parts only this screen has. For row 2 these are
			// Mission2Star1GameOver, Claim1StarMission2, Claim2StarMission2 and PriceMissionSkip2.
			GameObject row = MissionRow(gui, panel, i, "GameOver");
			Set(gui, "Mission" + i + "Star1GameOver", SceneParts.Child(row, "Star1", false));
			Set(gui, "Claim1StarMission" + i, SceneParts.Child(row, "Claim1Star", false));
			Set(gui, "Claim2StarMission" + i, SceneParts.Child(row, "Claim2Star", false));
			Set(gui, "PriceMissionSkip" + i, SceneParts.Label(row, "SkipPrice", ""));
		}
		gui.PostMissionClaimed = SceneParts.Child(panel, "PostMissionClaimed", false);
		gui.TuturialEndGame = SceneParts.Child(panel, "TutorialEndGame", false);
		// The three tutorial mission parts are children of TutorialEndGame, so they move with it.
		gui.TutEndMish1 = SceneParts.Child(gui.TuturialEndGame, "TutEndMish1", false);
		gui.TutEndMish2 = SceneParts.Child(gui.TuturialEndGame, "TutEndMish2", false);
		gui.TutEndMish3 = SceneParts.Child(gui.TuturialEndGame, "TutEndMish3", false);
		gui.TutorialNext = SceneParts.Child(panel, "TutorialNext", false);
		Parts(gui, panel, false, "GainStarEnd1", "GainStarEnd2", "GainStarEnd3", "GainStarEnd4", "GainStarEnd5", "EndGameShare", "CoinDoublerActivated",
			"CoinDoublerInGameBought", "CoinDoublerInGameNotBought", "FaceBookConnectedIngame", "FaceBookNotConnectedIngame");
		for (int i = 1; i <= 3; i++)
			Parts(gui, panel, false, "ClaimStar1Mission" + i, "ClaimStar2Mission" + i, "SkipStar1Mission" + i, "SkipStar2Mission" + i);
		Parts(gui, panel, true, "EndGameConnect", "CoinDoublerNotActivated");
	}

	// Five rank stars of a screen, fields <prefix>1..5.
	static void Stars(GUIMaster gui, GameObject panel, string prefix)
	{
		// Field names join the prefix and the number, as in GameOverStar3. The child objects are
		// named Star1 to Star5 under each panel.
		for (int i = 1; i <= 5; i++)
			Set(gui, prefix + i, SceneParts.Sprite(panel, "Star" + i, "Star").gameObject);
	}

	// One mission of a screen: its bar, counter, texts (made with the menus), complete and incomplete panels and second star.
	static GameObject MissionRow(GUIMaster gui, GameObject panel, int i, string screen)
	{
		GameObject row = SceneParts.Child(panel, "Mission" + i);
		Set(gui, "MissionProgressBar" + i + screen, SceneParts.Sprite(row, "ProgressBar", "Mission_Bar"));
		Set(gui, "MissionProgressCounter" + i + screen, SceneParts.Label(row, "Counter", ""));
		// The header and description labels are fetched from the GUIMaster rather than created,
		// then put into the row. If such a field is still null, the .transform access throws.
		Get<UILabel>(gui, "MissionProgressHeader" + i + screen).transform.parent = row.transform;
		Get<UILabel>(gui, "MissionProgressDescription" + i + screen).transform.parent = row.transform;
		// Every row uses the same child names; only the GUIMaster field names change with the row
		// number and the screen suffix.
		Set(gui, "Mission" + i + "CompletePanel" + screen, SceneParts.Child(row, "Complete", false));
		Set(gui, "Mission" + i + "IncompletePanel" + screen, SceneParts.Child(row, "Incomplete", false));
		Set(gui, "Mission" + i + "Star2" + screen, SceneParts.Child(row, "Star2", false));
		return row;
	}

	static void Set(object owner, string field, object value)
	{
		// Type.GetField finds public fields only. A name that does not match gives null, and this
		// line then throws; a value of the wrong type makes SetValue throw.
		owner.GetType().GetField(field).SetValue(owner, value);
	}

	static T Get<T>(object owner, string field)
	{
		// This uses the same lookup as Set, and the cast throws if the field holds another type.
		return (T)owner.GetType().GetField(field).GetValue(owner);
	}

	// The floor the stages rise on (down at -40 while one is built), its ground, the holder of the
	// modules, the modules of each difficulty and of the tutorial, the fill objects and the critters.
	static void BuildStages(Placement placement)
	{
		GameObject world = GameObject.Find("World");
		placement.Floor = SceneParts.Child(world, "Floor");
		placement.Floor.transform.localPosition = new Vector3(0, -40, 0);
		Animation lift = placement.Floor.AddComponent<Animation>();
		lift.AddClip(new AnimationClip("FloorMoveDown", 1f), "FloorMoveDown");
		lift.AddClip(new AnimationClip("FloorMoveUp", 1f), "FloorMoveUp");
		// The ground is a 34 by 34 collider tagged Floor. As a child of the floor, it rises and
		// sinks with it.
		GameObject ground = SceneParts.Child(placement.Floor, "Gengon001");
		ground.tag = "Floor";
		ground.AddComponent<BoxCollider>().size = new Vector3(34, 1, 34);
		// SpawnHolder also hangs from the floor and carries the tag Q.
		placement.SpawnHolder = SceneParts.Child(placement.Floor, "SpawnHolder");
		placement.SpawnHolder.tag = "Q";
		placement.VanishPuff = Engine.Prefab("VanishPuff");
		placement.StarThrower = GameObject.Find("Player").GetComponent<NinjaStarPerk>();
		placement.SpecificModulesToSpawn = new GameObject[0];

		// Each module: name, blocks, then what else stands in it.
		placement.ItemsToSpawnVeryEasy = Modules("Hut 4 Cow", "Shed 4", "Crate 3 Metal");
		placement.ItemsToSpawnEasy = Modules("Barn 6 Cow Lamp", "Silo 5 Tile");
		placement.ItemsToSpawnMed = Modules("Mill 8 Cow Grow", "Stable 7 Sheep");
		placement.ItemsToSpawnChallenging = Modules("Castle 10 Cow Metal", "Keep 9 Lamp Grow");
		placement.ItemsToSpawnHard = Modules("Fort 12 Cow Metal Tile", "Citadel 12 Cow Sheep Grow");
		// ScriptedLevels and TutorialModules end up holding one and the same array.
		placement.ScriptedLevels = Modules("Lesson1 3", "Lesson2 4", "Lesson3 4 Cow", "Lesson4 5", "Lesson5 6").ToArray();
		placement.TutorialModules = placement.ScriptedLevels;
		// The daily modules (Resources "Special/[Special]N", made with the level) get their towers.
		for (int n = 1; n <= 100; n++)
			for (int i = 0; i < 4; i++)
				Block((GameObject)Resources.Load("Special/[Special]" + n), "Daily" + (i + 1), new Vector3(i % 2 - 0.5f, 0.5f + i / 2, 0));

		string[] fills = { "HayBale", "Fence", "Barrel", "Rock", "Bush" };
		// There is one more slot than fill names. The last holds a FillCow turned into a cow
		// place, and unlike the other five it is not tagged Fill.
		placement.FillObjects = new GameObject[fills.Length + 1];
		for (int i = 0; i < fills.Length; i++)
		{
			placement.FillObjects[i] = Engine.Prefab(fills[i]);
			placement.FillObjects[i].tag = "Fill";
			placement.FillObjects[i].AddComponent<BoxCollider>();
		}
		placement.FillObjects[fills.Length] = CowPlace(Engine.Prefab("FillCow"));

		// Each critter gets its own Animation with a single two-second idle clip, plus minimumWait
		// 1 and maxWait 4.
		placement.CS = SceneParts.Child(world, "Critters").AddComponent<CritterSystem>();
		string[] critters = { "Bird", "Rabbit", "Squirrel" };
		placement.CS.Critters = new GameObject[critters.Length];
		for (int i = 0; i < critters.Length; i++)
		{
			CritterAnim critter = SceneParts.Child(placement.CS.gameObject, critters[i], false).AddComponent<CritterAnim>();
			critter.AnimMe = critter.gameObject.AddComponent<Animation>();
			critter.CritterClips = new AnimationClip[] { new AnimationClip(critters[i] + "Idle", 2f) };
			critter.minimumWait = 1;
			critter.maxWait = 4;
			placement.CS.Critters[i] = critter.gameObject;
		}
	}

	static System.Collections.Generic.List<GameObject> Modules(params string[] specs)
	{
		System.Collections.Generic.List<GameObject> modules = new System.Collections.Generic.List<GameObject>();
		foreach (string spec in specs)
		{
			// A spec such as "Barn 6 Cow Lamp" loads prefab Barn, gives it blocks Barn1 to Barn6,
			// then adds one part per remaining word.
			string[] parts = spec.Split(' ');
			GameObject module = Engine.Prefab(parts[0]);
			// The count must parse as a number or int.Parse throws. A block's x is i % 2 - 0.5 and
			// its y is 0.5 plus i / 2 in integer math. Block 5 (i = 4) therefore sits at (-0.5,
			// 2.5, 0), and an odd count leaves the top row with only the left block.
			int blocks = int.Parse(parts[1]);
			// A tower two blocks wide; the names are the module's, so the host can push each block.
			for (int i = 0; i < blocks; i++)
				Block(module, parts[0] + (i + 1), new Vector3(i % 2 - 0.5f, 0.5f + i / 2, 0));
			// Words after the count are matched one by one. A word not listed is ignored, and a
			// repeated word adds another part with the same name. The grow block alone is named
			// plainly Grow rather than after its module.
			for (int i = 2; i < parts.Length; i++)
				if (parts[i] == "Cow")
					CowPlace(SceneParts.Child(module, "CowSpawner")).transform.localPosition = new Vector3(0, 0, 2);
				else if (parts[i] == "Metal")
					Block(module, parts[0] + "Metal", new Vector3(0, 0.5f, -1.5f)).GetComponent<goalCubeD>().ChooseMaterial = goalCubeD.MaterialChoices.Metal;
				else if (parts[i] == "Tile")
					Block(module, parts[0] + "Tile", new Vector3(1.5f, 0.5f, 0)).AddComponent<CowTile>();
				else if (parts[i] == "Grow")
					GrowBlock(Block(module, "Grow", new Vector3(-1.5f, 0.5f, 0)));
				else if (parts[i] == "Lamp")
				{
					// The lamp is not a block, only a collider with LampHit, placed up at (-2, 2,
					// 1).
					GameObject lamp = SceneParts.Child(module, parts[0] + "Lamp");
					lamp.transform.localPosition = new Vector3(-2, 2, 1);
					lamp.AddComponent<BoxCollider>();
					lamp.AddComponent<LampHit>();
				}
				else if (parts[i] == "Sheep")
				{
					// The sheep's angry particles sit on a child of the sheep, handed to its
					// LevelSheepDead.
					GameObject sheep = SceneParts.Child(module, parts[0] + "Sheep");
					sheep.transform.localPosition = new Vector3(2, 0.5f, 1);
					sheep.AddComponent<BoxCollider>();
					sheep.AddComponent<LevelSheepDead>().PAngryS = Particles(sheep, "Angry");
				}
			modules.Add(module);
		}
		return modules;
	}

	static GameObject Block(GameObject module, string name, Vector3 at)
	{
		GameObject block = SceneParts.Child(module, name);
		block.transform.localPosition = at;
		block.AddComponent<goalCubeD>();
		// Every block gets the same four components. The kinematic rigidbody keeps physics from
		// moving it from where it was put. The block is returned so callers can add more to it.
		block.AddComponent<Rigidbody>().isKinematic = true;
		block.AddComponent<BoxCollider>();
		block.AddComponent<MeshRenderer>();
		return block;
	}

	// A block that floats until its first hit, then blows up after its time.
	static void GrowBlock(GameObject block)
	{
		// This needs the Rigidbody that Block already added; gravity is switched off on top of it.
		block.rigidbody.useGravity = false;
		GrowBomb grow = block.AddComponent<GrowBomb>();
		grow.OwnAudioSource = block.AddComponent<AudioSource>();
		grow.BallHit = new AudioClip[] { new AudioClip("BlockHit", 0.5f) };
		grow.BombExplode = SceneParts.Child(block, "GrowExplosion", false);
		grow.FirstHitParticle = Particles(block, "FirstHit");
		grow.FirstHitParticleExtraEffect = Particles(block, "FirstHitExtra");
	}

	// Where a cow stands: its spawner with the marker its cow replaces.
	static GameObject CowPlace(GameObject place)
	{
		// The place itself is returned so the call can be chained, as with the module's CowSpawner
		// child.
		CowSpawner spawner = place.AddComponent<CowSpawner>();
		spawner.ThisCow = CowSpawner.CowType.RandomADDCows;
		spawner.Cow = SceneParts.Child(place, "Cow");
		return place;
	}

	static ParticleSystem Particles(GameObject parent, string name)
	{
		// This returns the ParticleSystem, not the object, and puts it on a new child named as
		// given.
		return SceneParts.Child(parent, name, false).AddComponent<ParticleSystem>();
	}

	// An explosion: what it throws and lights within its radius.
	static ExplodeScript Explosion(GameObject explosion)
	{
		ExplodeScript blast = explosion.AddComponent<ExplodeScript>();
		blast.BoomSmoke = Engine.Prefab("BoomSmoke");
		return blast;
	}

	// The cows a spawner can get, in CowSpawner's order: rocket cow, piggy bank, bomb cow, cash cow.
	static void BuildCows(CowMasterList list)
	{
		GameObject rocketCow = CowBody(Engine.Prefab("RocketCow"));
		RocketCowHolder holder = rocketCow.AddComponent<RocketCowHolder>();
		// The rocket is a child of the rocket cow, but it is also tagged Cow with its own
		// collider, so it counts as a cow part of its own.
		holder.RC = CowBody(SceneParts.Child(rocketCow, "Rocket"));
		holder.RC.AddComponent<Rigidbody>().isKinematic = true;
		// The chained assignment puts the same Rocket in holder.RCS and in the local used below.
		Rocket rocket = holder.RCS = holder.RC.AddComponent<Rocket>();
		rocket.Board = SceneParts.Child(holder.RC, "Board");
		rocket.Plume1 = Particles(holder.RC, "Plume1");
		rocket.Plume2 = Particles(holder.RC, "Plume2");
		rocket.GoldParticles = Particles(holder.RC, "GoldParticleSystem");
		rocket.MooLine = SceneParts.Child(holder.RC, "MooLine").AddComponent<TrailRenderer>();
		rocket.MooLine.enabled = false;
		rocket.Shadow = SceneParts.Child(holder.RC, "Shadow", false);
		rocket.OwnEffect = holder.RC.AddComponent<AudioSource>();
		rocket.OwnFlight = holder.RC.AddComponent<AudioSource>();
		rocket.BlastOff = new AudioClip("BlastOff", 1f);
		rocket.Flight = new AudioClip("RocketFlight", 3f);
		rocket.FlightEnd = new AudioClip("RocketFlightEnd", 0.5f);
		rocket.ExplosionParticles = Engine.Prefab("RocketExplosion");
		// The rocket's bomb is a child with an ExplodeScript, while its explosion particles come
		// from a separate prefab.
		rocket.ThisRocketBomb = Explosion(SceneParts.Child(holder.RC, "RocketBomb", false));

		GameObject piggy = CowBody(Engine.Prefab("PiggyBankCow"));
		piggy.AddComponent<Rigidbody>().isKinematic = true;
		piggy.AddComponent<PiggyBank>();

		GameObject bombCow = CowBody(Engine.Prefab("BombCow"));
		bombCow.AddComponent<Rigidbody>().isKinematic = true;
		// The bomb cow's explosion is its own prefab with an ExplodeScript, handed to Bomb as a
		// GameObject.
		bombCow.AddComponent<Bomb>().Explosion = Explosion(Engine.Prefab("CowExplosion")).gameObject;
		GameObject rider = SceneParts.Child(bombCow, "ExplosionCow");
		rider.AddComponent<BoxCollider>();
		rider.AddComponent<GoldOn>().GoldParticles = Particles(rider, "GoldParticles");

		GameObject cashCow = Engine.Prefab("CashCow");
		// Only the cash cow's body and tractor are tagged Cow; the prefab root just holds
		// CowDHolder.
		GameObject body = CowBody(SceneParts.Child(cashCow, "CashCowBody"));
		body.AddComponent<Rigidbody>().isKinematic = true;
		CowAnimation cow = body.AddComponent<CowAnimation>();
		cow.AnimMe = body.AddComponent<Animation>();
		cow.AnimMe.AddClip(new AnimationClip("CowHit", 1f), "CowHit");
		cashCow.AddComponent<CowDHolder>().ChildCow = body;
		// The tractor's CashCowHolder points at the body's CowAnimation, which received the CowHit
		// clip above.
		CowBody(SceneParts.Child(cashCow, "Tractor")).AddComponent<CashCowHolder>().CCH = cow;

		list.Cows = new GameObject[] { rocketCow, piggy, bombCow, cashCow };
	}

	// A part of a cow that balls and blasts find: a collider tagged "Cow".
	static GameObject CowBody(GameObject part)
	{
		// The part given is returned, so calls chain into AddComponent.
		part.tag = "Cow";
		part.AddComponent<BoxCollider>();
		return part;
	}

	static GameObject Pickup(string name, PickUp.ItemsToPickup kind)
	{
		GameObject item = Engine.Prefab(name);
		// The trigger collider reports a touch without pushing anything. Each pickup also gets
		// SurvivalLength 20 and a one-second Round clip.
		item.AddComponent<BoxCollider>().isTrigger = true;
		PickUp pickup = item.AddComponent<PickUp>();
		pickup.ItemPickedUp = kind;
		pickup.SurvivalLength = 20;
		pickup.Round = item.AddComponent<Animation>();
		pickup.Round.clip = new AnimationClip("Round", 1f);
		return item;
	}
}
