using System.Linq;
using I2.Loc;
using UnityEngine;
using Xunit;

public class ProgressionTests
{
	static GameObject Central { get { return Play.Find("GameCentral"); } }

	static void FreshWithoutTutorial()
	{
		Play.Fresh(1);
		GameMemory.TUTORIALENABLED = 0;
		GUIMaster.ReadyToClickAgain = true;
	}

	[Fact]
	public void ACompletedMissionShowsItsBannerAndClaimingGivesStarsAndTheNext()
	{
		FreshWithoutTutorial();
		Assert.Equal(Missionsets.MissionTypes.WoodToppled, Missionsets.GetMissions()[0]);
		// Adding exactly the needed amount completes the first mission.
		GameMemory.GMWoodToppled += GameMemory.MissionANeeded1;
		Engine.Run(4f);
		Assert.Equal(1, GameMemory.MSComp[0]);
		Assert.Equal(LocalizationManager.GetTermTranslation("Missions/WoodToppleHeader"), Play.Find("Mis1C").GetComponent<UILabel>().text);
		// The claim is sent to both objects; one star must come of the pair.
		Central.SendMessage("ClaimMission1");
		Play.Find("Camera").SendMessage("ClaimMission1");
		Assert.Equal(1, GameMemory.CurrentStars);
		Assert.Equal(0, GameMemory.MSComp[0]);
		Assert.NotEqual(Missionsets.MissionTypes.WoodToppled, Missionsets.GetMissions()[0]);
		// The replacement mission must not repeat one of the other two.
		Assert.DoesNotContain(Missionsets.GetMissions()[0], Missionsets.GetMissions().Skip(1));
		Engine.Run(6f);
		// After six seconds the mission banner is gone.
		Assert.Null(GameObject.Find("Panel InfobarMission1"));
	}

	static void ClaimFirstMissionAt(int rank)
	{
		FreshWithoutTutorial();
		// rank - 1 advances from rank 1: for rank 4 that is 3 advances.
		for (int i = 1; i < rank; i++)
			GameMemory.MissionAdvance();
		// Four stars held, so this claim gives the fifth.
		GameMemory.CurrentStars = 4;
		GameMemory.GMWoodToppled += GameMemory.MissionANeeded1;
		Engine.Run(4f);
		Central.SendMessage("ClaimMission1");
		Play.Find("Camera").SendMessage("ClaimMission1");
		Engine.Run(1f);
	}

	[Fact]
	public void TheFifthStarRanksUpOnTheRankUpScreen()
	{
		ClaimFirstMissionAt(4);
		Play.Find("GameRankUp");
		Assert.Equal(5, GameMemory.CurrentMissionLvl);
		// The fifth star at rank 4 gives rank 5 and league 2, and empties the stars.
		Assert.Equal(2, GameMemory.CurrentLeague);
		Assert.Equal(0, GameMemory.CurrentStars);
	}

	[Fact]
	public void FromRankFiftyTheFifthStarGivesAGoldenPiggy()
	{
		ClaimFirstMissionAt(50);
		// From rank 50 there is no rank-up; the rank stays 50 and a golden piggy opens instead.
		Assert.Null(GameObject.Find("GameRankUp"));
		Play.Find("PiggyBankPanel");
		Assert.True(BreakPig.IsGolden);
		Assert.Equal(50, GameMemory.CurrentMissionLvl);
	}

	[Fact]
	public void SkippingAMissionCostsGemsByRankAndStarsOrStartsBuyingThem()
	{
		FreshWithoutTutorial();
		GameMemory.MissionAdvance();
		// One advance puts the rank at 2, so exactly base cost × 2 × stars gems are given. The
		// skip must spend them all.
		int stars = GameMemory.StarsByMis2;
		GameMemory.FoundBug(Prices.Sskipmissioncost * 2 * stars);
		Central.SendMessage("SkipClaimMission2");
		Assert.Equal(0, GameMemory.BugsFound());
		Assert.Equal(stars, GameMemory.CurrentStars);
		Assert.NotEqual(Missionsets.MissionTypes.ShotsFired, Missionsets.GetMissions()[1]);

		// With no gems left, the skip starts a purchase instead. The purchase ends within 0.6 s
		// and gives no gems.
		Central.SendMessage("SkipClaimMission3");
		Assert.True(AndroidBuy.Await);
		Play.Find("PurchaseTimer");
		Engine.Run(0.6f);
		Assert.False(AndroidBuy.Await);
		Assert.Equal(0, GameMemory.BugsFound());
	}

