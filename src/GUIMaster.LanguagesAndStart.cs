/*
 * Drives the main-menu and in-game HUD buttons: language choice, rating and feedback, rewarded
 * videos, Facebook likes, quitting, and starting a normal or daily run. Each language setter
 * checks that the language exists, highlights one button, switches the localization, saves the
 * choice and logs it. StartGame and StartGameDaily clear the per-run statics in GameMemory,
 * Movement and related classes and set up the HUD. Both then play the main camera animation and
 * schedule SwitchFromMenuToGame for when its clip ends, which enables input and the HUD.
 * Achievements are unlocked directly when signed in; otherwise their ids are queued in prefs.
 */
using UnityEngine;

public partial class GUIMaster : MonoBehaviour
{
	/// <summary>
	/// Each SetLang method repeats one sequence. If the language is known, it resets every language
	/// button, highlights its own, switches the language, stores the name under "CurrentLanguage"
	/// and logs the active language. If the language is unknown, it does nothing.
	/// </summary>
	public void SetLangEnglish ()
	{
		// If this check fails, the buttons, the localization, the saved pref and analytics all
		// stay untouched.
		if (I2.Loc.LocalizationManager.HasLanguage("English (United States)", true)) {
			ResetLangButs ();
			EnglishLangButton.spriteName = "Panel_green_down";
			I2.Loc.LocalizationManager.CurrentLanguage = "English (United States)";
			// The saved value is the same string passed to HasLanguage, so all setters share one
			// pref key.
			Prime31.P31Prefs.setString ("CurrentLanguage", "English (United States)");
			// The logged value is read back from the localization manager after the switch rather
			// than taken from the literal.
			Prime31.FlurryAnalytics.logEvent ("Set Language", new System.Collections.Generic.Dictionary<string, string> () {
				{
					"Language",
					I2.Loc.LocalizationManager.CurrentLanguage
				}
			});
		}
	}

	public void SetLangDeutch ()
	{
		if (I2.Loc.LocalizationManager.HasLanguage("German (Standard)", true)) {
			ResetLangButs ();
			DeutchLangButton.spriteName = "Panel_green_down";
			I2.Loc.LocalizationManager.CurrentLanguage = "German (Standard)";
			Prime31.P31Prefs.setString ("CurrentLanguage", "German (Standard)");
			Prime31.FlurryAnalytics.logEvent ("Set Language", new System.Collections.Generic.Dictionary<string, string> () {
				{
					"Language",
					I2.Loc.LocalizationManager.CurrentLanguage
				}
			});
		}
	}
	
	public void SetLangTaiwan ()
	{
		if (I2.Loc.LocalizationManager.HasLanguage("Taiwan (Taiwan)", true)) {
			ResetLangButs ();
			TaiwanLangButton.spriteName = "Panel_green_down";
			// Unlike the other setters, this one switches by language code instead of by name. The
			// name it checks and saves still differs from the code, and analytics gets whatever
			// name the manager reports for that code.
			I2.Loc.LocalizationManager.CurrentLanguageCode = "zh-TW";
			Prime31.P31Prefs.setString ("CurrentLanguage", "Taiwan (Taiwan)");
			Prime31.FlurryAnalytics.logEvent ("Set Language", new System.Collections.Generic.Dictionary<string, string> () {
				{
					"Language",
					I2.Loc.LocalizationManager.CurrentLanguage
				}
			});
		}
	}

	public void SetLangFrench ()
	{
		if (I2.Loc.LocalizationManager.HasLanguage("French (Standard)", true)) {
			ResetLangButs ();
			FrenchLangButton.spriteName = "Panel_green_down";
			I2.Loc.LocalizationManager.CurrentLanguage = "French (Standard)";
			Prime31.P31Prefs.setString ("CurrentLanguage", "French (Standard)");
			Prime31.FlurryAnalytics.logEvent ("Set Language", new System.Collections.Generic.Dictionary<string, string> () {
				{
					"Language",
					I2.Loc.LocalizationManager.CurrentLanguage
				}
			});
		}
	}

	public void SetLangSpanish ()
	{	
		if (I2.Loc.LocalizationManager.HasLanguage("Spanish (Spain)", true)) {
			ResetLangButs ();
			SpanishLangButton.spriteName = "Panel_green_down";
			I2.Loc.LocalizationManager.CurrentLanguage = "Spanish (Spain)";
			Prime31.P31Prefs.setString ("CurrentLanguage", "Spanish (Spain)");
			Prime31.FlurryAnalytics.logEvent ("Set Language", new System.Collections.Generic.Dictionary<string, string> () {
				{
					"Language",
					I2.Loc.LocalizationManager.CurrentLanguage
				}
			});
		}
	}

