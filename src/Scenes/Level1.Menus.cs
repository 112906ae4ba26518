using UnityEngine;

// Level 1, the screens: GUIMaster on "Camera" with the main menu, the panels each menu opens and the in-game holder.
public static partial class Level1 {

	static void BuildMenus()
	{
		GameObject uiRoot = new GameObject("UI Root");
		GameObject cam = SceneParts.Child(uiRoot, "Camera");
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
		cam.AddComponent<PopTextTween>();

		GameObject mainMenu = gui.MainMenuHolder = SceneParts.Child(cam, "MainMenuHolder");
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
		gui.NewDailyIcon = SceneParts.Child(gui.ButtomShopMenu, "NewDailyIcon");
		gui.ShopReminder = SceneParts.Child(gui.LeftShopMenu, "ShopReminder", false);
		gui.SheepReminder = SceneParts.Child(gui.LeftShopMenu, "SheepReminder", false);
		gui.WagonReminder = SceneParts.Child(gui.LeftShopMenu, "WagonReminder", false);
		gui.DailyReminder = SceneParts.Child(gui.ButtomShopMenu, "DailyReminder", false);
		gui.FriendReminders = SceneParts.Child(gui.RightShopMenu, "FriendReminders", false);
		MenuChar menuSheep = SceneParts.Child(mainMenu, "MenuSheep").AddComponent<MenuChar>();
		menuSheep.Chars = new GameObject[SheepNames.Length];
		for (int i = 0; i < SheepNames.Length; i++)
			menuSheep.Chars[i] = SceneParts.Sprite(menuSheep.gameObject, SheepNames[i], "Sheep_" + SheepNames[i]).gameObject;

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
		gui.StandardOptionsPanel = SceneParts.Child(gui.OptionsPanel, "StandardOptionsPanel");
		gui.AboutUsPanel = SceneParts.Child(gui.OptionsPanel, "AboutUsPanel", false);
		gui.LanguagesPanel = SceneParts.Child(gui.OptionsPanel, "LanguagesPanel", false);
		gui.VoucherSend = SceneParts.Child(gui.OptionsPanel, "VoucherSend", false);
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

		SceneParts.LocalizedLabels(gui, "MissionProgressHeader1", "MissionProgressHeader2", "MissionProgressHeader3",
			"MissionProgressDescription1", "MissionProgressDescription2", "MissionProgressDescription3",
			"MissionProgressHeader1InGame", "MissionProgressHeader2InGame", "MissionProgressHeader3InGame",
			"MissionProgressDescription1InGame", "MissionProgressDescription2InGame", "MissionProgressDescription3InGame",
			"MissionProgressHeader1GameOver", "MissionProgressHeader2GameOver", "MissionProgressHeader3GameOver",
			"MissionProgressDescription1GameOver", "MissionProgressDescription2GameOver", "MissionProgressDescription3GameOver",
			"StageNumberInGameOptions", "StageNumberEndGame", "ScoreMultiplierEndGame");

		TalkingSheep talk = cam.GetComponent<TalkingSheep>();
		talk.SheepHolderObj = SceneParts.Child(cam, "TalkingSheep", false);
		talk.SpeechBubble = SceneParts.Sprite(talk.SheepHolderObj, "SpeechBubble", "SpeechBubble");
		SceneParts.LocalizedLabels(talk, "SpeechText");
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
		gui.WagonsToShowEndGame = new GameObject[VehicleNames.Length];
		for (int i = 0; i < VehicleNames.Length; i++)
			gui.WagonsToShowEndGame[i] = SceneParts.Child(gui.GameRankUp, VehicleNames[i], false);
		gui.SheepsToShowEndGame = new GameObject[SheepNames.Length];
		for (int i = 0; i < SheepNames.Length; i++)
			gui.SheepsToShowEndGame[i] = SceneParts.Child(gui.GameRankUp, SheepNames[i], false);
	}
}