	/// <summary>
	/// This list is indexed by the daily's vehicle value, so its order must follow that value.
	/// </summary>
	static readonly string[] DailyPictures = { "WagonPic", "TrainPic", "CarPic", "TankPic", "JuggaPic" };

	[Fact]
	public void TheDailyShowsTodaysVehicleShotsAndCalendar()
	{
		Play.Fresh(1);
		// retryGetTime sets the current daily day before the entry is read.
		Central.SendMessage("retryGetTime");
		RandomDailyList.DailyEntry today = Central.GetComponent<RandomDailyList>().EntriesForDailies[GameMemory.CurrentDailyDay];
		Play.Find("Camera").SendMessage("OpenDaily");
		Play.Find(DailyPictures[(int)today.WagonChosenToPlay]);
		// Exactly one vehicle picture is shown.
		Assert.Single(DailyPictures, p => GameObject.Find(p) != null);
		Assert.Equal(Placement.ReadDaily().ToString(), Play.Find("AmountOfDailyShots").GetComponent<UILabel>().text);
		Assert.Equal(LocalizationManager.GetTermTranslation("Menu/DailyPuzzle/Today"), Play.Find("Camera").GetComponent<GUIMaster>().DailyDayLabels[0].text);

		// A completed daily shows the completed view on the next opening.
		GameMemory.DailyAdvance();
		Play.Find("Camera").SendMessage("CloseLastOpenMenu");
		Assert.Null(GameObject.Find("DailyNotCompleted"));
		Play.Find("Camera").SendMessage("OpenDaily");
		Play.Find("DailyCompleted");
		Assert.Equal(LocalizationManager.GetTermTranslation("Menu/DailyPuzzle/Daily Completed"), Play.Find("Camera").GetComponent<GUIMaster>().DailyDayLabels[0].text);
	}

	[Theory]
	[InlineData(1, 1, 3)]
	[InlineData(1, 0, 0)]
	[InlineData(2, 1, 0)]
	public void ANewDayKeepsTheStreakOnlyAfterYesterdaysWin(int daysAgo, int completed, int streak)
	{
		Play.Fresh(1);
		Central.SendMessage("retryGetTime");
		int today = Prime31.P31Prefs.getInt("LastDailyDay");
		// The prefs are edited and the level reloaded, so the day check reads them at start.
		Prime31.P31Prefs.setInt("LastDailyDay", today - daysAgo);
		Prime31.P31Prefs.setInt("DailyCompleted", completed);
		Prime31.P31Prefs.setInt("DailyLvl", 3);
		Play.Load(1);
		Central.SendMessage("retryGetTime");
		Assert.Equal(streak, GameMemory.DailyLvl);
		Assert.Equal(0, GameMemory.DailyCompleted);
	}

	[Fact]
	public void TheDailyToolForcesADay()
	{
		Play.Fresh(1);
		DailyChangerTool tool = Central.GetComponent<DailyChangerTool>();
		tool.DailyNumberToTry = 123;
		tool.ChangeDaily = true;
		Engine.Frame();
		Assert.Equal(123, GameMemory.CurrentDailyDay);
		// The tool clears its own flag after applying the day once.
		Assert.False(tool.ChangeDaily);
	}