	public void SetLangItalian ()
	{
		if (I2.Loc.LocalizationManager.HasLanguage("Italian (Standard)", true)) {
			ResetLangButs ();
			ItaliLangButton.spriteName = "Panel_green_down";
			I2.Loc.LocalizationManager.CurrentLanguage = "Italian (Standard)";
			Prime31.P31Prefs.setString ("CurrentLanguage", "Italian (Standard)");
			Prime31.FlurryAnalytics.logEvent ("Set Language", new System.Collections.Generic.Dictionary<string, string> () {
				{
					"Language",
					I2.Loc.LocalizationManager.CurrentLanguage
				}
			});
		}
	}

	public void SetLangGreek ()
	{
		if (I2.Loc.LocalizationManager.HasLanguage("Greek", true)) {
			ResetLangButs ();
			GreekLangButton.spriteName = "Panel_green_down";
			I2.Loc.LocalizationManager.CurrentLanguage = "Greek";
			Prime31.P31Prefs.setString ("CurrentLanguage", "Greek");
			Prime31.FlurryAnalytics.logEvent ("Set Language", new System.Collections.Generic.Dictionary<string, string> () {
				{
					"Language",
					I2.Loc.LocalizationManager.CurrentLanguage
				}
			});
		}
	}

	public void SetLangPortuguese ()
	{
		if (I2.Loc.LocalizationManager.HasLanguage("Portuguese (Brazil)", true)) {
			ResetLangButs ();
			PortuLangButton.spriteName = "Panel_green_down";
			I2.Loc.LocalizationManager.CurrentLanguage = "Portuguese (Brazil)";
			Prime31.P31Prefs.setString ("CurrentLanguage", "Portuguese (Brazil)");
			Prime31.FlurryAnalytics.logEvent ("Set Language", new System.Collections.Generic.Dictionary<string, string> () {
				{
					"Language",
					I2.Loc.LocalizationManager.CurrentLanguage
				}
			});
		}
	}

	public void SetLangChinese ()
	{
		if (I2.Loc.LocalizationManager.HasLanguage("Chinese (Chinese)", true)) {
			ResetLangButs ();
			ChineseLangButton.spriteName = "Panel_green_down";
			I2.Loc.LocalizationManager.CurrentLanguage = "Chinese (Chinese)";
			Prime31.P31Prefs.setString ("CurrentLanguage", "Chinese (Chinese)");
			Prime31.FlurryAnalytics.logEvent ("Set Language", new System.Collections.Generic.Dictionary<string, string> () {
				{
					"Language",
					I2.Loc.LocalizationManager.CurrentLanguage
				}
			});
		}
	}

	public void SetLangHebrew ()
	{
		if (I2.Loc.LocalizationManager.HasLanguage("Hebrew", true)) {
			ResetLangButs ();
			HebrewLangButton.spriteName = "Panel_green_down";
			I2.Loc.LocalizationManager.CurrentLanguage = "Hebrew";
			Prime31.P31Prefs.setString ("CurrentLanguage", "Hebrew");
			Prime31.FlurryAnalytics.logEvent ("Set Language", new System.Collections.Generic.Dictionary<string, string> () {
				{
					"Language",
					I2.Loc.LocalizationManager.CurrentLanguage
				}
			});
		}
	}

