/*
 * Tests the friends ladder, sharing and likes, bacon gifts, reward videos and vouchers on level 1.
 * It presses the same buttons the menus do, by sending messages to the Camera object. Results are
 * read from prefs through P31Prefs, from UI labels, from game server answers fetched with Ask, and
 * from what the game writes to the console, captured by Play.Logged. Start reloads on empty prefs
 * before every test.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Prime31;
using UnityEngine;
using Xunit;

// Facebook, bacon gifts, rewarded videos and vouchers, on the stand-ins as the level starts them.
public class ServicesTests
{
	static void Start()
	{
		Play.Fresh(1);
		// A fixed language makes the translated labels, names and logged texts match the English
		// strings the tests expect.
		I2.Loc.LocalizationManager.CurrentLanguage = "English (United States)";
		// The connection flag is set directly. The test with no network shows that repointing the
		// ping targets is what makes a connection fail.
		Loads.HasInternet = true;
		Engine.Run(0.1f);
	}

	static void Tap(string method) { Play.Find("Camera").SendMessage(method); }

	static void ConnectToFacebook()
	{
		Tap("OpenFriends");
		Tap("ConnectToFacebook");
		// One second lets sign-in, the score post and the loading of the friends finish.
		Engine.Run(1f);
	}

	// A game server's answer for a player, asked as the game asks it.
	static string Ask(string url, string user)
	{
		WWWForm form = new WWWForm();
		form.AddField("user", user);
		WWW w = new WWW(url, form);
		// The answer is read after a single frame, which the tests take as enough for the request
		// to complete.
		Engine.Frame();
		return w.text;
	}

	[Fact]
	public void ConnectingToFacebookKeepsThePlayerPostsTheScoreAndListsTheFriendsByScore()
	{
		Start();
		GameMemory.BestScore = 900;
		string log = Play.Logged(ConnectToFacebook);
		Assert.DoesNotContain("Exception", log);
		Assert.Equal("10000000001", P31Prefs.getString("MEID"));
		Assert.Equal("Sam Shepherd", P31Prefs.getString("MENAME"));
		Assert.Equal("http://graph.facebook.com/10000000001/picture", P31Prefs.getString("MePICLink"));
		// The best score set before sign-in can be read back from the score server under the
		// player's id.
		Assert.Equal("900", Ask("http://scores.example/fetch.php", "10000000001"));
		Assert.Null(GameObject.Find("PreSignedOnFB"));
		string[] ladder = Play.Find("Friends").transform.Cast<Transform>().Select(t => t.GetComponent<FriendBar>())
			.OrderBy(bar => bar.UPositionNr.text).Select(bar => bar.UName.text + " " + bar.UScore.text).ToArray();
		Assert.Equal(new[] { "ROBIN MEADOW 2400", "ALEX HILL 1300", "SAM SHEPHERD 900", "KIM FOLD 650" }, ladder);
	}

	// The ladder as its rows show it, once loaded: position, name, score.
	static string[] Ladder()
	{
		// The loading indicator must be off, so rows are read only once the ladder has finished
		// filling.
		Assert.False(Play.Find("FriendList").GetComponent<FriendList>().loadingP.activeSelf);
		return FriendsScript.FriendList.Select(f => f.FbarObj.UPositionNr.text + " " + f.FbarObj.UName.text + " " + f.FbarObj.UScore.text).OrderBy(r => r).ToArray();
	}

	// A friend with no row yet (one who has just started playing, or the player's own entry made
	// again at sign-in) gets a row when the ladder opens again, the same day and on a new day.
	[Fact]
	public void AFriendWithNoRowYetGetsOneWhenTheLadderOpensAgain()
	{
		Start();
		GameMemory.BestScore = 900;
		ConnectToFacebook();
		string[] ladder = { "1 ROBIN MEADOW 2400", "2 ALEX HILL 1300", "3 SAM SHEPHERD 900", "4 KIM FOLD 650", "5 JO PASTURE 0" };
		string log = Play.Logged(() =>
		{
			// Adds a friend with a score of 0 and no row yet; the ladder has to give it the fifth
			// row.
			FriendsScript.AddFriend("Jo Pasture", "10000000005", 0, "http://graph.facebook.com/10000000005/picture", null, null);
			Tap("CloseLastOpenMenu");
			Tap("OpenFriends");
			Engine.Run(1f);
			Assert.Equal(ladder, Ladder());
			for (int day = 0; day < 2; day++)
			{
				if (day == 1)
				{
					// The second pass clears the stored day and lets a minute pass, so the ladder
					// opens as it does on a new day.
					P31Prefs.setInt("DailyTimerDay", 0);
					Engine.Run(60f);
				}
				// Removing and adding the player's own entry again, as sign-in does, leaves an
				// entry without a row, which must still appear once.
				FriendsScript.FriendList.RemoveAll(f => f.ID == GameMemory.MEID);
				FriendsScript.AddFriend(GameMemory.MENAME, GameMemory.MEID, GameMemory.BestScore, GameMemory.MePICLink, null, null);
				Tap("CloseLastOpenMenu");
				Tap("OpenFriends");
				Engine.Run(1f);
				Assert.Equal(ladder, Ladder());
			}
		});
		Assert.DoesNotContain("Exception", log);
	}

	// The score server answering an error page instead of a friend's score: that friend has none yet.
	[Fact]
	public void AnErrorPageForAFriendsScoreCountsAsNoScoreAndTheLadderStillLoads()
	{
		Start();
		GameMemory.BestScore = 900;
		WWWForm form = new WWWForm();
		form.AddField("user", "10000000003");
		// Puts an HTML error page on the server as the score of the friend with id ending 3. That
		// friend must then rank last with 0 and not stop the ladder loading.
		form.AddField("score", "<html><body>503 Service Unavailable</body></html>");
		new WWW("http://scores.example/redirect.php", form);
		Engine.Frame();
		string log = Play.Logged(ConnectToFacebook);
		Assert.DoesNotContain("Exception", log);
		Assert.Equal(new[] { "1 ROBIN MEADOW 2400", "2 SAM SHEPHERD 900", "3 KIM FOLD 650", "4 ALEX HILL 0" }, Ladder());
	}

	[Fact]
	public void BraggingInvitingAndLikingOpenTheDialogsAndPagesAndALikeCountsOnce()
	{
		Start();
		GameMemory.BestScore = 900;
		ConnectToFacebook();
		string log = Play.Logged(() =>
		{
			Tap("PostBrag");
			Play.Find("FriendList").SendMessage("Recommend");
			Engine.Run(0.2f);
			Tap("OpenFreeGold");
			Tap("LikeBlockAmokOnFB");
			Tap("LikeALLCAPSOnFB");
			Tap("LikeBlockAmokOnFB");
		});
		Assert.Contains("Facebook share dialog: {contentURL=http://facebook.com/BlockAmok, title=Block Amok, imageURL=http://game-server.example/FBBA.png, "
			+ "description=I just got 900 points in Block Amok! Can you beat it?}", log);
		Assert.Contains("Facebook invite dialog: https://fb.me/APP_LINK_ID_PLACEHOLDER", log);
		// Liking the game twice opens its page only once; each like sets its pref to 1 and shows
		// its thank-you panel.
		Assert.Single(Regex.Matches(log, "OpenURL: http://www.facebook.com/GAME_PAGE_ID"));
		Assert.Contains("OpenURL: http://www.facebook.com/STUDIO_PAGE_ID", log);
		Assert.Equal(1, P31Prefs.getInt("BAFBLiked"));
		Assert.Equal(1, P31Prefs.getInt("ACFBLiked"));
		Play.Find("PostBlockAmokFBLike");
		Play.Find("PostALLCAPSFBLike");
		Assert.Null(GameObject.Find("PreBlockAmokFBLike"));
	}

	[Fact]
	public void WithNoNetworkConnectingShowsNoConnectionAndNobodySignsIn()
	{
		Start();
		// Both ping targets are moved away from the local machine that Play.Load sets, so the
		// internet check fails.
		Loads.AlterPing = "192.0.2.1";
		Loads.AlterPingMain = "192.0.2.1";
		ConnectToFacebook();
		Play.Find("FriendsLoadingToFB");
		// Ten seconds let the check give up. The game shows that there is no connection and no
		// player id is stored.
		Engine.Run(10f);
		Play.Find("NoFBConnection");
		Play.Find("PreSignedOnFB");
		Assert.Null(GameObject.Find("FriendsLoadingToFB"));
		Assert.False(FacebookAndroid.isSessionValid());
		Assert.Equal("", GameMemory.MEID);
	}

	[Fact]
	public void ThreeBaconFromFriendsGiveAGoldenPiggyAndAreEatenOnTheServer()
	{
		Start();
		string log = Play.Logged(ConnectToFacebook);
		Assert.DoesNotContain("Exception", log);
		string[] senders = new[] { "Bacon1", "Bacon2", "Bacon3" }.Select(b => Play.Find(b).GetComponent<BaconGiver>().BName.text).ToArray();
		Assert.Equal(new[] { "ROBIN MEADOW", "ALEX HILL", "KIM FOLD" }, senders);
		Tap("TakenBacon1");
		Tap("TakenBacon2");
		// Two of the three bacon gifts show 2 / 3 with no piggy bank yet. The third opens a golden
		// piggy and clears the bacon prefs.
		Assert.Equal("2 / 3", Play.Find("BaconCounter").GetComponent<UILabel>().text);
		Assert.Null(GameObject.Find("PiggyBankPanel"));
		Tap("TakenBacon3");
		Play.Find("PiggyBankPanel");
		Play.Find("BaconCollected");
		Assert.True(BreakPig.IsGolden);
		Assert.Equal(0, P31Prefs.getInt("AmountOfBacon"));
		Assert.Equal(1, P31Prefs.getInt("DailyBaconPig"));
		Assert.Equal("", P31Prefs.getString("BaconID1"));
		Engine.Run(0.1f);
		// After a short run, the server's bacon list for the player must be empty.
		Assert.Equal("", Ask("http://games.example/BaconFetch.php", "10000000001"));
	}

	[Fact]
	public void FreeGoldComesOnceThroughUnityAdsAndThroughVungleWhenUnityAdsIsNotReady()
	{
		Start();
		string log = Play.Logged(() =>
		{
			Tap("WatchFreeGoldVideo");
			Engine.Run(0.1f);
			// The first video pays 200 through Unity Ads. The second, when Unity Ads is not ready,
			// goes through Vungle, as the order of the log lines shows.
			Assert.Equal(200, GameMemory.ReadCoin());
			Tap("WatchFreeGoldVideo");
			Engine.Run(1f);
		});
		Assert.Equal(400, GameMemory.ReadCoin());
		Assert.Matches("Unity Ads: an ad, watched to the end\\s+.*\\s+Vungle: an ad, watched to the end", log);
		// Once paid, the flag for the coin reward is cleared, so a single video pays only once.
		Assert.False(GUIMaster.AdWatchedForCoins);
	}

	[Fact]
	public void TheSupplyDailyAndExtraShotVideosOpenTheCrateResumeTheDailyAndStartTheRun()
	{
		Start();
		Tap("WatchFreeSupplyVideo");
		Engine.Run(0.1f);
		Play.Find("PiggyBankPanel");
		Assert.Equal(0, P31Prefs.getInt("ShowRewardVid"));
		Movement.ShotsAvailable = 0;
		Tap("WatchFreeShotVideoDaily");
		Engine.Run(0.1f);
		// With no shots, the daily video gives one shot and goes back into the game.
		Assert.Equal(1, Movement.ShotsAvailable);
		Assert.True(GUIMaster.CurrentlyIngame);
		GUIMaster.CurrentlyIngame = false;
		// Ten seconds let the video service be ready again before the extra-shot video is tried.
		Engine.Run(10f);
		Tap("WatchFreeShotVideo");
		Engine.Run(0.1f);
		Assert.True(GUIMaster.CurrentlyIngame);
		Assert.False(GUIMaster.AdWatchedForExtraAmmo);
	}

	[Fact]
	public void EveryRewardAVoucherCanNameIsCredited()
	{
		Start();
		string[] codes =
		{
			"GOLD500 Coins 500", "GEMS50 BugsDetected 50", "ZAPPER3 MetalAway 3", "POWERSHOT3 PowerAmmo 3", "RANK15 CurrentMissionLvl 15",
			"STARS3 CurrentStars 3", "TRAIN TrainBought 1", "REDBANDIT CarBought 1", "TANK TankBought 1", "JUGGANAUT JugganautBought 1",
			"GIRL DaisyB 1", "CUPCAKE CupCakeB 1", "LAMBTON LambtonB 1", "WOOLSKY WoolskyB 1", "THUNDERFLUFF ThorB 1", "LADY LadyB 1",
			"SOLDIER SgtB 1", "PIRATE BlackB 1", "FARMER FarmerB 1", "NINJA NinjaB 1", "CASHCOW3 CashCowUpgradeLevel 3",
			"BOMBCOW3 ExplosionCowUpgradeLevel 3", "ROCKCOW3 RocketCowUpgradeLevel 3", "PIGGYLVL3 PiggyBankUpgradeLevel 3",
			"SPEEDLVL3 SpeedUpgradeLevel 3", "LADYHAT3 LadyHatCollected 3", "SOLDIERHAT3 SoldierHatCollected 3",
			"PIRATEHAT3 PirateHatCollected 3", "NOADS AdBoughtAway 1", "BUNDLE Coins 1000"
		};
		Tap("OpenOptions");
		Tap("VoucherPanelOpen");
		foreach (string code in codes)
		{
			// Each entry is the code, the prefs key and the value that key must hold after the
			// code is sent; the code is typed in lower case.
			string[] c = code.Split(' ');
			Play.Find("VoucherInput").SendMessage("Type", c[0].ToLowerInvariant());
			Tap("VoucherSendButton");
			Engine.Run(0.1f);
			Assert.True(int.Parse(c[2]) == P31Prefs.getInt(c[1]), code);
		}
		// After every code, the gems counted by BugsFound must come to 100.
		Assert.Equal(50 + 50, GameMemory.BugsFound());
		Assert.Equal(3, P31Prefs.getInt("CurrentLeague"));
		Play.Find("PiggyBankPanel");
		Play.Find("VoucherSuccess");
		// After a code is accepted, the voucher input is left empty.
		Assert.Equal("", Play.Find("VoucherInput").GetComponent<UIInput>().value);
	}

	[Fact]
	public void AnUnknownVoucherCodeShowsTheFailurePopupAndGivesNothing()
	{
		Start();
		Tap("OpenOptions");
		Tap("VoucherPanelOpen");
		// An unknown code must show only the failure popup and give no gold.
		Play.Find("VoucherInput").SendMessage("Type", "NOSUCHCODE");
		Tap("VoucherSendButton");
		Engine.Run(0.1f);
		Play.Find("VoucherFailed");
		Assert.Null(GameObject.Find("VoucherSuccess"));
		Assert.Null(GameObject.Find("PiggyBankPanel"));
		Assert.Null(GameObject.Find("PurchaseTimer"));
		Assert.Equal(0, GameMemory.ReadCoin());
	}
}