	[Fact]
	public void TheTutorialOverlayWalksThroughItsFiveStepsAndItsPopups()
	{
		Play.Fresh(1);
		GameObject cam = Play.Find("Camera");
		Tutorial.StartTut();
		Play.Find("G1");
		Play.Find("BG");
		cam.SendMessage("ClickStart");
		UILabel steps = cam.GetComponent<Tutorial>().Steps;
		Assert.EndsWith("1/5", steps.text);
		string[] clicks = { "Panel2Click", "Panel3Click", "Panel4Click", "Panel5Click" };
		for (int i = 0; i < clicks.Length; i++)
		{
			cam.SendMessage(clicks[i]);
			Engine.Run(0.5f);
			// Step labels end in "n/5". The first click leads to step 2, hence i + 2.
			Assert.EndsWith((i + 2) + "/5", steps.text);
		}
		// The sixth click leaves the numbered steps for the G7 popup.
		cam.SendMessage("Panel6Click");
		Engine.Run(0.5f);
		Play.Find("G7");
		Assert.Null(GameObject.Find("StepsObj"));
		cam.SendMessage("Panel7Click");
		Engine.Run(1.5f);
		Assert.Null(GameObject.Find("G7"));
		Assert.Null(GameObject.Find("BG"));

		Tutorial.FailLevel();
		Play.Find("G9");
		cam.SendMessage("FailLevelClickSend");
		Engine.Run(0.5f);
		Assert.Null(GameObject.Find("G9"));
		Tutorial.Succeed();
		Play.Find("G10");
		// Succeeding ends the tutorial before its popup is clicked.
		Assert.False(Tutorial.TutorialOn);
		Tutorial.SucceedClick();
		Engine.Run(0.5f);
		Assert.Null(GameObject.Find("G10"));
	}

	[Fact]
	public void TheSheepTalksAndLeavesAndABannerSlidesInAndOut()
	{
		Play.Fresh(1);
		// Sending the sheep away first makes SendSheepIn start from hidden.
		TalkingSheep.SendSheepAwayInstantly();
		TalkingSheep.SendSheepIn(TalkingSheep.TalkCases.Commend);
		Play.Find("TalkingSheep");
		string said = Play.Find("SpeechText").GetComponent<UILabel>().text;
		// The sheep says one of the three commend lines.
		Assert.Contains(said, new[] { 1, 2, 3 }.Select(i => LocalizationManager.GetTermTranslation("Talk/Commend" + i)));
		Missionsets.NoticePig();
		Play.Find("Panel Piggy1");
		// Nine seconds is enough for the sheep and the banner to leave.
		Engine.Run(9f);
		Assert.Null(GameObject.Find("TalkingSheep"));
		Assert.Null(GameObject.Find("Panel Piggy1"));
	}

	[Fact]
	public void ABannerStillQueuedWhenTheLevelReloadsLeavesNoTraceAfterIt()
	{
		Play.Fresh(1);
		Notifications notices = Play.Find("Camera").GetComponent<Notifications>();
		Missionsets.NoticePig();
		notices.AddMission(0);
		notices.AddNoticeToQueue(5);
		// Resetting reloads the level while banners are still queued. A notice afterwards must
		// show alone, with no left-over mission banner.
		Play.Find("Camera").SendMessage("ResetProgress");
		Engine.Frame();
		Missionsets.NoticePig();
		Play.Find("Panel Piggy1");
		Assert.Null(GameObject.Find("Panel InfobarMission1"));
	}

	// Every block of the daily's stage knocked over, until the stage is won.
	static void ToppleTheDaily()
	{
		// Lifting each block five units counts as knocking it over.
		foreach (GameObject block in CheckingBlocks.BlocksToCheck.ToArray())
			block.transform.position += new Vector3(0, 5, 0);
		Engine.Run(6f);
	}

	[Fact]
	public void WinningTheDailyMarksTheDayAndReadiesTheRewardPiggy()
	{
		FreshWithoutTutorial();
		GameMemory.TutorialLevels = 0;
		Central.SendMessage("retryGetTime");
		Play.Find("Camera").SendMessage("OpenDaily");
		Play.Find("Camera").SendMessage("StartGameDaily");
		Engine.Run(4f);
		Assert.True(Placement.PlayDaily);
		ToppleTheDaily();
		Play.Find("GameDailyWon");
		Assert.True(BreakPig.DailyRewardActivate);
		Assert.Equal(1, GameMemory.DailyCompleted);
		Assert.Equal(1, GameMemory.DailyLvl);
		Assert.Equal(1, Prime31.P31Prefs.getInt("DailyCompleted"));

		// A second win on the same day must not raise the streak.
		Play.Find("Camera").SendMessage("StartGameDaily");
		Engine.Run(4f);
		ToppleTheDaily();
		Assert.Equal(1, GameMemory.DailyLvl);
	}
}
