/*
 * Plays whole runs of the game through the same messages its buttons send, then checks the game's
 * statics, labels and live objects. Each test starts from NewGame or AfterTutorial, which reload
 * level 1 on empty prefs through Play.Fresh. StartRun then sends the briefing and start messages
 * and lets simulated time pass until a stage stands. Topple, Shoot and ClearStage act as the
 * player, and each lets Engine time pass afterwards so the game's per-frame checks can see the
 * result. Some tests call AfterTutorial again partway through to try another sheep or setup, which
 * depends on Play putting every static back to its first value.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class RunTests
{
	/// <summary>
	/// These properties look the object up on every use rather than caching it, so each access
	/// reaches the object in the level loaded most recently.
	/// </summary>
	static GUIMaster Gui { get { return Play.Find("Camera").GetComponent<GUIMaster>(); } }
	static Placement Stage { get { return Play.Find("GameCentral").GetComponent<Placement>(); } }

	// A fresh install on its main menu, with the run statics as a new start of the game has them.
	static void NewGame()
	{
		Play.Fresh(1);
		// These are set after Play.Fresh has already run the level's first frame, so they
		// overwrite anything that frame left in them.
		CheckingBlocks.PigOn = false;
		Placement.PiggyShot = 0;
		Placement.PlayDaily = false;
		ProjActivation.PowerShotON = false;
		ProjActivation.NextPowerShotON = false;
	}

	// One that has played the tutorial.
	static void AfterTutorial()
	{
		NewGame();
		// A fresh install starts with the tutorial on. The tutorial test shows that the briefing
		// panel is then skipped, so both fields are cleared here to make the next briefing and
		// start take the normal path.
		GameMemory.TUTORIALENABLED = 0;
		GameMemory.TutorialLevels = 0;
	}

	// The briefing, the start, until the first stage stands.
	static void StartRun()
	{
		// The briefing has to open before StartGame; the first test shows the start itself resets
		// the score and sets the shots.
		Gui.SendMessage("OpenBreifing");
		Gui.SendMessage("StartGame");
		// Four simulated seconds cover the camera animation and the raising of the stage, which
		// the first test checks step by step.
		Engine.Run(4f);
		Assert.True(Placement.LevelPlaying);
	}

	static GameObject[] Blocks()
	{
		// Unity's overloaded == makes destroyed entries compare equal to null, so the list is cut
		// down to blocks that are still alive and active.
		return CheckingBlocks.BlocksToCheck.Where(b => b != null && b.activeInHierarchy).ToArray();
	}

	// Knocks blocks over as the host's push does.
	static void Topple(int count)
	{
		// Only blocks not yet counted are picked, so calls made one after another move fresh
		// blocks. Take(100) just means every such block, because Take stops early when fewer are
		// left. The 0.3 s that follows lets the game's checks notice the moved blocks.
		foreach (GameObject block in Blocks().Where(b => !b.GetComponent<goalCubeD>().counted).Take(count))
			block.transform.position += new Vector3(0, 5, 0);
		Engine.Run(0.3f);
	}

	// Every block of the stage knocked over; the stage clears and the next one is built.
	static void ClearStage()
	{
		Topple(100);
		// The six extra seconds let the clear, its rewards and the building of the next stage
		// finish before LevelPlaying is checked.
		Engine.Run(6f);
		Assert.True(Placement.LevelPlaying);
	}

	static void Shoot(int shots)
	{
		for (int i = 0; i < shots; i++)
		{
			Play.Find("Player").SendMessage("Shoot");
			// A Shoot sent with no time passing after the last one fires nothing; the shooting
			// test shows the count staying at 9. The 0.2 s gap lets every call fire.
			Engine.Run(0.2f);
		}
	}

	// The object of that name under root, found as the host's show lists it.
	static GameObject Child(GameObject root, string name)
	{
		// Depth-first, in child order, and the root itself is never matched. Unlike Play.Find,
		// this also reaches inactive children. It returns null when nothing under root has that
		// name.
		foreach (Transform child in root.transform)
		{
			GameObject found = child.name == name ? child.gameObject : Child(child.gameObject, name);
			if (found != null)
				return found;
		}
		return null;
	}

	static string Text(GameObject root, string label)
	{
		// A missing child ends the test with a NullReferenceException instead of an assertion
		// message.
		return Child(root, label).GetComponent<UILabel>().text;
	}

	[Fact]
	public void StartingARunResetsItSetsTheShotsShowsTheHudAndRaisesAStage()
	{
		AfterTutorial();
		// The score is set ahead of time so the check after StartGame shows that starting resets
		// it.
		GameMemory.CurrentScore = 40;
		Gui.SendMessage("OpenBreifing");
		Assert.Equal(3, Enumerable.Range(1, 3).Count(i => Child(Play.Find("BreifingPanel"), "Mission" + i) != null));
		Gui.SendMessage("StartGame");
		Assert.Equal(0, GameMemory.CurrentScore);
		Assert.Equal(7 + 3, Movement.ShotsAvailable);
		Assert.Equal("10", Gui.ShotsLeftLabel.text);
		Assert.Null(GameObject.Find("MainMenuHolder"));
		Assert.True(Gui.MovementToUse.MainCam.GetComponent<Animation>().isPlaying);
		Engine.Run(1.6f);
		Assert.True(Gui.MovementToUse.enabled);
		Play.Find("InGameHUD");
		Engine.Run(2.5f);
		Assert.True(Placement.LevelPlaying);
		Assert.True(CheckingBlocks.NumOfBlocks >= 6);
		// Every block stands two levels below SpawnHolder and has a non-kinematic body, which is
		// what lets Topple and shots move it.
		Assert.All(Blocks(), b => Assert.Equal("SpawnHolder", b.transform.parent.parent.name));
		Assert.All(Blocks(), b => Assert.False(b.rigidbody.isKinematic));
	}

	[Fact]
	public void TheFirstRunGoesThroughTheFiveTutorialStagesToTheEndScreen()
	{
		NewGame();
		Gui.SendMessage("OpenBreifing");
		// With the tutorial still on, the briefing is skipped and the run starts straight away,
		// with more shots than a normal start.
		Assert.Null(GameObject.Find("BreifingPanel"));
		Assert.Equal(7 + 3 + 4, Movement.ShotsAvailable);
		Engine.Run(4f);
		Assert.Null(GameObject.Find("ZapperIconHolder"));
		Play.Find("G1");
		for (int lesson = 1; lesson <= 5; lesson++)
		{
			Play.Find("Lesson" + lesson + "(Clone)");
			Topple(100);
			// The first lesson needs less time before the next one loads; after it, the G9k5
			// object has to be showing.
			Engine.Run(lesson == 1 ? 4f : 6f);
			if (lesson == 1)
				Play.Find("G9k5");
		}
		Play.Find("GameOver");
		Play.Find("TutorialEndGame");
		Assert.Equal(0, GameMemory.TUTORIALENABLED);
	}

	[Fact]
	public void TheDriveButtonsTurnThePlayerAroundTheRingAndTouchesAim()
	{
		AfterTutorial();
		StartRun();
		Transform player = Play.Find("Player").transform;
		Vector3 start = player.position;
		// At a 160,120 touch the left drive button turns to its pressed sprite, and holding it for
		// a second turns the wheels and plays the drive sound.
		Input.AddTouch(160, 120, TouchPhase.Began);
		Engine.Frame();
		Assert.Equal("IG_Button_LeftDown", Gui.MovementToUse.MoveL.spriteName);
		Engine.Run(1f);
		Assert.True(TrainAnim.Running);
		Assert.NotEqual(0f, TrainAnim.W1["WheelTurn"].speed);
		Assert.True(TrainAnim.W1.isPlaying);
		Assert.True(Play.Find("WheelDrive").GetComponent<AudioSource>().isPlaying);
		Input.AddTouch(160, 120, TouchPhase.Ended);
		Engine.Run(0.1f);
		Assert.False(TrainAnim.Running);
		Assert.False(Play.Find("WheelDrive").GetComponent<AudioSource>().isPlaying);
		Assert.True(Vector3.Distance(start, player.position) > 0.1f);
		// However far the player drives, it stays on the ring of radius 15.7 about the origin,
		// checked to two decimal places.
		Assert.Equal(15.7f, player.position.magnitude, 2);
		Assert.InRange(GameMemory.GMAmoutDriven, 9, 11);

		Transform aim = Gui.MovementToUse.CamX.transform;
		float yaw = aim.localEulerAngles.y;
		Input.AddTouch(640, 360, TouchPhase.Began);
		Engine.Frame();
		Input.AddTouch(700, 360, TouchPhase.Moved);
		Engine.Frame();
		Input.AddTouch(760, 360, TouchPhase.Moved);
		Engine.Frame();
		// Two moves of 60 px each, 120 px in all, must turn the aim by 30 degrees, which is 0.25
		// degrees per pixel of horizontal drag.
		Assert.Equal(yaw + 30f, aim.localEulerAngles.y, 1);
	}

	[Fact]
	public void ShootingFiresABallCountsTheShotAndUsesAnArmedPowerShot()
	{
		AfterTutorial();
		// Two power shots are bought before the run so the armed shot can be used once and then
		// blocked by its delay.
		GameMemory.BuyPowerAmmo(2);
		StartRun();
		Play.Find("Player").SendMessage("Shoot");
		Assert.Equal(9, Movement.ShotsAvailable);
		Assert.Equal("9", Gui.ShotsLeftLabel.text);
		GameObject ball = Play.Find("Ball(Clone)");
		Assert.NotNull(ball.GetComponent<BallDisappear>());
		Assert.True(ball.rigidbody.velocity.magnitude > 0f);
		Play.Find("Player").SendMessage("Shoot");
		// The second Shoot comes with no time passed, so the count stays at 9.
		Assert.Equal(9, Movement.ShotsAvailable);

		Engine.Run(0.2f);
		Gui.UsePowerShot();
		Play.Find("PowerUpEffect");
		// Arming spends one of the two power shots right away, before the shot is fired.
		Assert.Equal(1, GameMemory.PowerAmmo);
		Shoot(1);
		Assert.NotNull(Play.Find("PowerBall(Clone)").GetComponent<BallGrow>());
		Assert.False(ProjActivation.PowerShotON);
		Assert.Null(GameObject.Find("PowerUpEffect"));
		Gui.UsePowerShot();
		// Straight after use the power shot cannot be armed again, and the ammo stays at 1.
		Assert.Equal(1, GameMemory.PowerAmmo);

		ClearStage();
		Assert.Equal(3, GameMemory.PowerShotDelay);
		// After the first clear the delay stands at 3 and the icon's fill is 0.33. After the third
		// clear it is 0.66, and after the fourth it is 1, when UsePowerShot can spend the last
		// shot.
		Assert.Equal(0.33f, Gui.UsePowerShotIcon.GetComponent<UISprite>().fillAmount);
		ClearStage();
		ClearStage();
		Assert.Equal(0.66f, Gui.UsePowerShotIcon.GetComponent<UISprite>().fillAmount);
		ClearStage();
		Assert.Equal(1f, Gui.UsePowerShotIcon.GetComponent<UISprite>().fillAmount);
		Gui.UsePowerShot();
		Assert.Equal(0, GameMemory.PowerAmmo);
		// Firing all but one shot must switch on the low-ammo colour tween.
		Shoot(Movement.ShotsAvailable - 1);
		Assert.True(Gui.AmmoColorTween.enabled);
	}

	[Fact]
	public void ToppledBlocksScoreAndClearingStagesPaysGoldAddsShotsAndBuildsTheNext()
	{
		AfterTutorial();
		StartRun();
		int coins = GameMemory.Coins;
		Topple(1);
		Assert.Equal(1, CheckingBlocks.NumOfBlocksToppled);
		Assert.True(GameMemory.CurrentScore > 0);
		Assert.Equal(GameMemory.CurrentScore.ToString(), Gui.ScoreLabelInGame.text);
		// Each counted topple shows a popup number that starts with a plus sign.
		Assert.StartsWith("+", Text(Gui.gameObject, "PopUpNumber(Clone)"));
		Assert.NotEqual("0%", Gui.GetComponent<ToppleBar>().ToppleLabel.text);

		Topple(100);
		Engine.Run(2.5f);
		Assert.Equal(1, GameMemory.CurrentRound);
		// With no shot fired, the first clear pays 10 gold, adds two shots to the ten still held,
		// and shows the perfect banner.
		Assert.Equal(coins + 10, GameMemory.Coins);
		Assert.Equal(10 + 2, Movement.ShotsAvailable);
		Play.Find("GameStageClearPerfect");
		Engine.Run(4f);
		Assert.True(Placement.LevelPlaying);
		Assert.Null(GameObject.Find("GameStageClearPerfect"));

		Shoot(2);
		ClearStage();
		Assert.Equal(2, GameMemory.CurrentRound);
		// The second stage, played after two shots, pays 20 more; the longest game saved in prefs
		// is then two stages.
		Assert.Equal(coins + 10 + 20, GameMemory.Coins);
		Assert.Equal(2, P31Prefs.getInt("LongestGame"));
	}

	[Fact]
	public void ABlastChainsToTheCowsAroundAndEachCowCountsAndPays()
	{
		AfterTutorial();
		StartRun();
		GameObject ball = (GameObject)Object.Instantiate(Gui.MovementToUse.SpawnLock.GetComponent<ProjActivation>().Ball);
		// One copy of each cow prefab is placed one unit apart along x, starting at 20, so a blast
		// on one reaches its neighbours.
		GameObject[] cows = CowMasterList.SCows.Select((c, i) => (GameObject)Object.Instantiate(c, new Vector3(20 + i, 0, 20), Quaternion.identity)).ToArray();
		Engine.Frame();

		Engine.Collide(ball, cows[3].GetComponent<CowDHolder>().ChildCow);
		Assert.Equal(1, GameMemory.GMDefCow);
		// A direct hit on the cow at index 3 counts one of its kind and pays seven cow coins.
		Assert.Equal(5 + 2, GameMemory.CowCoinsInCurrentRound);
		Engine.Collide(ball, Child(cows[2], "ExplosionCow"));
		// The explosive cow at index 2 has to be hit through its ExplosionCow child and through
		// its root. After 0.3 s it is gone, and its blast has set the rocket cow flying, fired a
		// piggy shot and removed the cow at index 1.
		Engine.Collide(ball, cows[2]);
		Engine.Run(0.3f);
		Assert.False(cows[2].activeSelf);
		Assert.Equal(1, GameMemory.GMBombCow);
		Assert.Equal(1, GameMemory.GMRockCow);
		Assert.True(cows[0].GetComponent<RocketCowHolder>().RCS.flying);
		Assert.Equal(1, Placement.PiggyShot);
		Assert.False(cows[1].activeSelf);
		// Three cows at seven coins each make the 21 expected.
		Assert.Equal(3 * 7, GameMemory.CowCoinsInCurrentRound);

		GameObject barn = (GameObject)Object.Instantiate(Stage.ItemsToSpawnEasy[0]);
		GameObject silo = (GameObject)Object.Instantiate(Stage.ItemsToSpawnEasy[1]);
		GameObject stable = (GameObject)Object.Instantiate(Stage.ItemsToSpawnMed[1]);
		Engine.Collide(ball, Child(barn, "BarnLamp"));
		Engine.Collide(ball, Child(stable, "StableSheep"));
		Renderer tile = Child(silo, "SiloTile").renderer;
		Engine.Collide(ball, tile.gameObject);
		Assert.Equal(1, GameMemory.GMLampHit);
		Assert.Equal(1, GameMemory.GMSheepHit);
		// A hit on a silo tile moves its texture offset to 0.5 on x; lamp and sheep hits are each
		// counted once.
		Assert.Equal(new Vector2(0.5f, 0), tile.material.mainTextureOffset);
	}

	[Fact]
	public void PickupsAppearOnTheTrackAndExpireAndThePlowCollectsAndPlowsAway()
	{
		AfterTutorial();
		StartRun();
		GameObject player = Play.Find("Player");
		Play.Find("GameCentral").GetComponent<TrackPlacement>().Spawn();
		PickUp spawned = Object.FindObjectsOfType<PickUp>().Single();
		// A spawned pickup lies on the same 15.7 ring as the player, measured in x and z only, and
		// at least 25 units away from it.
		Assert.Equal(15.7f, new Vector2(spawned.transform.position.x, spawned.transform.position.z).magnitude, 2);
		Assert.True(Vector3.Distance(spawned.transform.position, player.transform.position) >= 25f);
		// After 21 seconds the unused pickup has expired.
		Engine.Run(21f);
		Assert.Empty(Object.FindObjectsOfType<PickUp>());

		GameObject plow = Play.Find("OldLucky");
		GameObject[] items = Play.Find("GameCentral").GetComponent<TrackPlacement>().itemsToSpawn.Select(i => (GameObject)Object.Instantiate(i)).ToArray();
		int coins = GameMemory.Coins;
		foreach (GameObject item in items)
			Engine.Collide(plow, item);
		Engine.Frame();
		Assert.Equal(coins + 100, GameMemory.Coins);
		Assert.Equal(1, GameMemory.BugsDetected);
		Assert.True(ProjActivation.PowerShotON);
		Assert.Empty(Object.FindObjectsOfType<PickUp>());

		GameObject block = Blocks()[0];
		int cowCoins = GameMemory.CowCoinsInCurrentRound;
		Engine.Collide(plow, block);
		Assert.False(block.activeSelf);
		Assert.Equal(1, CheckingBlocks.NumOfBlocksToppled);
		Assert.Equal(cowCoins + 1, GameMemory.CowCoinsInCurrentRound);
		// Plowing a block removes it, counts it as toppled and pays one cow coin.
		Assert.Equal(4, GameMemory.GMDrivenOver);
	}

	[Theory]
	[InlineData("Lady", 3)]
	[InlineData("Daisy", 13)]
	[InlineData("Shadowhoof", 1)]
	public void ASheepsPerkComesAtItsStage(string sheep, int stageBefore)
	{
		AfterTutorial();
		// The position of the name in this list is the index SelectChar takes: Lady is 6, Daisy is
		// 1 and Shadowhoof is 10. The same numbers are used elsewhere, such as 10 for Shadowhoof
		// and 2 for Cupcake.
		GameMemory.SelectChar(System.Array.IndexOf(new[] { "Fluffy", "Daisy", "CupCake", "Lambton", "Woolsky", "Thor", "Lady", "Sgt", "Black", "Abralamb", "Shadowhoof" }, sheep));
		StartRun();
		// The round is set just below the perk's stage, so the clear that follows reaches that
		// stage.
		GameMemory.CurrentRound = stageBefore;
		Topple(100);
		Engine.Run(4.5f);
		Assert.True(Placement.LevelPlaying);
		if (sheep == "Lady")
			Assert.True(ProjActivation.PowerShotON);
		else if (sheep == "Daisy")
			Assert.Equal(1, Placement.PiggyShot);
		else
			Assert.True(Play.Find("NinjaStar(Clone)").rigidbody.velocity.magnitude > 0f);
	}

	[Fact]
	public void ShadowhoofThrowsNoStarWhenOnlyFillIsLeftStanding()
	{
		AfterTutorial();
		GameMemory.SelectChar(10);
		// A fixed seed makes the stage layout the same on every run.
		Random.seed = 1;
		StartRun();
		foreach (Transform spawned in Stage.SpawnHolder.transform)
			if (!spawned.tag.Equals("Fill"))
				Object.Destroy(spawned.gameObject);
		// Unity destroys objects at the end of the frame, so a frame has to pass before the stage
		// is activated on the Fill blocks alone.
		Engine.Frame();
		Stage.CurRound = 2;
		Stage.Activate();
		Engine.Run(1f);
		Assert.Null(GameObject.Find("NinjaStar(Clone)"));
	}

	[Fact]
	public void CupcakeHasAnExtraShotThorPlowsFiveGoldFluffyGetsMoreFromCowsAndLambtonFromMetal()
	{
		AfterTutorial();
		GameMemory.SelectChar(2);
		StartRun();
		// Cupcake starts a run with 11 shots.
		Assert.Equal(11, Movement.ShotsAvailable);

		AfterTutorial();
		GameMemory.SelectChar(5);
		StartRun();
		Engine.Collide(Play.Find("OldLucky"), Blocks()[0]);
		// With Thor, plowing one block pays five cow coins.
		Assert.Equal(5, GameMemory.CowCoinsInCurrentRound);

		foreach (int sheep in new[] { 0, 3 })
		{
			AfterTutorial();
			GameMemory.SelectChar(sheep);
			StartRun();
			GameObject ball = (GameObject)Object.Instantiate(Gui.MovementToUse.SpawnLock.GetComponent<ProjActivation>().Ball);
			GameObject cow = (GameObject)Object.Instantiate(CowMasterList.SCows[3]);
			Engine.Collide(ball, cow.GetComponent<CowDHolder>().ChildCow);
			Assert.Equal(sheep == 0 ? 7 : 5, GameMemory.CowCoinsInCurrentRound);
			GameObject metal = Blocks()[0];
			metal.GetComponent<goalCubeD>().SetMetal();
			metal.transform.position += new Vector3(0, 5, 0);
			Engine.Run(0.3f);
			// Toppling a metal block scores 2 with Fluffy and 4 with Lambton; the same cow hit
			// pays Fluffy 7 and Lambton 5.
			Assert.Equal(sheep == 0 ? 2 : 4, GameMemory.CurrentScore);
		}
	}

	[Fact]
	public void WoolskyDoublesAPerfectStagesGoldAndSgtsRocketsExplode()
	{
		AfterTutorial();
		GameMemory.SelectChar(4);
		StartRun();
		int coins = GameMemory.Coins;
		Shoot(2);
		ClearStage();
		Assert.Equal(coins + 10, GameMemory.Coins);
		ClearStage();
		// With Woolsky, the first clear after two shots pays the plain 10. The second clear, with
		// no shot fired, pays twice 20.
		Assert.Equal(coins + 10 + 2 * 20, GameMemory.Coins);

		AfterTutorial();
		GameMemory.SelectChar(7);
		StartRun();
		GameObject rocketCow = (GameObject)Object.Instantiate(CowMasterList.SCows[0], new Vector3(20, 0, 20), Quaternion.identity);
		GameObject bombCow = (GameObject)Object.Instantiate(CowMasterList.SCows[2], new Vector3(22, 0, 20), Quaternion.identity);
		Engine.Frame();
		// Sgt's rocket cow is made to fly. Within 4.5 s its rocket bomb is gone and the bomb cow
		// two units away has gone off.
		rocketCow.GetComponent<RocketCowHolder>().RCS.BombFly();
		Engine.Run(4.5f);
		Assert.False(rocketCow.GetComponent<RocketCowHolder>().RCS.ThisRocketBomb.gameObject.activeSelf);
		Assert.Equal(1, GameMemory.GMBombCow);
	}

	[Fact]
	public void TheAmmoCrateRefillsForGemsAtADoublingPriceAndTheZapperZapsTheMetal()
	{
		AfterTutorial();
		// Seven gems to start: the first crate takes 2, leaving 5, and the second takes 4, leaving
		// 1. The next price then stands at 8.
		GameMemory.FoundBug(7);
		GameMemory.BuyMetalAway(1);
		StartRun();
		Shoot(10);
		Engine.Run(2.5f);
		Play.Find("GameOverTimer");
		Gui.UseAmmoCrate();
		Assert.Equal(5, GameMemory.BugsDetected);
		Assert.Equal(7, Movement.ShotsAvailable);
		Engine.Run(0.2f);
		Assert.Null(GameObject.Find("GameOverTimer"));
		Shoot(7);
		Engine.Run(2.5f);
		Gui.UseAmmoCrate();
		Assert.Equal(1, GameMemory.BugsDetected);
		Assert.Equal(8, GameMemory.SuppliesNeeded);
		Shoot(7);
		Engine.Run(2.5f);
		Gui.UseAmmoCrate();
		Assert.Equal(1, GameMemory.BugsDetected);
		Play.Find("PurchaseTimer");
		// With too few gems, the purchase timer opens and the game-over countdown is held.
		Assert.False(EndTimerNormal.CanCountDown);

		// The first crate costs two gems: one is too few.
		AfterTutorial();
		GameMemory.FoundBug(1);
		StartRun();
		Shoot(10);
		Engine.Run(2.5f);
		Gui.UseAmmoCrate();
		Assert.Equal(1, GameMemory.BugsDetected);
		Play.Find("PurchaseTimer");

		AfterTutorial();
		GameMemory.BuyMetalAway(1);
		StartRun();
		for (int i = 0; i < 5 && Placement.ThisMuchMetal == 0; i++)
			ClearStage();
		int metal = Blocks().Count(b => b.GetComponent<goalCubeD>().isMetal);
		Assert.True(metal > 0);
		Gui.UseMetalZapper();
		Assert.Equal(0, GameMemory.MetalAway);
		Play.Find("BuyZapperIcon");
		Engine.Run(1.5f);
		// The zapper spends its one charge and, within 1.5 s, topples every metal block and only
		// those.
		Assert.Equal(metal, CheckingBlocks.NumOfBlocksToppled);
		Assert.DoesNotContain(Blocks(), b => b.GetComponent<goalCubeD>().isMetal);

		Gui.OpenInGameZapperStock();
		Play.Find("PanelStockZapper");
		Assert.Null(GameObject.Find("InGameHUD"));
		Gui.CloseLastOpenMenu();
		Assert.Null(GameObject.Find("PanelStockZapper"));
		Play.Find("InGameHUD");
	}

	[Fact]
	public void PausingShowsStageRankAndMissionsStopsTimeAndCanEndTheRun()
	{
		AfterTutorial();
		StartRun();
		Gui.OpenInGameOptions();
		GameObject options = Play.Find("GameOptions");
		Assert.Equal(0f, Time.timeScale);
		Assert.Null(GameObject.Find("InGameHUD"));
		// While paused, time is stopped and the options show stage 1, rank 1 and the first
		// mission's counter at 0 out of 25.
		Assert.Equal("Stage 1", Text(options, "StageNumberInGameOptions"));
		Assert.Equal("1", Text(options, "RankNumber"));
		Assert.Equal("0/25", Text(Child(options, "Mission1"), "Counter"));
		Gui.CloseInGameOptions();
		Assert.Equal(1f, Time.timeScale);
		Play.Find("InGameHUD");

		Gui.OpenInGameOptions();
		Gui.OptionsEndGame();
		Play.Find("GameOver");
		Assert.True(GUIMaster.CurrentlyEndGameMenu);
	}

	[Fact]
	public void WithNoShotsLeftTheCountdownEndsTheRunAndTheEndScreenBanksAndCountsTheScore()
	{
		AfterTutorial();
		StartRun();
		Topple(2);
		int score = GameMemory.CurrentScore;
		Shoot(10);
		Engine.Run(2.5f);
		// With every shot fired, the countdown shows 4 after 2.5 s. A further 4.5 s ends the run.
		Assert.Equal("4", Text(Play.Find("GameOverTimer"), "TimerLabel"));
		Engine.Run(4.5f);
		GameObject end = Play.Find("GameOver");
		Assert.Null(GameObject.Find("InGameHUD"));
		Assert.Equal(I2.Loc.LocalizationManager.GetTermTranslation("Menu/Endgame/You reached stage").Replace("{STAGE_NUMBER}", "1"), Text(end, "StageNumberEndGame"));
		Engine.Run(2f);
		// The score on the end screen counts up over two seconds; by then the best score and the
		// coins have been saved to prefs.
		Assert.Equal(score.ToString(), Text(end, "Score"));
		Assert.Equal(score, P31Prefs.getInt("GameMemory.BestScore"));
		Assert.Equal(GameMemory.Coins, P31Prefs.getInt("Coins"));

		Gui.GoBackToMainMenu();
		Play.Find("MainMenuHolder");
		Assert.Null(GameObject.Find("InGameHolder"));
		Assert.False(Gui.MovementToUse.enabled);
	}

	[Fact]
	public void AFailedTutorialOrDailyStageCountsDownOnTheBarAndIsPlayedAgain()
	{
		NewGame();
		Gui.SendMessage("OpenBreifing");
		Engine.Run(4f);
		// A failed tutorial stage uses all 14 shots and shows the countdown with no resupply. The
		// lesson is then played again with 10 shots.
		Shoot(14);
		Engine.Run(2.5f);
		Play.Find("GameOverTimerNoReSupply");
		Engine.Run(4.5f);
		Play.Find("G9");
		Assert.Equal(10, Movement.ShotsAvailable);
		Engine.Run(4f);
		Play.Find("Lesson1(Clone)");

		AfterTutorial();
		Gui.SendMessage("OpenDaily");
		Gui.SendMessage("StartGameDaily");
		Engine.Run(4f);
		int shots = Movement.ShotsAvailable;
		Shoot(shots);
		Engine.Run(7f);
		Play.Find("GameDailyFailed");
		Gui.RetryStage();
		// Retrying a failed daily stage gives back the shots it started with, and the stage is
		// built again with four blocks.
		Assert.Equal(shots, Movement.ShotsAvailable);
		Engine.Run(4f);
		Assert.True(Placement.LevelPlaying);
		Assert.Equal(4, CheckingBlocks.NumOfBlocks);
	}

	[Fact]
	public void AToppleDuringTheCountdownRestartsItAndNewShotsStopIt()
	{
		AfterTutorial();
		StartRun();
		Shoot(10);
		Engine.Run(4f);
		// Four seconds after the last shot, the countdown has dropped below 3. A counted topple
		// puts it back above 3.5.
		Assert.True(CheckingBlocks.EndGameTimer < 3f);
		Topple(1);
		Assert.True(CheckingBlocks.EndGameTimer > 3.5f);
		// Having a shot again stops the end-game check and takes the countdown away.
		Movement.ShotsAvailable = 1;
		Engine.Run(0.2f);
		Assert.False(CheckingBlocks.EndGameCheck);
		Assert.Null(GameObject.Find("GameOverTimer"));
	}

	[Fact]
	public void AGrowBlockThatBlewUpDoesNotStopTheStageFromClearing()
	{
		AfterTutorial();
		StartRun();
		GameObject grow = (GameObject)Object.Instantiate(Stage.ItemsToSpawnMed[0]);
		GameObject block = Child(grow, "Grow");
		// The grow block is put first in the checked list so the stage counts it like a normal
		// block.
		CheckingBlocks.BlocksToCheck.Insert(0, block);
		Engine.Collide(block, Play.Find("Player"));
		Engine.Run(3.5f);
		// Once the block has blown up and been destroyed, the remaining blocks can still clear the
		// stage.
		Assert.True(block == null);
		ClearStage();
		Assert.Equal(1, GameMemory.CurrentRound);
	}

	[Fact]
	public void APowerShotPickedUpWhileABallFliesIsArmedWhenTheBallHasLanded()
	{
		AfterTutorial();
		StartRun();
		Shoot(1);
		// The second track item arms the power shot. Picked up while a ball is flying, it only
		// takes effect once two seconds have passed.
		Engine.Collide(Play.Find("OldLucky"), (GameObject)Object.Instantiate(Play.Find("GameCentral").GetComponent<TrackPlacement>().itemsToSpawn[1]));
		Assert.False(ProjActivation.PowerShotON);
		Engine.Run(2f);
		Assert.True(ProjActivation.PowerShotON);
		Play.Find("PowerUpEffect");
	}
}
