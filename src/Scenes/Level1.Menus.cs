/*
 * Builds the UI half of Level1's scene. BuildMenus makes a UI root whose Camera object carries a
 * camera, GUIMaster and the screen behaviours. It then adds the main menu, every panel the menus
 * open (mostly hidden), the in-game holder, the talking sheep with its localization terms, and the
 * daily, adventure and rank-up parts, storing each on its GUIMaster field. BuildMainMenu then
 * finds that Camera by name and adds tweens, pop text, praise labels, a click sound and a capture
 * camera. For this reason it, and the economy build, need BuildMenus to have run first.
 */
using UnityEngine;

// Level 1, the screens: GUIMaster on "Camera" with the main menu, the panels each menu opens and the in-game holder.
public static partial class Level1 {

	static void BuildMenus()
	{
		GameObject uiRoot = new GameObject("UI Root");
		GameObject cam = SceneParts.Child(uiRoot, "Camera");
		// GUIMaster and the other behaviours share this object, so code that finds Camera by name
		// reaches all of them.
		cam.AddComponent<Camera>();
		GUIMaster gui = cam.AddComponent<GUIMaster>();
		cam.AddComponent<ReminderScript>();
		cam.AddComponent<Tutorial>();
		cam.AddComponent<TalkingSheep>();
		cam.AddComponent<Notifications>();
		cam.AddComponent<PopUpNumberSystem>();
		cam.AddComponent<ToppleBar>();
		cam.AddComponent<BonusMeter>();
		cam.AddComponent<TextPopScript>();

		GameObject mainMenu = gui.MainMenuHolder = SceneParts.Child(cam, "MainMenuHolder");
		// The regional logos start hidden, as on the loading screen.
		gui.Logo = SceneParts.Sprite(mainMenu, "Logo", "Logo_BlockAmok").gameObject;
		gui.ChinaLogo = SceneParts.Sprite(mainMenu, "ChinaLogo", "Logo_BlockAmok_CN").gameObject;
		gui.ChinaLogo.SetActive(false);
		gui.TaiwanLogo = SceneParts.Sprite(mainMenu, "TaiwanLogo", "Logo_BlockAmok_TW").gameObject;
		gui.TaiwanLogo.SetActive(false);
		gui.LetsPlay = SceneParts.Child(mainMenu, "LetsPlay");
		gui.StartGameCollider = SceneParts.Child(mainMenu, "StartGameCollider");
		gui.LeftShopMenu = SceneParts.Child(mainMenu, "LeftShopMenu");
		gui.RightShopMenu = SceneParts.Child(mainMenu, "RightShopMenu");
		gui.ButtomShopMenu = SceneParts.Child(mainMenu, "ButtomShopMenu");
		// NewDailyIcon is shown from the start, while every reminder below starts hidden under its
		// menu bar.
		gui.NewDailyIcon = SceneParts.Child(gui.ButtomShopMenu, "NewDailyIcon");
		gui.ShopReminder = SceneParts.Child(gui.LeftShopMenu, "ShopReminder", false);
		gui.SheepReminder = SceneParts.Child(gui.LeftShopMenu, "SheepReminder", false);
		gui.WagonReminder = SceneParts.Child(gui.LeftShopMenu, "WagonReminder", false);
		gui.DailyReminder = SceneParts.Child(gui.ButtomShopMenu, "DailyReminder", false);
		gui.FriendReminders = SceneParts.Child(gui.RightShopMenu, "FriendReminders", false);
		// One sprite per sheep, named Sheep_ plus the sheep's name, in SheepNames order.
		MenuChar menuSheep = SceneParts.Child(mainMenu, "MenuSheep").AddComponent<MenuChar>();
		menuSheep.Chars = new GameObject[SheepNames.Length];
		for (int i = 0; i < SheepNames.Length; i++)
			menuSheep.Chars[i] = SceneParts.Sprite(menuSheep.gameObject, SheepNames[i], "Sheep_" + SheepNames[i]).gameObject;

		// Every screen starts hidden under the camera. The store's chooser, gem and gold pages sit
		// inside GOSGameObject and show only while it is active too.
		gui.ShopPanel = SceneParts.Child(cam, "ShopPanel", false);
		gui.StorePanel = SceneParts.Child(cam, "StorePanel", false);
		gui.GOSGameObject = SceneParts.Child(cam, "GemsOrGoldStore", false);
		gui.GOSChoseGameObject = SceneParts.Child(gui.GOSGameObject, "GOSChoser", false);
		gui.GOGGemsGameObject = SceneParts.Child(gui.GOSGameObject, "GOGGems", false);
		gui.GOGGoldGameObject = SceneParts.Child(gui.GOSGameObject, "GOGGold", false);
		gui.SheepPanel = SceneParts.Child(cam, "SheepPanel", false);
		gui.WagonPanel = SceneParts.Child(cam, "WagonPanel", false);
		gui.FriendsPanel = SceneParts.Child(cam, "FriendsPanel", false);
		gui.OptionsPanel = SceneParts.Child(cam, "OptionsPanel", false);
		// The standard options page is the only one not hidden, so it is what the options panel
		// shows when opened.
		gui.StandardOptionsPanel = SceneParts.Child(gui.OptionsPanel, "StandardOptionsPanel");
		gui.AboutUsPanel = SceneParts.Child(gui.OptionsPanel, "AboutUsPanel", false);
		gui.LanguagesPanel = SceneParts.Child(gui.OptionsPanel, "LanguagesPanel", false);
		gui.VoucherSend = SceneParts.Child(gui.OptionsPanel, "VoucherSend", false);
		// Each toggle reports to this camera object, where GUIMaster sits, under the named
		// function; its Toggle_On sprite is a child of the toggle.
		gui.MusicOnOff = Toggle(gui.StandardOptionsPanel, "MusicOnOff", cam, "ToggleMusic");
		gui.FlyWingMusic = SceneParts.Sprite(gui.MusicOnOff.gameObject, "FlyWingMusic", "Toggle_On");
		gui.DailyPushOnOff = Toggle(gui.StandardOptionsPanel, "DailyPushOnOff", cam, "TogglePush");
		gui.FlyWingPush = SceneParts.Sprite(gui.DailyPushOnOff.gameObject, "FlyWingPush", "Toggle_On");
		gui.GameSlider = SceneParts.Child(gui.StandardOptionsPanel, "GameSlider").AddComponent<UISlider>();
		// Each entry forms both the child name and the GUIMaster field Set fills, so English gives
		// EnglishLangButton and these spellings must match the fields.
		string[] languages = { "English", "Danish", "Deutch", "Spanish", "French", "Greek", "Itali", "Portu", "Chinese", "Hebrew", "Russian", "Taiwan" };
		foreach (string language in languages)
			Set(gui, language + "LangButton", SceneParts.Sprite(gui.LanguagesPanel, language + "LangButton", "Panel_white"));
		gui.RatePanel = SceneParts.Child(cam, "RatePanel", false);
		gui.AdventurePanel = SceneParts.Child(cam, "AdventurePanel", false);
		gui.DailyPanel = SceneParts.Child(cam, "DailyPanel", false);
		gui.FreeGoldPanel = SceneParts.Child(cam, "FreeGoldPanel", false);
		gui.BreifingPanel = SceneParts.Child(cam, "BreifingPanel", false);
		gui.PiggyBankPanel = SceneParts.Child(cam, "PiggyBankPanel", false);
		gui.QuitGamePanel = SceneParts.Child(cam, "QuitGamePanel", false);
		gui.PurchaseTimer = SceneParts.Child(cam, "PurchaseTimer", false);
		gui.NoConnection = SceneParts.Child(cam, "NoConnection", false);
		gui.GameRankUp = SceneParts.Child(cam, "GameRankUp", false);
		gui.VideoForExtraAmmoPanel = SceneParts.Child(cam, "VideoForExtraAmmoPanel", false);
		gui.VoucherSuccess = SceneParts.Child(cam, "VoucherSuccess", false);
		gui.VoucherFailed = SceneParts.Child(cam, "VoucherFailed", false);
		gui.EyeBlasterNewVersion = SceneParts.Child(cam, "EyeBlasterNewVersion", false);
		gui.EyeBlasterFaceboo = SceneParts.Child(cam, "EyeBlasterFaceboo", false);
		gui.EyeBlasterGameCenter = SceneParts.Child(cam, "EyeBlasterGameCenter", false);
		gui.EyeBlasterOffer = SceneParts.Child(cam, "EyeBlasterOffer", false);
		gui.EyeBlasterGooglePlaySignIn = SceneParts.Child(cam, "EyeBlasterGooglePlaySignIn", false);
		gui.EyeBlasterAmmoCrateToGems = SceneParts.Child(cam, "EyeBlasterAmmoCrateToGems", false);

		// The HUD is the only part shown inside the hidden in-game holder; game over, options,
		// timers and stage results start hidden.
		GameObject inGame = gui.InGameHolder = SceneParts.Child(cam, "InGameHolder", false);
		gui.InGameHUD = SceneParts.Child(inGame, "InGameHUD");
		gui.GameOver = SceneParts.Child(inGame, "GameOver", false);
		gui.GameOptions = SceneParts.Child(inGame, "GameOptions", false);
		gui.GameTimer = SceneParts.Child(inGame, "GameTimer", false);
		gui.GameTimerDaily = SceneParts.Child(inGame, "GameTimerDaily", false);
		gui.GameDailyWon = SceneParts.Child(inGame, "GameDailyWon", false);
		gui.GameDailyFailed = SceneParts.Child(inGame, "GameDailyFailed", false);
		gui.GameStageClear = SceneParts.Child(inGame, "GameStageClear", false);
		gui.GameStageClearPerfect = SceneParts.Child(inGame, "GameStageClearPerfect", false);
		gui.PanelStockZapper = SceneParts.Child(inGame, "PanelStockZapper", false);
		gui.PanelStockPower = SceneParts.Child(inGame, "PanelStockPower", false);
		gui.MusicOnOffInGame = Toggle(gui.GameOptions, "MusicOnOffInGame", cam, "ToggleMusicInGame");
		gui.FlyWingMusicInGame = SceneParts.Sprite(gui.MusicOnOffInGame.gameObject, "FlyWingMusicInGame", "Toggle_On");

		// Three mission header and description pairs for each of the menu, in-game and game-over
		// views, plus the stage and multiplier labels.
		SceneParts.LocalizedLabels(gui, "MissionProgressHeader1", "MissionProgressHeader2", "MissionProgressHeader3",
			"MissionProgressDescription1", "MissionProgressDescription2", "MissionProgressDescription3",
			"MissionProgressHeader1InGame", "MissionProgressHeader2InGame", "MissionProgressHeader3InGame",
			"MissionProgressDescription1InGame", "MissionProgressDescription2InGame", "MissionProgressDescription3InGame",
			"MissionProgressHeader1GameOver", "MissionProgressHeader2GameOver", "MissionProgressHeader3GameOver",
			"MissionProgressDescription1GameOver", "MissionProgressDescription2GameOver", "MissionProgressDescription3GameOver",
			"StageNumberInGameOptions", "StageNumberEndGame", "ScoreMultiplierEndGame");

		// Fetches back the TalkingSheep added above to give it its bubble, text and sheep sprites.
		TalkingSheep talk = cam.GetComponent<TalkingSheep>();
		talk.SheepHolderObj = SceneParts.Child(cam, "TalkingSheep", false);
		talk.SpeechBubble = SceneParts.Sprite(talk.SheepHolderObj, "SpeechBubble", "SpeechBubble");
		SceneParts.LocalizedLabels(talk, "SpeechText");
		// The text is moved inside the bubble so the two move and hide together.
		talk.SpeechText.transform.parent = talk.SpeechBubble.transform;
		talk.SheepsToTalk = new GameObject[SheepNames.Length];
		for (int i = 0; i < SheepNames.Length; i++)
			talk.SheepsToTalk[i] = SceneParts.Sprite(talk.SheepHolderObj, SheepNames[i], "TalkingSheep_" + SheepNames[i]).gameObject;
		// The sheep share their hint lines for each case ("Talk/Intro1".."3"); the perk lines are their own.
		foreach (System.Reflection.FieldInfo lines in typeof(TalkingSheep).GetFields())
			if (lines.FieldType == typeof(string[]) && lines.Name.EndsWith("Perk"))
				lines.SetValue(talk, new string[] { "Talk/" + lines.Name });
			else if (lines.FieldType == typeof(string[]))
			{
				string talkCase = lines.Name.Substring(lines.Name.IndexOfAny("ACIZ".ToCharArray(), 1));
				lines.SetValue(talk, new string[] { "Talk/" + talkCase + "1", "Talk/" + talkCase + "2", "Talk/" + talkCase + "3" });
			}
			else if (lines.FieldType == typeof(string))
				lines.SetValue(talk, "Talk/" + lines.Name);

		// Five day slots, each a Daily_Day sprite named Day1 to Day5 with a localized label and a
		// hidden Flywing; the arrays index them from 0.
		gui.DailyFlywing = new GameObject[5];
		gui.DailyDayLabels = new UILabel[5];
		gui.DailyDaySprites = new UISprite[5];
		for (int i = 0; i < 5; i++)
		{
			UISprite day = SceneParts.Sprite(gui.DailyPanel, "Day" + (i + 1), "Daily_Day");
			gui.DailyDaySprites[i] = day;
			gui.DailyDayLabels[i] = SceneParts.Label(day.gameObject, "DayLabel", "");
			gui.DailyDayLabels[i].gameObject.AddComponent<I2.Loc.Localize>();
			gui.DailyFlywing[i] = SceneParts.Child(day.gameObject, "Flywing", false);
		}
		// The parts each screen's code shows or hides, inside the screen.
		Parts(gui, gui.DailyPanel, false, "DailyCompleted", "DailyNotCompleted", "DailyNoConnection");
		// AmountOfDailyShots is shown inside DailyNotCompleted, which itself starts hidden.
		Parts(gui, gui.DailyNotCompleted, true, "AmountOfDailyShots");
		// For Train, say, this makes hidden TrainAmmo and TrainPic in DailyNotCompleted and a
		// hidden TrainAmmoDaily in GameDailyFailed; each must be a GUIMaster field.
		foreach (string vehicle in new string[] { "Wagon", "Train", "Car", "Tank", "Jugga" })
		{
			Parts(gui, gui.DailyNotCompleted, false, vehicle + "Ammo", vehicle + "Pic");
			Parts(gui, gui.GameDailyFailed, false, vehicle + "AmmoDaily");
		}
		Parts(gui, gui.AdventurePanel, true, "AdventureRankNumber");
		// The league sprite starts as League 1, while the five stars and NoAdventureCon start
		// hidden.
		gui.AdventureLeague = SceneParts.Sprite(gui.AdventurePanel, "AdventureLeague", "League 1");
		Parts(gui, gui.AdventurePanel, false, "AdventureStar1", "AdventureStar2", "AdventureStar3", "AdventureStar4", "AdventureStar5", "NoAdventureCon");
		Parts(gui, mainMenu, false, "FreeSupplyVideoButton", "PiggyBankOn", "PiggyBankWait");
		Parts(gui, gui.EyeBlasterAmmoCrateToGems, true, "GemConversionEyeBlasterTxt");
		// The rank-up objects are indexed like VehicleNames and SheepNames and all start hidden.
		gui.WagonsToShowEndGame = new GameObject[VehicleNames.Length];
		for (int i = 0; i < VehicleNames.Length; i++)
			gui.WagonsToShowEndGame[i] = SceneParts.Child(gui.GameRankUp, VehicleNames[i], false);
		gui.SheepsToShowEndGame = new GameObject[SheepNames.Length];
		for (int i = 0; i < SheepNames.Length; i++)
			gui.SheepsToShowEndGame[i] = SceneParts.Child(gui.GameRankUp, SheepNames[i], false);
	}