	public void SetLangRussian ()
	{
		if (I2.Loc.LocalizationManager.HasLanguage("Russian (Russia)", true)) {
			ResetLangButs ();
			RussianLangButton.spriteName = "Panel_green_down";
			I2.Loc.LocalizationManager.CurrentLanguage = "Russian (Russia)";
			Prime31.P31Prefs.setString ("CurrentLanguage", "Russian (Russia)");
			Prime31.FlurryAnalytics.logEvent ("Set Language", new System.Collections.Generic.Dictionary<string, string> () {
				{
					"Language",
					I2.Loc.LocalizationManager.CurrentLanguage
				}
			});
		}
	}
	
	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL (url).Replace ("+", "%20");
	}

	/// <summary>
	/// Closes the rating menu, opens the store page and grants the rate achievement. Like
	/// FeedbackInstead, it sets ShowNoRate to 1.
	/// </summary>
	public void WantToRate ()
	{
		MenuClose (Menus.Rating);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.blockgame");
		// This signed-in branch pattern recurs in this file. When signed in, the achievement is
		// unlocked at once. Otherwise its id plus a trailing comma is appended to the
		// "AndAchiementList" pref and "ReadAchievementsOnce" is reset to 0.
		if (GameMemory.AndroidIsSignedIn == 1) {
			Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_RATE", true);
		} else {
			Prime31.P31Prefs.setInt ("ReadAchievementsOnce", 0);
			// Ids are appended without checking for duplicates, so pressing the button twice while
			// signed out lists the id twice.
			Prime31.P31Prefs.setString ("AndAchiementList", (Prime31.P31Prefs.getString ("AndAchiementList") + "ACHIEVEMENT_ID_RATE,"));
		}
		Prime31.P31Prefs.setInt ("ShowNoRate", 1);
		Prime31.FlurryAnalytics.logEvent ("Chose To Rate", false);
	}

	public void FeedbackInstead ()
	{
		MenuClose (Menus.Rating);
		string email = "support@gamestudio.example";
		// The body is escaped from an empty string, so the mailto link carries an empty body
		// parameter.
		string subject = MyEscapeURL ("Feedback for Block Amok");
		string body = MyEscapeURL ("");
		Application.OpenURL ("mailto:" + email + "?subject=" + subject + "&body=" + body);
		Prime31.P31Prefs.setInt ("ShowNoRate", 1);
		Prime31.FlurryAnalytics.logEvent ("Chose To Give Feedback", false);
	}
		
	/// <summary>
	/// The analytics event is logged even when no ad network is ready, in which case nothing else
	/// happens.
	/// </summary>
	public void WatchFreeGoldVideo ()
	{
		Prime31.FlurryAnalytics.logEvent ("Watch Video for Gold", false);
		// Unity Ads is tried first, and Vungle is used only when Unity Ads is not ready.
		if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
			// All four reward flags are cleared before the coin flag is set, so only
			// AdWatchedForCoins is true when the ad starts.
			GUIMaster.AdWatchedForCoins = false;
			GUIMaster.AdWatchedForExtraAmmoDaily = false;
			GUIMaster.AdWatchedForAmmoCrates = false;
			GUIMaster.AdWatchedForExtraAmmo = false;
			GUIMaster.AdWatchedForCoins = true;
			UnityEngine.Advertisements.Advertisement.Show (string.Empty, options);
		} else if (Vungle.isAdvertAvailable ()) {
			GUIMaster.AdWatchedForCoins = false;
			GUIMaster.AdWatchedForExtraAmmoDaily = false;
			GUIMaster.AdWatchedForAmmoCrates = false;
			GUIMaster.AdWatchedForExtraAmmo = false;
			GUIMaster.AdWatchedForCoins = true;
			Vungle.playAd (true, string.Empty, 6);
		}
	}
	
	public void RemoveFreeSupplyButton ()
	{
		FreeSupplyVideoButton.SetActive (false);
	}
	
	/// <summary>
	/// Hides both piggy bank objects while showing the free supply video button.
	/// </summary>
	public void ShowFreeSupplyButton ()
	{
		PiggyBankWait.SetActive (false);
		PiggyBankOn.SetActive (false);
		FreeSupplyVideoButton.SetActive (true);
	}
	
	public void LikeBlockAmokOnFB ()
	{
		// Runs only once per player and only online. An already-liked player who is online gets no
		// action. Any offline press goes to TestIfConnection with a tag naming this button.
		if (GameMemory.BAFBLiked == 0 && Loads.HasInternet == true) {
			PreBlockAmokFBLike.SetActive (false);
			PostBlockAmokFBLike.SetActive (true);
			// The in-memory flag and the pref are both set, so the like stays recorded after a
			// restart.
			GameMemory.BAFBLiked = 1;
			Prime31.P31Prefs.setInt ("BAFBLiked", 1);
			if (GameMemory.AndroidIsSignedIn == 1) {
				Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_FB_LIKE", true);
			} else {
				Prime31.P31Prefs.setInt ("ReadAchievementsOnce", 0);
				Prime31.P31Prefs.setString ("AndAchiementList", (Prime31.P31Prefs.getString ("AndAchiementList") + "ACHIEVEMENT_ID_FB_LIKE,"));
			}
			// Uses the app-scheme link when the Facebook app package is installed and the web page
			// otherwise.
			if (checkPackageAppIsPresent ("com.facebook.katana")) {
				UnityEngine.Application.OpenURL ("fb://page/GAME_PAGE_ID");
			} else {
				UnityEngine.Application.OpenURL ("http://www.facebook.com/GAME_PAGE_ID");
			}
			Prime31.FlurryAnalytics.logEvent ("Chose To Like Block Amok", false);
		} else if (!Loads.HasInternet) {
			TestIfConnection ("FBBlockAmok");
		}
	}

	/// <summary>
	/// Same flow as LikeBlockAmokOnFB but with its own flag and pref, and no achievement.
	/// </summary>
	public void LikeALLCAPSOnFB ()
	{	
		if (GameMemory.ACFBLiked == 0 && Loads.HasInternet == true) {
			PreALLCAPSFBLike.SetActive (false);
			PostALLCAPSFBLike.SetActive (true);
			GameMemory.ACFBLiked = 1;
			Prime31.P31Prefs.setInt ("ACFBLiked", 1);
			if (checkPackageAppIsPresent ("com.facebook.katana")) {
				UnityEngine.Application.OpenURL ("fb://page/STUDIO_PAGE_ID");
			} else {
				UnityEngine.Application.OpenURL ("http://www.facebook.com/STUDIO_PAGE_ID");
			}
			Prime31.FlurryAnalytics.logEvent ("Chose To Like ALL CAPS", false);
		} else if (!Loads.HasInternet) {
			TestIfConnection ("FBALLCAPS");
		}
	}

	public void WantToQuitGame ()
	{
		QuitGamePanel.SetActive (true);
	}

	public void CloseQuitPanel ()
	{
		QuitGamePanel.SetActive (false);
	}

	public void QuitGameChosen ()
	{
		UnityEngine.Application.Quit ();
	}

	/// <summary>
	/// Starts a normal run. The order matters: run state is reset first, then Placement starts the
	/// round, then the HUD is built. Finally the camera animation plays, and SwitchFromMenuToGame
	/// fires after the clip length.
	/// </summary>
	public void StartGame ()
	{
		Prime31.FlurryAnalytics.logEvent ("Run Started", false);
		// A missing or non-positive saved sensitivity falls back to 1, so sensitivity is never
		// zero or negative.
		GUIMaster.CurrentSensitivity = Prime31.P31Prefs.getFloat ("SavedSensitivity");
		if (GUIMaster.CurrentSensitivity <= 0) {
			GUIMaster.CurrentSensitivity = 1f;
		}
		TrackPlacement.MaxPSSpawn = 0;
		CheckingBlocks.celebration = false;
		Movement.CanShoot = true;
		GameMemory.CurrentRound = 0;
		GameMemory.GMPointsScore = 0;
		GameMemory.CurrentScore = 0;
		GameMemory.GMMTop1Run = 0;
		GameMemory.GMWTop1Run = 0;
		GameMemory.GMBTop1Run = 0;
		GameMemory.GMCow1Run = 0;
		GameMemory.GMBombCow1Run = 0;
		GameMemory.GMDefCow1Run = 0;
		GameMemory.GMRockCow1Run = 0;
		GameMemory.GMDrivenOver1Run = 0;
		GameMemory.GMPickupGP1Run = 0;
		GameMemory.GMPickupPS1Run = 0;
		GameMemory.GMPickup1Run = 0;
		GameMemory.GMRoundsCompleted = 0;
		// The pre-increment makes the stored count include this run. For example, 4 played becomes
		// 5 and 5 is saved.
		Prime31.P31Prefs.setInt ("GamesPlayedCount", ++GameMemory.GamesPlayedCount);
		CurrentlyIngame = true;
		// Undoes the low-ammo warning started in Shoot and restores a white ammo label for the new
		// run.
		AmmoColorTween.ResetToBeginning ();
		AmmoColorTween.enabled = false;
		ShotsLeftLabel.color = new Color (1F, 1F, 1F, 1F);
		CurrentlyEndGameMenu = false;
		StopWheelAnimation ();
		// Takes a snapshot of the lifetime distance at run start.
		AmountDrivenMountainAchievmentCheck = GameMemory.GMAmoutDriven;
		Placement.CanShowAdAgain = false;
		GameMemory.PowerShotDelay = 0;
		GameMemory.MetalZapDelay = 0;
		CheckingBlocks.PerfectStageCounter = 0;
		ProjActivation.PowerShotON = false;
		Music.MuteMusic ();
		Music.UnMuteMusic ();
		Music.PlayJingleStart ();
		TalkingSheep.AlterSheepTalking (CharacterSelect.CCSNUM);
		Movement.ShotsUsed = 0;
		GameMemory.CurrentRound = 0;
		GameMemory.CoinsSinceGameStarted = 0;
		GameMemory.CoinsInCurrentRound = 0;
		GameMemory.CowCoinsInCurrentRound = 0;
		GameMemory.BugsDetectedSinceStart = 0;
		GameMemory.DistanceDrivenStart = 0;
		GameMemory.BlocksSinceRunStart = 0;
		GameMemory.CowsSinceRunStart = 0;
		GameMemory.SuppliesNeeded = 0;
		// Runs after all per-run counters above are zeroed, so the new round starts from clean
		// state.
		GameMemoryController.GetComponent<Placement> ().InitiateNewRound ();
		ScoreMultiplierGame.text = GameMemory.CurrentMissionLvl.ToString ();
		BreifingPanel.SetActive (false);
		MovementToUse.MainCam.enabled = true;
		// Shots are ShotsLeft plus 3, plus 4 with the tutorial, plus 1 for the CupCake sheep. For
		// example, ShotsLeft 10 with the tutorial and CupCake gives 10 + 3 + 4 + 1 = 18.
		Movement.ShotsAvailable = Movement.ShotsLeft;
		Movement.ShotsAvailable += 3;
		if (GameMemory.TUTORIALENABLED == 1) {
			Movement.ShotsAvailable += 4;
		}
		if (GameMemory.WhichSheep.Equals ("CupCake")) {
			Movement.ShotsAvailable++;
		}
		ShotsLeftLabel.text = Movement.ShotsAvailable.ToString ();
		// All five ammo icons are hidden first, and at most one is shown based on LastWagonUsed
		// 0–4. Any other value leaves all hidden.
		WagonAmmoIcon.SetActive (false);
		TrainAmmoIcon.SetActive (false);
		TankAmmoIcon.SetActive (false);
		CarAmmoIcon.SetActive (false);
		JuggaAmmoIcon.SetActive (false);
		if (GameMemory.LastWagonUsed == 0) {
			WagonAmmoIcon.SetActive (true);
		} else if (GameMemory.LastWagonUsed == 1) {
			TrainAmmoIcon.SetActive (true);
		} else if (GameMemory.LastWagonUsed == 2) {
			CarAmmoIcon.SetActive (true);
		} else if (GameMemory.LastWagonUsed == 3) {
			TankAmmoIcon.SetActive (true);
		} else if (GameMemory.LastWagonUsed == 4) {
			JuggaAmmoIcon.SetActive (true);
		}
		// During the tutorial, the zapper, power shot and pause icons are hidden and the tutorial
		// starts.
		if (GameMemory.TUTORIALENABLED == 0) {
			ZapperIconHolder.SetActive (true);
			PowerIconHolder.SetActive (true);
			PauseIcon.SetActive (true);
		} else {
			ZapperIconHolder.SetActive (false);
			PowerIconHolder.SetActive (false);
			PauseIcon.SetActive (false);
			Tutorial.StartTut ();
		}		
		// With zapper charges, the use icon is shown full and clickable, counter included. With
		// none, only the buy icon shows and the counter reads 0. The power shot block below
		// follows the same rule.
		if (GameMemory.MetalAway > 0) {
			ZapperIconCounter.text = GameMemory.MetalAway.ToString ();
			UseZapperIcon.SetActive (true);
			BuyZapperIcon.SetActive (false);
			UseZapperIcon.GetComponent<UISprite> ().fillAmount = 1f;
			UseZapperIcon.GetComponent<BoxCollider> ().enabled = true;
		} else {
			ZapperIconCounter.text = "0";
			UseZapperIcon.SetActive (false);
			BuyZapperIcon.SetActive (true);
		}
		if (GameMemory.PowerAmmo > 0) {
			PowerShotIconCounter.text = GameMemory.PowerAmmo.ToString ();
			UsePowerShotIcon.SetActive (true);
			BuyPowerShotIcon.SetActive (false);
			UsePowerShotIcon.GetComponent<UISprite> ().fillAmount = 1f;
			UsePowerShotIcon.GetComponent<BoxCollider> ().enabled = true;
		} else {
			PowerShotIconCounter.text = "0";
			UsePowerShotIcon.SetActive (false);
			BuyPowerShotIcon.SetActive (true);
		}
		MainMenuHolder.SetActive (false);
		Wagon.CamSetBack ();
		// The Invoke is scheduled with the clip length before the clip plays, so
		// SwitchFromMenuToGame runs as the camera animation ends.
		Invoke ("SwitchFromMenuToGame", MovementToUse.MainCam.GetComponent<Animation> ().clip.length);
		MovementToUse.MainCam.GetComponent<Animation> ().Play ();
	}

	/// <summary>
	/// Starts a daily run. It mirrors StartGame, but shots come from the daily data, the wagon is
	/// forced to the daily choice, and zapper and power shot icons stay hidden. It does not bump
	/// GamesPlayedCount.
	/// </summary>
	public void StartGameDaily ()
	{
		Prime31.FlurryAnalytics.logEvent ("Daily Run Started", false);
		GUIMaster.CurrentSensitivity = Prime31.P31Prefs.getFloat ("SavedSensitivity");
		if (GUIMaster.CurrentSensitivity <= 0) {
			GUIMaster.CurrentSensitivity = 1f;
		}
		TrackPlacement.MaxPSSpawn = 0;
		CheckingBlocks.celebration = false;
		Movement.CanShoot = true;
		GameMemory.CurrentRound = 0;
		GameMemory.CurrentScore = 0;
		GameMemory.GMPointsScore = 0;
		GameMemory.GMMTop1Run = 0;
		GameMemory.GMWTop1Run = 0;
		GameMemory.GMBTop1Run = 0;
		GameMemory.GMCow1Run = 0;
		GameMemory.GMBombCow1Run = 0;
		GameMemory.GMDefCow1Run = 0;
		GameMemory.GMRockCow1Run = 0;
		GameMemory.GMDrivenOver1Run = 0;
		GameMemory.GMPickupGP1Run = 0;
		GameMemory.GMPickupPS1Run = 0;
		GameMemory.GMPickup1Run = 0;
		GameMemory.GMRoundsCompleted = 0;
		CurrentlyIngame = true;
		// A daily already completed marks this run as a replay.
		if (GameMemory.DailyCompleted == 1) {
			GameMemory.PlayDailyAgain = true;
		}
		CurrentlyEndGameMenu = false;
		AmmoColorTween.ResetToBeginning ();
		AmmoColorTween.enabled = false;
		ShotsLeftLabel.color = new Color (1F, 1F, 1F, 1F);
		// Records the wagon in use before the switch below may change it.
		GameMemory.SaveDailyWagon (GameMemory.LastWagonUsed);
		// SetWagon is called only when the daily wagon differs from the current one. An enum value
		// with no case leaves the wagon unchanged.
		switch (Placement.ReadDailyWagon ()) {
		case RandomDailyList.WagonChosenDaily.oldlucky:
			if (GameMemory.LastWagonUsed != 0) {
				WagonChosen.SetWagon (0);
			}
			break;

		case RandomDailyList.WagonChosenDaily.farmland:
			if (GameMemory.LastWagonUsed != 1) {
				WagonChosen.SetWagon (1);
			}
			break;

		case RandomDailyList.WagonChosenDaily.redbandit:
			if (GameMemory.LastWagonUsed != 2) {
				WagonChosen.SetWagon (2);
			}
			break;

		case RandomDailyList.WagonChosenDaily.blockhunter:
			if (GameMemory.LastWagonUsed != 3) {
				WagonChosen.SetWagon (3);
			}
			break;

		case RandomDailyList.WagonChosenDaily.juggernaut:
			if (GameMemory.LastWagonUsed != 4) {
				WagonChosen.SetWagon (4);
			}
			break;

		}
		StopWheelAnimation ();
		// SavedDaily is cleared and PlayDaily set before ReadDaily, which supplies the starting
		// shot count instead of the ShotsLeft-based formula.
		Placement.SavedDaily = null;
		Placement.PlayDaily = true;
		Movement.ShotsAvailable = Placement.ReadDaily ();
		AmountDrivenMountainAchievmentCheck = GameMemory.GMAmoutDriven;
		Placement.CanShowAdAgain = false;
		GameMemory.PowerShotDelay = 0;
		GameMemory.MetalZapDelay = 0;
		CheckingBlocks.PerfectStageCounter = 0;
		ProjActivation.PowerShotON = false;
		Music.MuteMusic ();
		Music.UnMuteMusic ();
		Music.PlayJingleStart ();
		TalkingSheep.AlterSheepTalking (CharacterSelect.CCSNUM);
		Movement.ShotsUsed = 0;
		GameMemory.CurrentRound = 0;
		GameMemory.CoinsSinceGameStarted = 0;
		GameMemory.CoinsInCurrentRound = 0;
		GameMemory.CowCoinsInCurrentRound = 0;
		GameMemory.BugsDetectedSinceStart = 0;
		GameMemory.DistanceDrivenStart = 0;
		GameMemory.BlocksSinceRunStart = 0;
		GameMemory.CowsSinceRunStart = 0;
		GameMemory.SuppliesNeeded = 0;
		GameMemoryController.GetComponent<Placement> ().InitiateNewRound ();
		ScoreMultiplierGame.text = GameMemory.CurrentMissionLvl.ToString ();
		CloseLastOpenMenu ();
		ShotsLeftLabel.text = Movement.ShotsAvailable.ToString ();
		WagonAmmoIcon.SetActive (false);
		TrainAmmoIcon.SetActive (false);
		TankAmmoIcon.SetActive (false);
		CarAmmoIcon.SetActive (false);
		JuggaAmmoIcon.SetActive (false);
		if (GameMemory.LastWagonUsed == 0) {
			WagonAmmoIcon.SetActive (true);
		} else if (GameMemory.LastWagonUsed == 1) {
			TrainAmmoIcon.SetActive (true);
		} else if (GameMemory.LastWagonUsed == 2) {
			CarAmmoIcon.SetActive (true);
		} else if (GameMemory.LastWagonUsed == 3) {
			TankAmmoIcon.SetActive (true);
		} else if (GameMemory.LastWagonUsed == 4) {
			JuggaAmmoIcon.SetActive (true);
		}
		// Daily runs hide both holders and both use and buy icons, whatever charges the player
		// owns. Only pause is shown.
		ZapperIconHolder.SetActive (false);
		PowerIconHolder.SetActive (false);
		UseZapperIcon.SetActive (false);
		BuyZapperIcon.SetActive (false);
		UsePowerShotIcon.SetActive (false);
		BuyPowerShotIcon.SetActive (false);
		PauseIcon.SetActive (true);
		MainMenuHolder.SetActive (false);
		StopWheelAnimation ();
		TrainAnim.Stop ();
		Wagon.CamSetBack ();
		// Uses the same camera-clip timing as StartGame.
		Invoke ("SwitchFromMenuToGame", MovementToUse.MainCam.GetComponent<Animation> ().clip.length);
		MovementToUse.MainCam.GetComponent<Animation> ().Play ();
	}

	/// <summary>
	/// Called by Invoke once the camera animation ends. It hides the menu logos and character,
	/// enables movement and the HUD, grants sheep-and-wagon achievements, and sends the intro sheep
	/// unless the tutorial is on.
	/// </summary>
	public void SwitchFromMenuToGame ()
	{
		TrackPlacement.MaxPSSpawn = 0;
		CheckingBlocks.celebration = false;
		Logo.SetActive (false);
		ChinaLogo.SetActive (false);
		TaiwanLogo.SetActive (false);
		LetsPlay.SetActive (false);
		WagonChosen.CurCharHold.SetActive (false);
		Movement.CanShoot = true;
		GUIMaster.CurrentlyIngame = true;
		MovementToUse.enabled = true;
		InGameHolder.SetActive (true);
		InGameHUD.SetActive (true);
		StopWheelAnimation ();
		TrainAnim.Stop ();
		// Resets finger tracking so no touch from the menu carries over as an active shot. -1
		// marks that no finger is tracked.
		Input.multiTouchEnabled = true;
		Movement.newFinger = true;
		Movement.TouchID = -1;		
		// Only one of these two pairings can match: Sgt with wagon 3, or Thor with wagon 2.
		if (GameMemory.WhichSheep.Equals ("Sgt") && GameMemory.LastWagonUsed == 3) {
			if (GameMemory.AndroidIsSignedIn == 1) {
				Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_SGT_TANK", true);
			} else {
				Prime31.P31Prefs.setInt ("ReadAchievementsOnce", 0);
				Prime31.P31Prefs.setString ("AndAchiementList", (Prime31.P31Prefs.getString ("AndAchiementList") + "ACHIEVEMENT_ID_SGT_TANK,"));
			}
		} else if (GameMemory.WhichSheep.Equals ("Thor") && GameMemory.LastWagonUsed == 2) {
			if (GameMemory.AndroidIsSignedIn == 1) {
				Prime31.PlayGameServices.unlockAchievement ("ACHIEVEMENT_ID_THOR_CAR", true);
			} else {
				Prime31.P31Prefs.setInt ("ReadAchievementsOnce", 0);
				Prime31.P31Prefs.setString ("AndAchiementList", (Prime31.P31Prefs.getString ("AndAchiementList") + "ACHIEVEMENT_ID_THOR_CAR,"));
			}
		}
		// The intro talk is skipped during the tutorial, which was started in StartGame.
		if (GameMemory.TUTORIALENABLED == 0) {
			TalkingSheep.SendSheepIn (TalkingSheep.TalkCases.Intro);
		}
	}

	public void ShowMissions ()
	{	
		MenuOpen (Menus.MissionsOnly);
	}

	public void OpenFriendsCloseAdventure ()
	{	
		MenuClose (Menus.Adventure);
		MenuOpen (Menus.Friends);
	}

	/// <summary>
	/// Refreshes the ammo label after a shot. At exactly one shot left, it starts the colour tween
	/// that StartGame and StartGameDaily reset.
	/// </summary>
	public void Shoot ()
	{
		ShotsLeftLabel.text = Movement.ShotsAvailable.ToString ();
		if (Movement.ShotsAvailable == 1) {
			AmmoColorTween.PlayForward ();
		}
	}

	/// <summary>
	/// Maps remaining cooldown to icon fill. Any value of 2 or more shows 0.33 and 1 shows 0.66.
	/// Zero or less resets the icon through ResetCoolDownPowerShot, which restores full fill only
	/// while ammo remains.
	/// </summary>
	public void ReduceCoolDownPowerShot (int CoolDownLeft)
	{
		PowerShotIconCounter.text = GameMemory.PowerAmmo.ToString ();
		if (CoolDownLeft >= 2) {
			UsePowerShotIcon.GetComponent<UISprite> ().fillAmount = 0.33f;
		} else if (CoolDownLeft == 1) {
			UsePowerShotIcon.GetComponent<UISprite> ().fillAmount = 0.66f;
		} else {
			ResetCoolDownPowerShot ();
		}
	}

	/// <summary>
	/// Same fill mapping as ReduceCoolDownPowerShot, applied to the zapper with MetalAway as the
	/// counter.
	/// </summary>
	public void ReduceCoolDownZapper (int CoolDownLeft)
	{
		ZapperIconCounter.text = GameMemory.MetalAway.ToString ();
		if (CoolDownLeft >= 2) {
			UseZapperIcon.GetComponent<UISprite> ().fillAmount = 0.33f;
		} else if (CoolDownLeft == 1) {
			UseZapperIcon.GetComponent<UISprite> ().fillAmount = 0.66f;
		} else {
			ResetCoolDownZapper ();
		}
	}

	/// <summary>
	/// With no power ammo left, nothing changes, so the icon keeps its partial fill and the delay
	/// is not cleared.
	/// </summary>
	public void ResetCoolDownPowerShot ()
	{
		// Clears the delay, hides the buy icon, and shows the use icon full and clickable again.
		if (GameMemory.PowerAmmo > 0) {
			GameMemory.PowerShotDelay = 0;
			BuyPowerShotIcon.SetActive (false);
			PowerShotIconCounter.text = GameMemory.PowerAmmo.ToString ();
			UsePowerShotIcon.SetActive (true);
			UsePowerShotIcon.GetComponent<UISprite> ().fillAmount = 1f;
			UsePowerShotIcon.GetComponent<BoxCollider> ().enabled = true;
		}
	}

	/// <summary>
	/// Zapper counterpart of ResetCoolDownPowerShot. With no MetalAway charges left, it leaves the
	/// icon and MetalZapDelay as they are.
	/// </summary>
	public void ResetCoolDownZapper ()
	{	
		if (GameMemory.MetalAway > 0) {
			GameMemory.MetalZapDelay = 0;
			BuyZapperIcon.SetActive (false);
			ZapperIconCounter.text = GameMemory.MetalAway.ToString ();
			UseZapperIcon.SetActive (true);
			UseZapperIcon.GetComponent<UISprite> ().fillAmount = 1f;
			UseZapperIcon.GetComponent<BoxCollider> ().enabled = true;
		}
	}
}
