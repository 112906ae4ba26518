/*
 * Drives the level 1 main menu by sending messages to the Camera object, then checks the scene
 * objects, statics and stored prefs each handler leaves behind. Menus form a stack:
 * CloseLastOpenMenu returns to the previous panel. Returning to the main menu refreshes badges and
 * can open the rating prompt. Engine.Run and Engine.Frame advance time so that tweens, fades,
 * timers and critter waits can be checked. Play.Logged captures log output from handlers that open
 * links or write to the log.
 */
using System;
using System.IO;
using I2.Loc;
using Prime31;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	/// <summary>
	/// A property rather than a stored field, so after a Play.Load the camera of the new scene is
	/// found.
	/// </summary>
	static GameObject Cam { get { return Play.Find("Camera"); } }

	[Fact]
	public void TheChosenSheepRidesTheChosenVehicleWhileItTurnsRoundTheRing()
	{
		Play.Fresh(1);
		GameMemory.BuyWagon(2);
		GameMemory.BuyChar(4);
		GameMemory.SelectChar(4);
		// Wagon 2 and sheep 4 are bought and selected before loading, so the menu must show
		// RedBandit, not OldLucky, with the Woolsky clone parented to the wagon's holder.
		WagonChosen.SetWagon(2);
		Play.Load(1);
		Play.Find("RedBandit");
		Assert.Null(GameObject.Find("OldLucky"));
		Assert.Equal(WagonChosen.CurCharHold.transform, CharacterSelect.CCS.transform.parent);
		Assert.Equal("SheepWoolsky(Clone)", CharacterSelect.CCS.name);
		Play.Find("Woolsky");
		Assert.True(GUIMaster.Wheel1.isPlaying);
		Quaternion before = Play.Find("Player").transform.rotation;
		Engine.Run(1f);
		// The player's yaw must change over one second while the wheel animation keeps playing.
		Assert.NotEqual(before.eulerAngles.y, Play.Find("Player").transform.rotation.eulerAngles.y);
		Assert.True(GUIMaster.Wheel1.isPlaying);
	}

	[Fact]
	public void TheLogoFollowsTheLanguageAndTheNewDailyIconTheDaily()
	{
		Play.Fresh(1);
		LocalizationManager.CurrentLanguage = "Chinese (Chinese)";
		Play.Load(1);
		Play.Find("ChinaLogo");
		Assert.Null(GameObject.Find("Logo"));
		Play.Find("NewDailyIcon");
		// The icon goes only once the menu is left and re-entered after DailyAdvance.
		GameMemory.DailyAdvance();
		Cam.SendMessage("OpenShop");
		Cam.SendMessage("CloseLastOpenMenu");
		Assert.Null(GameObject.Find("NewDailyIcon"));
	}

	[Fact]
	public void OptionsToggleMusicAndPushKeepTheSensitivityAndResetTheTutorial()
	{
		Play.Fresh(1);
		Assert.True(Play.Find("Music").GetComponent<AudioSource>().isPlaying);
		Cam.SendMessage("OpenOptions");
		Engine.Frame();
		Assert.Equal(1, GameMemory.SOUNDSTATE);
		Cam.SendMessage("ToggleMusic");
		Assert.Equal(0, GameMemory.SOUNDSTATE);
		// Turning music off also sets the listener volume to 0.
		Assert.Equal(0f, AudioListener.volume);
		Cam.SendMessage("ToggleMusic");
		Assert.Equal(1, GameMemory.SOUNDSTATE);
		Cam.SendMessage("TogglePush");
		Assert.Equal(0, GameMemory.PUSHNOTIFICATION);
		GUIMaster.CurrentSensitivity = 1.7f;
		Cam.SendMessage("AboutUsOpen");
		Play.Find("AboutUsPanel");
		Cam.SendMessage("CloseLastOpenMenu");
		Play.Find("StandardOptionsPanel");
		Cam.SendMessage("CloseLastOpenMenu");
		// The sensitivity set while the options are open must be stored once both option panels
		// are closed; closing AboutUs first returns to the standard options.
		Assert.Equal(1.7f, P31Prefs.getFloat("SavedSensitivity"));
		Assert.Contains("OpenURL: http://www.syvavan.example/BlockAmok/Sources/", Play.Logged(() => Cam.SendMessage("AdditionalResources")));
		GameMemory.CompleteTUT();
		// ResetTutorial turns the tutorial back on in both the static and the prefs, and opening
		// the briefing then shows G1 after 2 s.
		Cam.SendMessage("ResetTutorial");
		Assert.Equal(1, GameMemory.TUTORIALENABLED);
		Assert.Equal(1, P31Prefs.getInt("TUTORIALENABLED"));
		Cam.SendMessage("CloseLastOpenMenu");
		Cam.SendMessage("OpenBreifing");
		Engine.Run(2f);
		Play.Find("G1");
	}

	[Fact]
	public void ResettingProgressWipesTheSaveAndReloadsWithoutTheTutorial()
	{
		Play.Fresh(1);
		GameMemory.FreeCoin(900);
		Cam.SendMessage("ResetProgress");
		Engine.Frame();
		Assert.Equal(0, GameMemory.ReadCoin());
		Assert.Equal(0, GameMemory.TUTORIALENABLED);
		Assert.Equal(1, GameMemory.CurrentMissionLvl);
		Play.Find("MainMenuHolder");
	}

	[Fact]
	public void EachLanguageButtonSwitchesMarksAndSavesTheLanguage()
	{
		Play.Fresh(1);
		// The two arrays are paired by index and must keep the same length and order; each button
		// name plus LangButton names a scene object.
		string[] handlers = { "SetLangEnglish", "SetLangDanish", "SetLangDeutch", "SetLangSpanish", "SetLangFrench", "SetLangGreek", "SetLangItalian", "SetLangPortuguese", "SetLangChinese", "SetLangHebrew", "SetLangRussian", "SetLangTaiwan" };
		string[] buttons = { "English", "Danish", "Deutch", "Spanish", "French", "Greek", "Itali", "Portu", "Chinese", "Hebrew", "Russian", "Taiwan" };
		Cam.SendMessage("OpenOptions");
		Cam.SendMessage("LanguagesOpen");
		Assert.Equal("Panel_green_down", Play.Find("EnglishLangButton").GetComponent<UISprite>().spriteName);
		for (int i = 0; i < handlers.Length; i++)
		{
			Cam.SendMessage(handlers[i]);
			Assert.Equal(LocalizationManager.CurrentLanguage, P31Prefs.getString("CurrentLanguage"));
			Assert.Equal("Panel_green_down", Play.Find(buttons[i] + "LangButton").GetComponent<UISprite>().spriteName);
			// The next button must still be unmarked; at the last index, 11, (11 + 1) % 12 wraps
			// to English, which must no longer be marked once Taiwan is chosen.
			Assert.Equal("Panel_white", Play.Find(buttons[(i + 1) % buttons.Length] + "LangButton").GetComponent<UISprite>().spriteName);
		}
		Assert.Equal("Taiwan (Taiwan)", LocalizationManager.CurrentLanguage);
		Cam.SendMessage("SetLangFrench");
		Cam.SendMessage("CloseLastOpenMenu");
		Cam.SendMessage("OpenDaily");
		Assert.Equal("Aujourd'hui", Cam.GetComponent<GUIMaster>().DailyDayLabels[0].text);
		Cam.SendMessage("CloseLastOpenMenu");
		Cam.SendMessage("SetLangRussian");
		// With the tutorial off, the briefing's first mission header is expected in Russian.
		GameMemory.TUTORIALENABLED = 0;
		Cam.SendMessage("OpenBreifing");
		Assert.Equal("Лесоруб", Cam.GetComponent<GUIMaster>().MissionProgressHeader1.text);
	}

	[Fact]
	public void RatingFeedbackAndQuitting()
	{
		Play.Fresh(1);
		Cam.SendMessage("OpenRating");
		// Choosing to rate closes the panel, queues the rate achievement and sets ShowNoRate; the
		// prompt is then opened again for the feedback path.
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.blockgame", Play.Logged(() => Cam.SendMessage("WantToRate")));
		Assert.Null(GameObject.Find("RatePanel"));
		Assert.Contains("ACHIEVEMENT_ID_RATE,", P31Prefs.getString("AndAchiementList"));
		Assert.Equal(1, P31Prefs.getInt("ShowNoRate"));
		Cam.SendMessage("OpenRating");
		Assert.Contains("OpenURL: mailto:support@gamestudio.example?subject=Feedback%20for%20Block%20Amok&body=", Play.Logged(() => Cam.SendMessage("FeedbackInstead")));
		Cam.SendMessage("WantToQuitGame");
		Play.Find("QuitGamePanel");
		Cam.SendMessage("CloseQuitPanel");
		Assert.Null(GameObject.Find("QuitGamePanel"));
		Cam.SendMessage("QuitGameChosen");
		// Closing the quit panel just hides it; QuitGameChosen is what requests the quit.
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void SoundEffectsFollowTheSoundSettingAndMusicMutesMufflesAndFades()
	{
		Play.Fresh(1);
		AudioSource music = Play.Find("Music").GetComponent<AudioSource>();
		AudioSource tic = Play.Find("TicToc").GetComponent<AudioSource>();
		SoundMusic.PlayEffect(SoundMusic.EffectType.TicToc);
		Assert.True(tic.isPlaying);
		SoundMusic.StopEffect(SoundMusic.EffectType.TicToc);
		Assert.False(tic.isPlaying);
		// With sound toggled off the effect does not start; the second toggle restores sound for
		// the music checks.
		GameMemory.SOUNDTOGGLE();
		SoundMusic.PlayEffect(SoundMusic.EffectType.TicToc);
		Assert.False(tic.isPlaying);
		GameMemory.SOUNDTOGGLE();
		Music.PlayJingleStart();
		Assert.True(music.isPlaying);
		// The jingle starts about 6.132 s into the clip, compared to two decimal places.
		Assert.Equal(6.132f, music.time, 2);
		Music.MuffleMusic();
		// Muffling drops the volume to 0.4 and turns on the low-pass filter.
		Assert.Equal(0.4f, music.volume);
		Assert.True(Play.Find("Music").GetComponent<AudioLowPassFilter>().enabled);
		Music.UNMuffleMusic();
		Music.FadeMusicAbs(1f, 0.2f, 0f);
		Engine.Run(1.2f);
		Assert.Equal(0.2f, music.volume, 2);
		Music.FadeMusic(1f, 0.5f, 0f);
		Music.FadeMusicAbs(1f, 0.9f, 0.5f);
		// A relative fade and a delayed absolute fade are queued and then stopped; the expected
		// 0.1 equals the earlier 0.2 times the 0.5 passed to FadeMusic, and the 0.9 target is
		// never reached.
		Music.StopMusicFade();
		Engine.Run(2f);
		Assert.Equal(0.1f, music.volume, 2);
		Engine.Run(100f);
		// After 100 s more the music is still playing.
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void TheCaptureToolHidesTheScreensMovesTheCameraAndChangesTheTimeScale()
	{
		Play.Fresh(1);
		Transform capture = Play.Find("CaptureCamera").transform;
		// Alpha1 hides the menu holder and a second press brings it back; UpArrow moves the
		// capture camera to z 1, Alpha7 sets the time scale to 0.99 and Alpha6 returns it to 1.
		Input.PressKey(KeyCode.Alpha1);
		Engine.Frame();
		Assert.Null(GameObject.Find("MainMenuHolder"));
		Input.PressKey(KeyCode.Alpha1);
		Engine.Frame();
		Play.Find("MainMenuHolder");
		Input.PressKey(KeyCode.UpArrow);
		Engine.Frame();
		Assert.Equal(1f, capture.position.z, 3);
		Input.PressKey(KeyCode.Alpha7);
		Engine.Frame();
		Assert.Equal(0.99f, Time.timeScale, 3);
		Input.PressKey(KeyCode.Alpha6);
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheSmallUiBehavioursAnimateWhereTheLevelHoldsThem()
	{
		Play.Fresh(1);
		Cam.SendMessage("OpenShop");
		// The shop panel opens at scale 0.8 and reaches 1 within 0.5 s; on closing, the left shop
		// menu slides from y -300 to 0 in the same time.
		Assert.Equal(0.8f, Play.Find("ShopPanel").transform.localScale.x, 2);
		Engine.Run(0.5f);
		Assert.Equal(1f, Play.Find("ShopPanel").transform.localScale.x, 2);
		Cam.SendMessage("CloseLastOpenMenu");
		Assert.Equal(-300f, Play.Find("LeftShopMenu").transform.localPosition.y, 1);
		Engine.Run(0.5f);
		Assert.Equal(0f, Play.Find("LeftShopMenu").transform.localPosition.y, 1);

		Cam.SendMessage("OpenAdventure");
		Play.Find("AdventureSpring").SendMessage("ClickedItem");
		Engine.Run(2f);
		// Once clicked, the adventure item ends at x -400 within 2 s, compared to whole units.
		Assert.Equal(-400f, Play.Find("AdventureSpring").transform.localPosition.x, 0);

		GameMemory.CurrentStars = 2;
		Cam.SendMessage("MenuOpen", GUIMaster.Menus.MissionsOnly);
		int shown = 0;
		// Counts the active direct children of the briefing panel whose sprite is Star; with
		// CurrentStars at 2, exactly two must show.
		foreach (Transform part in Play.Find("BreifingPanel").transform)
			if (part.gameObject.activeSelf && part.GetComponent<UISprite>() != null && part.GetComponent<UISprite>().spriteName == "Star")
				shown++;
		Assert.Equal(2, shown);
		GameObject star = Cam.GetComponent<GUIMaster>().BreifingStar2;
		Engine.Run(0.35f);
		// By 0.35 s the second star's tween has been enabled.
		Assert.True(star.GetComponent<Play1TweenStar>().TWS.enabled);

		Cam.SendMessage("CloseLastOpenMenu");
		Cam.SendMessage("CloseLastOpenMenu");
		Play.Find("LetsPlay").SendMessage("PlaySoundNow");
		Assert.True(Play.Find("LetsPlay").GetComponent<AudioSource>().isPlaying);

		GameObject block = new GameObject("Block");
		block.AddComponent<BoxCollider>();
		// The popped text object is found by its text, Great, and is gone after 3.1 s.
		TextPopScript.PopThisText(block, "Great");
		Play.Find("Great");
		Engine.Run(3.1f);
		Assert.Null(GameObject.Find("Great"));

		Cam.GetComponent<GUIMaster>().PurchaseTimer.SetActive(true);
		// Disabling the purchase timer must log DISABLED.
		Assert.Contains("DISABLED", Play.Logged(() => Cam.GetComponent<GUIMaster>().PurchaseTimer.SetActive(false)));

		Cam.SendMessage("MenuOpen", GUIMaster.Menus.RankUp);
		Transform scroll = Play.Find("RankScroll").transform;
		Engine.Run(2.5f);
		// After 2.5 s the rank scroll sits between x -340 and -300.
		Assert.InRange(scroll.localPosition.x, -340f, -300f);
	}

	[Fact]
	public void CrittersPlayAfterTheirWaitAndABlastShakesTheCameraDuringARun()
	{
		Play.Fresh(1);
		GameObject bird = Play.Find("Critters").GetComponent<CritterSystem>().Critters[0];
		bird.SetActive(true);
		Assert.False(bird.GetComponent<Animation>().isPlaying);
		float waited = 0f;
		// Steps frame by frame until the bird's animation plays, giving up at 4.1 s; the wait must
		// fall between 0.9 and 4.05 s, so a bird that never plays fails the assert.
		for (; waited < 4.1f && !bird.GetComponent<Animation>().isPlaying; waited += Engine.FrameTime)
			Engine.Frame();
		Assert.InRange(waited, 0.9f, 4.05f);

		GameMemory.TUTORIALENABLED = 0;
		GameMemory.TutorialLevels = 0;
		Cam.SendMessage("OpenBreifing");
		Cam.SendMessage("StartGame");
		Engine.Run(4f);
		Transform view = Play.Find("MainCamera").transform;
		Vector3 still = view.localPosition;
		// The shake moves the main camera within 0.1 s; by 0.4 s the flag has cleared and the
		// camera is back where it was.
		CameraControl.Shake = true;
		Engine.Run(0.1f);
		Assert.NotEqual(still, view.localPosition);
		Engine.Run(0.3f);
		Assert.False(CameraControl.Shake);
		Assert.Equal(still, view.localPosition);
	}

	[Fact]
	public void BackFromAGameAtRankThreeTheRatingPromptOpensOnce()
	{
		Play.Fresh(1);
		GameMemory.TUTORIALENABLED = 0;
		// Two advances from rank 1 reach rank 3; the first return from a game opens the rating
		// prompt and sets HasShownRate, and the second must not.
		GameMemory.MissionAdvance();
		GameMemory.MissionAdvance();
		Cam.SendMessage("OpenBreifing");
		Cam.SendMessage("StartGame");
		Engine.Run(4f);
		Cam.SendMessage("GoBackToMainMenu");
		Play.Find("RatePanel");
		Assert.Equal(1, GameMemory.HasShownRate);
		Cam.SendMessage("CloseLastOpenMenu");
		Cam.SendMessage("StartGame");
		Engine.Run(4f);
		Cam.SendMessage("GoBackToMainMenu");
		Assert.Null(GameObject.Find("RatePanel"));
	}

	[Fact]
	public void BackFromTheTwentiethGameTheRatingPromptOpens()
	{
		Play.Fresh(1);
		for (int game = 1; game <= 20; game++)
		{
			if (game == 20)
				Play.Load(1);
			Cam.SendMessage("OpenBreifing");
			Engine.Run(0.5f);
			Cam.SendMessage("GoBackToMainMenu");
			// The prompt must be absent after games 1 to 19 and present after game 20.
			Assert.Equal(game == 20, GameObject.Find("RatePanel") != null);
			Cam.SendMessage("CloseLastOpenMenu");
		}
	}
}