	// An NGUI toggle: it tells the receiver when it starts and when it is tapped.
	static UIToggle Toggle(GameObject parent, string name, GameObject receiver, string functionName)
	{
		// Only the receiver and the function name are set; the toggle's state is left as UIToggle
		// has it.
		UIToggle toggle = SceneParts.Child(parent, name).AddComponent<UIToggle>();
		toggle.eventReceiver = receiver;
		toggle.functionName = functionName;
		return toggle;
	}

	// The menu scene: the chosen vehicle turning round the ring while the menu shows; the small UI behaviours
	// where the scene holds them; the capture camera.
	static void BuildMainMenu()
	{
		// Needs the Camera from BuildMenus and an active object named Player, which becomes the
		// vehicle moved in the menu.
		GameObject cam = GameObject.Find("Camera");
		GUIMaster gui = cam.GetComponent<GUIMaster>();
		// Speed is static on GUIMaster, so it is set on the type rather than on gui.
		GUIMaster.Speed = 10f;
		gui.WagonToMoveMenu = GameObject.Find("Player");

		foreach (GameObject side in new GameObject[] { gui.LeftShopMenu, gui.RightShopMenu, gui.ButtomShopMenu })
		{
			// Each menu bar gets an AnchorAnimation whose TweenPosition starts 300 units below,
			// with 0.4 passed to Tween.
			AnchorAnimation slide = side.AddComponent<AnchorAnimation>();
			slide.TWP = Tween<TweenPosition>(side, 0.4f);
			slide.TWP.from = new Vector3(0, -300, 0);
		}
		foreach (GameObject panel in new GameObject[] { gui.ShopPanel, gui.SheepPanel, gui.WagonPanel, gui.FriendsPanel, gui.OptionsPanel, gui.DailyPanel, gui.AdventurePanel })
		{
			// Each listed panel gets an OnEnableTween whose TweenScale starts at 0.8 on x and y,
			// keeping z at 1.
			OnEnableTween pop = panel.AddComponent<OnEnableTween>();
			pop.TTS = Tween<TweenScale>(panel, 0.25f);
			pop.TTS.from = new Vector3(0.8f, 0.8f, 1f);
		}
		gui.AdventureSpring = SceneParts.Child(gui.AdventurePanel, "AdventureSpring").AddComponent<SpringPanel>();
		gui.AdventureSpring.gameObject.AddComponent<PanelSpringToSelected>().SpringToThisPos = new Vector3(-400, 0, 0);
		GameObject popText = SceneParts.Child(gui.InGameHUD, "PopText");
		// The pop text lives inside the HUD, and its label scales up from zero.
		PopTextTween popper = popText.AddComponent<PopTextTween>();
		popper.TextToPop = SceneParts.Label(popText, "PopTextLabel", "");
		popper.TSN = Tween<TweenScale>(popper.TextToPop.gameObject, 0.3f);
		popper.TSN.from = Vector3.zero;
		// The praise labels Nice!, Great! and Amazing! are children of the camera, each with
		// TextPopping and hidden until shown.
		TextPopScript praise = cam.GetComponent<TextPopScript>();
		praise.CamToUse = cam;
		string[] praises = { "Nice", "Great", "Amazing" };
		praise.ValuesToShow = new GameObject[praises.Length];
		for (int i = 0; i < praises.Length; i++)
		{
			praise.ValuesToShow[i] = SceneParts.Label(cam, praises[i], praises[i] + "!").gameObject;
			praise.ValuesToShow[i].AddComponent<TextPopping>();
			praise.ValuesToShow[i].SetActive(false);
		}
		// The LetsPlay button plays its click through its own AudioSource.
		PlaySound click = gui.LetsPlay.AddComponent<PlaySound>();
		click.OwnSource = gui.LetsPlay.AddComponent<AudioSource>();
		click.OwnAudio = new AudioClip("ButtonClick", 0.3f);
		gui.PurchaseTimer.AddComponent<Checkdd>();
		SceneParts.Child(gui.GameRankUp, "RankScroll").AddComponent<PRRankScroll>();

		GameObject capture = new GameObject("CaptureCamera");
		capture.AddComponent<Camera>();
		// Its AudioListener is switched off, so this camera adds no active listener.
		capture.AddComponent<AudioListener>().enabled = false;
		PRSCRIPT tool = capture.AddComponent<PRSCRIPT>();
		// The capture tool is given both UI holders and the bottom menu bar.
		tool.GuiToDisable = new GameObject[] { gui.MainMenuHolder, gui.InGameHolder };
		tool.Num = gui.ButtomShopMenu;
	}
}
