/*
 * Exercises Play Games sign-in, cloud snapshot saving and loading, and the queue of achievements
 * unlocked while signed out. Sign-in is started by sending ConnectGameCenterAndroid to the Camera
 * object and is given a short Engine.Run to finish. Events on GPGManager are counted to see which
 * saves and unlocks happen. Between saving and loading, local prefs are wiped or coins are spent,
 * so restored values can only come from the cloud save.
 */
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using Xunit;

public class GooglePlayTests
{
	[Fact]
	public void TheCloudSaveComesBackOnANewPhone()
	{
		Play.Fresh(1);
		Play.Find("Camera").SendMessage("ConnectGameCenterAndroid");
		Engine.Run(0.1f);
		Assert.Equal(1, GameMemory.AndroidIsSignedIn);
		GameMemory.FreeCoin(1234);
		GameMemory.FoundBug(9);
		GameMemory.BuyWagon(2);
		GameMemory.BuyChar(5);
		for (int i = 0; i < 4; i++)
			GameMemory.MissionAdvance();
		GameMemory.SaveTheGame();
		Engine.Run(0.1f);

		P31Prefs.removeAll();
		Application.LoadLevel(1);
		Engine.Frame();
		// Zero here proves the local save is gone, so the 1234 read after sign-in comes from the
		// snapshot.
		Assert.Equal(0, GameMemory.ReadCoin());
		Play.Find("Camera").SendMessage("ConnectGameCenterAndroid");
		Engine.Run(0.1f);
		Assert.Equal(1234, GameMemory.ReadCoin());
		Assert.Equal(9, GameMemory.BugsFound());
		Assert.Equal(1, GameMemory.CarBought);
		Assert.Equal(1, GameMemory.ThorB);
		// Four advances from rank 1 reach rank 5, which is the threshold for league 2.
		Assert.Equal(5, GameMemory.CurrentMissionLvl);
		Assert.Equal(2, GameMemory.CurrentLeague);
	}

	[Fact]
	public void BackOnTheMainMenuAMinuteAfterItsTimerStartedTheGameIsSavedToTheCloud()
	{
		Play.Fresh(1);
		GameObject camera = Play.Find("Camera");
		camera.SendMessage("ConnectGameCenterAndroid");
		Engine.Run(0.1f);
		int saved = 0;
		GPGManager.saveSnapshotSucceededEvent += () => saved++;
		camera.SendMessage("OpenShop");
		camera.SendMessage("CloseLastOpenMenu");
		// Two returns to the main menu 61 seconds apart; exactly one snapshot save is counted
		// across both.
		Engine.Run(61f);
		camera.SendMessage("OpenShop");
		camera.SendMessage("CloseLastOpenMenu");
		Engine.Run(0.1f);
		Assert.Equal(1, saved);
	}

	[Fact]
	public void SignedInBeforeTheGameSignsInSilentlyAfterStartAndLoadsTheCloudSave()
	{
		Play.Fresh(1);
		Play.Find("Camera").SendMessage("ConnectGameCenterAndroid");
		Engine.Run(0.1f);
		GameMemory.FreeCoin(700);
		GameMemory.SaveTheGame();
		Engine.Run(0.1f);
		// Spending the 700 after the save empties the local balance, so its return later has to
		// come from the cloud.
		GameMemory.UseCoin(700);

		Application.LoadLevel(1);
		Engine.Frame();
		Play.Find("GameCenerIconAndroid");
		// At 4.5 s the balance is still 0 and by 5.2 s it is 700, so the silent sign-in and load
		// land in between.
		Engine.Run(4.5f);
		Assert.Equal(0, GameMemory.ReadCoin());
		Engine.Run(0.7f);
		Assert.Equal(700, GameMemory.ReadCoin());
		Assert.Null(GameObject.Find("GameCenerIconAndroid"));
		Play.Find("AndroidAchievements");
		Play.Find("AndroidHighScore");
	}

	[Fact]
	public void AchievementsQueuedSignedOutAreUnlockedAtSignInAndSigningOutQueuesThemAgain()
	{
		Play.Fresh(1);
		Loads.HasInternet = true;
		List<string> unlocked = new List<string>();
		GPGManager.unlockAchievementSucceededEvent += (id, newly) => unlocked.Add(id);
		GameObject camera = Play.Find("Camera");
		camera.SendMessage("LikeBlockAmokOnFB");
		Engine.Run(0.1f);
		// While signed out, the like achievement is held back and is only unlocked once sign-in
		// completes.
		Assert.Empty(unlocked);
		camera.SendMessage("ConnectGameCenterAndroid");
		Engine.Run(0.1f);
		Assert.Equal(new[] { "ACHIEVEMENT_ID_FB_LIKE" }, unlocked);
		string log = Play.Logged(() => camera.SendMessage("HighScoreAndroid"));
		Assert.Contains("Play Games: the leaderboard screen", log);

		Play.Find("GPGManager").SendMessage("userSignedOut");
		Assert.Equal(0, GameMemory.AndroidIsSignedIn);
		Assert.Equal(0, P31Prefs.getInt("AndroidIsSignedIn"));
		camera.SendMessage("WantToRate");
		Engine.Run(0.1f);
		// Rating while signed out adds no unlock but appends the id, with a trailing comma, to the
		// stored list; the leaderboard button then signs in again and the queued id is unlocked.
		Assert.Single(unlocked);
		Assert.Contains("ACHIEVEMENT_ID_RATE,", P31Prefs.getString("AndAchiementList"));
		camera.SendMessage("HighScoreAndroid");
		Engine.Run(0.1f);
		Assert.Equal(1, GameMemory.AndroidIsSignedIn);
		Assert.Contains("ACHIEVEMENT_ID_RATE", unlocked);
	}
}
