/*
 * Holds the inspector-wired state that the other parts of GUIMaster share. This covers pack
 * values, the scene objects of every panel, static flags read across scripts, and the menu history
 * list. It also drives the wagon model's wheel animations through four static Animation slots, and
 * shows or hides the main-menu backdrop. OpenBackGroundMenu reloads several flags from saved prefs
 * each time the backdrop returns, and throttles saving with a 60-second Invoke timer tracked by
 * SaveGameCoolDown and SaveGameNow.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;
using UnityEngine.Advertisements;

public partial class GUIMaster : MonoBehaviour {
	/// <summary>
	/// Inspector-set integers for the five gem tiers, and the gem, gold, zapper and power-shot
	/// values of each tier.
	/// </summary>
	public  int Tier1GemPack;
	public  int Tier2GemPack;
	public  int Tier3GemPack;
	public  int Tier4GemPack;
	public  int Tier5GemPack;
	public  int Tier1GemValue;
	public  int Tier1GoldValue;
	public  int Tier2GemValue;
	public  int Tier2GoldValue;
	public  int Tier3GemValue;
	public  int Tier3GoldValue;
	public  int Tier4GemValue;
	public  int Tier4GoldValue;
	public  int Tier5GemValue;
	public  int Tier5GoldValue;
	public  int Tier1GemZapValue;
	public  int Tier1ZapValue;
	public  int Tier2GemZapValue;
	public  int Tier2ZapValue;
	public  int Tier3GemZapValue;
	public  int Tier3ZapValue;
	public  int Tier1GemPowerValue;
	public  int Tier1PowerValue;
	public  int Tier2GemPowerValue;
	public  int Tier2PowerValue;
	public  int Tier3GemPowerValue;
	public  int Tier3PowerValue;

	/// <summary>
	/// Supplies EntriesForDailies, which MenuOpen indexes by GameMemory.CurrentDailyDay to pick the
	/// day's level module.
	/// </summary>
	public  RandomDailyList DailyRandomList;

	public GameObject TuturialEndGame;
	public GameObject TutEndMish1;
	public GameObject TutEndMish2;
	public GameObject TutEndMish3;
	public GameObject TutorialNext;
	/// <summary>
	/// Set by the EndGame menu at mission level 1. It is cleared the first time the results show no
	/// completed mission, which swaps in TutorialNext.
	/// </summary>
	private bool SetTutNext;

	/// <summary>
	/// Day-strip colours: green for won days, yellow for today and black for days still ahead.
	/// </summary>
	public Color32 ColorWon = new Color32(32,218,2,255);
	public Color32 ColorThisDay = new Color32(255,216,0,255);
	public Color32 ColorNextDay = new Color32(0,0,0,255);

	private ShowOptions options;
	/// <summary>
	/// True while a savemenow timer is pending. It blocks new timers until the timer fires.
	/// </summary>
	private bool SaveGameCoolDown = false;
	/// <summary>
	/// True from when the timer fires until the next OpenBackGroundMenu call, which saves and
	/// clears it.
	/// </summary>
	private bool SaveGameNow = false;

	AndroidBuy AndroidBuyHolder;
	StoreKitEL iOSBuyHolder;
	public static bool IsShopPiggy;

	public GameObject NoAdventureCon;
	
	/// <summary>
	/// Set to true when the end-game results screen is filled.
	/// </summary>
	public static bool ReadyToClickAgain;

	public   GameMemory GameMemoryController;
	public   Movement MovementToUse;

	public   Camera CameraPart;
	public   Camera CameraFor3D;

	/// <summary>
	/// Static so other scripts see the game state. EndGame and EndGameDaily set CurrentlyIngame to
	/// false and CurrentlyEndGameMenu to true, and the Store keeps the backdrop while the latter is
	/// set.
	/// </summary>
	public	 static bool CurrentlyIngame;
	public	 static bool CurrentlyEndGameMenu;

	public	 FBListener FacebookListner;

	public   GameObject WagonToMoveMenu;
		
	/// <summary>
	/// While true, the Friends menu skips its offline branch and does not start another connection
	/// check.
	/// </summary>
	public	 static bool CurrentlyTestingConnection = false;

	/// <summary>
	/// Static flags for the four rewarded-ad purposes.
	/// </summary>
	public   static bool AdWatchedForCoins;
	public   static bool AdWatchedForAmmoCrates;
	public   static bool AdWatchedForExtraAmmo;
	public   static bool AdWatchedForExtraAmmoDaily;

	public   static float Speed;
	/// <summary>
	/// Starts at 1. The Options menu reloads it from saved prefs and falls back to 1 for zero or
	/// negative values.
	/// </summary>
	public   static float CurrentSensitivity = 1.0f;
	public	 static bool WagonMenuSetFirstTime = false;
	
	public static Camera WagonCam;

	/// <summary>
	/// Static wheel slots used by PlayWheelAnimations and StopWheelAnimation. Each may be null, and
	/// both methods skip null slots.
	/// </summary>
	public static Animation Wheel1;
	public static Animation Wheel2;
	public static Animation Wheel3;
	public static Animation Wheel4;

	public static Vector3 PositionCamMainMenu;
	public static Vector3 RotationCamMainMenu;
	
	public GameObject MainMenuHolder;
	public GameObject InGameHolder;
	public GameObject ShopPanel;
	public GameObject StorePanel;
	public GameObject SheepPanel;
	public GameObject WagonPanel;
	public GameObject FriendsPanel;
	public GameObject OptionsPanel;
	public GameObject RatePanel;
	public GameObject AdventurePanel;
	public GameObject DailyPanel;
	public GameObject FreeGoldPanel;
	public GameObject BreifingPanel;

	public GameObject EyeBlasterNewVersion;
	public GameObject EyeBlasterFaceboo;
	public GameObject EyeBlasterGameCenter;
	public GameObject EyeBlasterOffer;
	public GameObject EyeBlasterGooglePlaySignIn;
	public GameObject EyeBlasterAmmoCrateToGems;
	public GameObject NewDailyIcon;
	public UILabel GemConversionEyeBlasterTxt;
	
	public GameObject GameCenerIconAndroid;
	public GameObject GameCenterIconIos;
	public GameObject AndroidHighScore;
	public GameObject AndroidAchievements;
	
	public GameObject LeftShopMenu;
	public GameObject RightShopMenu;
	public GameObject ButtomShopMenu;
	public GameObject Logo;
	public GameObject ChinaLogo;
	public GameObject TaiwanLogo;
	public GameObject LetsPlay;
	public GameObject FreeAmmoCrate;
	public GameObject PiggyBankOn;
	public GameObject PiggyBankWait; 
	public GameObject StartGameCollider;
	
	public GameObject GameOver;
	public GameObject GameOptions;
	
	public GameObject GameTimer;
	public GameObject GameTimerDaily;
	
	public GameObject GameDailyWon;
	public GameObject GameDailyFailed;
	public GameObject GameRankUp;
	public GameObject GameStageClear;
	public GameObject GameStageClearPerfect;

	public GameObject WagonAmmoDaily;
	public GameObject TrainAmmoDaily;
	public GameObject CarAmmoDaily;
	public GameObject TankAmmoDaily;
	public GameObject JuggaAmmoDaily;

	public int AmountDrivenMountainAchievmentCheck;

	public GameObject GameOverTimer;
	public GameObject GameOverTimerNoReSupply;
	
	public static GameObject GlobalGameOverTimer;
	public static GameObject GlobalGameOverTimerNoReSupply;

	public GameObject InGameHUD;
	public static bool CanPauseInGame;

	public GameObject UseZapperIcon;
	public GameObject BuyZapperIcon;
	public GameObject UsePowerShotIcon;
	public GameObject BuyPowerShotIcon;

	public GameObject ZapperIconHolder;
	public GameObject PowerIconHolder;
	public GameObject PauseIcon;

	public UILabel ZapperIconCounter;
	public UILabel PowerShotIconCounter;

	public GameObject TrainAmmoIcon;
	public GameObject WagonAmmoIcon;
	public GameObject CarAmmoIcon;
	public GameObject TankAmmoIcon;
	public GameObject JuggaAmmoIcon;

	public GameObject PanelStockZapper;
	public GameObject PanelStockPower;
	
	public GameObject PurchaseTimer;
	public GameObject NoConnection;
	
	//PiggyBank
	
	public GameObject PiggyBankPanel;

	//SHOP PIGGY
	
	public SpringPanel ShopSpring;
	
	public UILabel ShopStarterPrice;
	public GameObject ShopStarterPrePurchase;
	public GameObject ShopStarterPostPurchase;

	public UILabel MetalZappersOwned;
	public UILabel PowerShotsOwned;

	//SHOP BUILDINGS
	public UILabel ULCashCow;
	public UISprite CCProgress;
	public GameObject CCUnmaxed;
	public GameObject CCMaxed;	

	public UILabel ULBombCow;
	public UISprite BCProgress;
	public GameObject BCUnmaxed;
	public GameObject BCMaxed;	

	public UILabel ULRocketCow;
	public UISprite RCProgress;
	public GameObject RCUnmaxed;
	public GameObject RCMaxed;	

	public UILabel UISpeedLabel;
	public UISprite SpeedCProgress;
	public GameObject SCUnmaxed;
	public GameObject SCMaxed;		

	public UILabel UIPiggyLabel;
	public UISprite PiggyCProgress;
	public GameObject PCUnmaxed;
	public GameObject PCMaxed;

	//STORE
	
	public SpringPanel StoreSpring;
	
	public GameObject StoreAdRemovePrePurchase;
	public GameObject StoreAdRemovePostPurchase;
	
	public GameObject StoreCoinDoublerPrePurchase;
	public GameObject StoreCoinDoublerPostPurchase;
	
	public GameObject StoreStarterBundlePrePurchase;
	public GameObject StoreStarterBundlePostPurchase;
	
	public UILabel StoreAdRemoverLabel;
	public UILabel StoreBuyCoinDoublerLabel;
	public UILabel StoreBuyStarterBundle;
	
	public UILabel BuyTier1Coins;
	public UILabel BuyTier2Coins;
	public UILabel BuyTier3Coins;
	public UILabel BuyTier4Coins;
	public UILabel BuyTier5Coins;
	
	public UILabel BuyTier1AmmoCrate;
	public UILabel BuyTier2AmmoCrate;
	public UILabel BuyTier3AmmoCrate;
	
	public GameObject PreSignedOnFB;
	public GameObject PostSignedOnFB;
	
	public UILabel ScoreIfAlone;
	
	public GameObject NoFBConnection;
	public GameObject WeWantYouFB;
	
	public UILabel BaconCounter;
	
	public GameObject BaconProgressPanel;
	public GameObject BaconNoYetCollected;
	public GameObject BaconCollected;
	public GameObject BaconBeforeFB;
	
	public UISlider GameSlider;
	public UIToggle MusicOnOff;
	public UIToggle DailyPushOnOff;
	public UIToggle MusicOnOffInGame;

	public GameObject AboutUsPanel;
	public GameObject StandardOptionsPanel;
	
	public GameObject LanguagesPanel;
	
	public GameObject VoucherSend;
	public GameObject VoucherSuccess;
	public GameObject VoucherFailed;
	
	// Option fly wings
	
	public UISprite FlyWingMusic;
	public UISprite FlyWingPush;
	public	 UISprite FlyWingMusicInGame;
	
	private bool AudioWorkAround = false;
	private bool PushWorkAround = false;
	private bool AudioWorkAroundInGame = false;
	
	public UISprite OptionsLeague;
	
	public GameObject PreALLCAPSFBLike;
	public GameObject PostALLCAPSFBLike;
	public GameObject PreBlockAmokFBLike;
	public GameObject PostBlockAmokFBLike;
	
	public GameObject FreeSupplyVideoButton;
	
	public GameObject QuitGamePanel;
	
	public GameObject BreifingStar1;
	public GameObject BreifingStar2;
	public GameObject BreifingStar3;
	public GameObject BreifingStar4;
	public GameObject BreifingStar5;
	public UISprite BreifingLeague;
	public GameObject GameStarterHitBox;
	public GameObject VideoForExtraAmmoPanel;
	public GameObject VideoAmmoWagon;
	public GameObject VideoAmmoCar;
	public GameObject VideoAmmoTank;
	public GameObject VideoAmmoTrain;
	public GameObject VideoAmmoJugga;
	
	//MISSION TABLE  (OPEN BRIEFING)
	public UISprite MissionProgressBar1;
	public UISprite MissionProgressBar2;
	public UISprite MissionProgressBar3;
	
	public UILabel MissionProgressHeader1;
	public UILabel MissionProgressHeader2;
	public UILabel MissionProgressHeader3;
	
	public UILabel MissionProgressDescription1;
	public UILabel MissionProgressDescription2;
	public UILabel MissionProgressDescription3;
	
	public UILabel MissionProgressCounter1;
	public UILabel MissionProgressCounter2;
	public UILabel MissionProgressCounter3;
	
	public UILabel RankNumberBreifing;
	
	public GameObject Mission1IncompletePanel;
	public GameObject Mission1CompletePanel;
	
	public GameObject Mission2IncompletePanel;
	public GameObject Mission2CompletePanel;
	
	public GameObject Mission3IncompletePanel;
	public GameObject Mission3CompletePanel;
	
	public GameObject Mission1Star2;
	public GameObject Mission2Star2;
	public GameObject Mission3Star2;
	
	public GameObject AdventureStar1;
	public GameObject AdventureStar2;
	public GameObject AdventureStar3;
	public GameObject AdventureStar4;
	public GameObject AdventureStar5;
	public UILabel AdventureRankNumber;
	public UISprite AdventureLeague;
	public SpringPanel AdventureSpring;
	public GameObject FacebookLureButton;
	public GameObject SheepCongratzObj;
	public GameObject GarageCongratzObj;
	public GameObject DailyCompleted;
	public GameObject DailyNotCompleted;
	public GameObject DailyNoConnection;
	
	/// <summary>
	/// Day-strip arrays that MenuOpen indexes from 0 to 4, so each needs at least five entries.
	/// </summary>
	public UILabel[] DailyDayLabels;
	public UISprite[] DailyDaySprites;
	public GameObject[] DailyFlywing;
	/// <summary>
	/// Days won minus one, taken from DailyLvl and capped at 4. The strip is drawn only when it is
	/// -1 or more.
	/// </summary>
	private int DailyDaysWon;
	public UILabel AmountOfDailyShots;
	/// <summary>
	/// Ammo icon and picture per vehicle on the daily panel. At most one pair is enabled when
	/// today's daily is still open.
	/// </summary>
	public GameObject WagonAmmo,
	TrainAmmo, CarAmmo, TankAmmo, JuggaAmmo,
	WagonPic, TrainPic, CarPic, TankPic, JuggaPic;

	private bool DailyResume;
	
	//MISSION TABLE (INGAME OPTIONS)
	public UISprite MissionProgressBar1InGame;
	public UISprite MissionProgressBar2InGame;
	public UISprite MissionProgressBar3InGame;
	
	public UILabel MissionProgressHeader1InGame;
	public UILabel MissionProgressHeader2InGame;
	public UILabel MissionProgressHeader3InGame;
	
	public UILabel MissionProgressDescription1InGame;
	public UILabel MissionProgressDescription2InGame;
	public UILabel MissionProgressDescription3InGame;
	
	public UILabel MissionProgressCounter1InGame;
	public UILabel MissionProgressCounter2InGame;
	public UILabel MissionProgressCounter3InGame;
	
	public UILabel RankNumberInGameOptions;
	public UILabel StageNumberInGameOptions;
	
	public GameObject Mission1IncompletePanelInGame;
	public GameObject Mission1CompletePanelInGame;
	
	public GameObject Mission2IncompletePanelInGame;
	public GameObject Mission2CompletePanelInGame;
	
	public GameObject Mission3IncompletePanelInGame;
	public GameObject Mission3CompletePanelInGame;
	
	public GameObject Mission1Star2InGame;
	public GameObject Mission2Star2InGame;
	public GameObject Mission3Star2InGame;
	
	public GameObject InGameStar1;
	public GameObject InGameStar2;
	public GameObject InGameStar3;
	public GameObject InGameStar4;
	public GameObject InGameStar5;
	
	//ENDGAME
	
	public UISprite MissionProgressBar1GameOver;
	public UISprite MissionProgressBar2GameOver;
	public UISprite MissionProgressBar3GameOver;
	
	public UILabel MissionProgressHeader1GameOver;
	public UILabel MissionProgressHeader2GameOver;
	public UILabel MissionProgressHeader3GameOver;
	
	public UILabel MissionProgressDescription1GameOver;
	public UILabel MissionProgressDescription2GameOver;
	public UILabel MissionProgressDescription3GameOver;
	
	public UILabel MissionProgressCounter1GameOver;
	public UILabel MissionProgressCounter2GameOver;
	public UILabel MissionProgressCounter3GameOver;
	
	public UILabel RankNumberGameOver;
	
	public GameObject Mission1IncompletePanelGameOver;
	public GameObject Mission1CompletePanelGameOver;
	
	public GameObject Mission2IncompletePanelGameOver;
	public GameObject Mission2CompletePanelGameOver;
	
	public GameObject Mission3IncompletePanelGameOver;
	public GameObject Mission3CompletePanelGameOver;
	
	public GameObject Mission1Star2GameOver;
	public GameObject Mission2Star2GameOver;
	public GameObject Mission3Star2GameOver;
	
	public GameObject Mission1Star1GameOver;
	public GameObject Mission2Star1GameOver;
	public GameObject Mission3Star1GameOver;
	
	public GameObject Claim2StarMission1;
	public GameObject Claim1StarMission1;
	
	public GameObject Claim2StarMission2;
	public GameObject Claim1StarMission2;
	
	public GameObject Claim2StarMission3;
	public GameObject Claim1StarMission3;
	
	public GameObject GameOverStar1;
	public GameObject GameOverStar2;
	public GameObject GameOverStar3;
	public GameObject GameOverStar4;
	public GameObject GameOverStar5;

	public GameObject GainStarEnd1;
	public GameObject GainStarEnd2;
	public GameObject GainStarEnd3;
	public GameObject GainStarEnd4;
	public GameObject GainStarEnd5;
	
	public GameObject FaceBookConnectedIngame;
	public GameObject FaceBookNotConnectedIngame;

	public GameObject PostMissionClaimed;

	public GameObject CoinDoublerInGameBought;
	public GameObject CoinDoublerInGameNotBought;

	public UILabel ScoreMultiplierGame;
	
	public UILabel ScoreLabelInGame;
	public UILabel GoldLabelInGame;

	public UILabel ShotsLeftLabel;
	
	public TweenColor AmmoColorTween;

	public TweenScaleDif Mission1PopInOut;
	public TweenScaleDif Mission2PopInOut;
	public TweenScaleDif Mission3PopInOut;
	
	public GameObject SkipStar1Mission1;
	public GameObject SkipStar2Mission1;
	public GameObject SkipStar1Mission2;
	public GameObject SkipStar2Mission2;
	public GameObject SkipStar1Mission3;
	public GameObject SkipStar2Mission3;
	
	public GameObject ClaimStar1Mission1;
	public GameObject ClaimStar2Mission1;
	public GameObject ClaimStar1Mission2;
	public GameObject ClaimStar2Mission2;
	public GameObject ClaimStar1Mission3;
	public GameObject ClaimStar2Mission3;
	
	public UILabel PriceMissionSkip1;
	public UILabel PriceMissionSkip2;
	public UILabel PriceMissionSkip3;
	
	//EndGame VARIABLES
	public UISprite LeagueSpriteEndGame;
	
	public CountEndScore ScoreCountUP;
	
	/// <summary>
	/// Indexed by GameMemory.LastCharUsed and LastWagonUsed on the results screen; only that one
	/// model is left active.
	/// </summary>
	public GameObject[] SheepsToShowEndGame;
	public GameObject[] WagonsToShowEndGame;
	
	public UILabel StageNumberEndGame;
	public UILabel ScoreMultiplierEndGame;
	
	private bool CanShowRateOnce = true;
	
	public GameObject BreifingCloseButton;

	public UILabel CoinDoublerPriceLabel;

	public GameObject CoinDoublerNotActivated;

	public GameObject CoinDoublerActivated;

	public UILabel FBTrans;

	public GameObject EndGameConnect;
	public GameObject EndGameShare;
	public GameObject FriendsLoadingToFB;
	
	/// <summary>
	/// LastMenuOpened is written at the start of every MenuOpen call, before its branch runs.
	/// </summary>
	public static Menus LastMenuOpened;
	public static Menus LastMenuDisabled;

	//REMINDERS
	public GameObject ShopReminder;
	public GameObject SheepReminder;
	public GameObject WagonReminder;
	public GameObject DailyReminder;
	public GameObject FriendReminders;

	public AdsScript AdScriptToUse;
	
	//GOS ACHIEVEMENT
	public UILabel GOSCoinDoubler;
	public UILabel GOSAdRemove;

	public GameObject GOSPreBuyCoinDoubler;
	public GameObject GOSPostBuyCoinDoubler;

	public GameObject GOSPreBuyAdRemove;
	public GameObject GOSPostBuyAdRemove;

	public GameObject GOSGameObject;
	public GameObject GOSChoseGameObject;
	public GameObject GOGGoldGameObject;
	public GameObject GOGGemsGameObject;

	//Languages
	public UISprite EnglishLangButton;
	public UISprite DanishLangButton;
	public UISprite DeutchLangButton;
	public UISprite SpanishLangButton;
	public UISprite FrenchLangButton;
	public UISprite GreekLangButton;
	public UISprite ItaliLangButton;
	public UISprite PortuLangButton;
	public UISprite ChineseLangButton;
	public UISprite HebrewLangButton;
	public UISprite RussianLangButton;
	public UISprite TaiwanLangButton;

	public static bool LoadSaveGoogleOnce;

	public UILabel VoucherInputLabel;
	public UIInput VoucherInputField;


	/// <summary>
	/// MenuOpen appends to this list on every call, repeats included.
	/// </summary>
	public List<Menus> ListOfMenusOpened = new List<Menus>();
	
	/// <summary>
	/// Starts each non-null wheel animation. With wagon 1 selected, wheel 1 loops its clip
	/// backwards at speed -1. Otherwise wheel 1, like wheels 2 to 4, plays at TrainAnim.animSpeed
	/// with the clip's own wrap mode.
	/// </summary>
	public static void  PlayWheelAnimations()
	{

		if (Wheel1 != null)
		{
			if (WagonChosen.CurWagonSelected == 1)
			{
				Wheel1.wrapMode = WrapMode.Loop;
				// Indexing the Animation by the default clip's name returns that clip's
				// AnimationState, so the speed change applies to that clip only.
				Wheel1[Wheel1.clip.name].speed = -1;
				
			}
			else
			{
				Wheel1[Wheel1.clip.name].speed = TrainAnim.animSpeed;
				
			}
			Wheel1.Play();
		}

		if (Wheel2 != null)
		{		
		// Wheels 2 to 4 always take TrainAnim.animSpeed, whatever wagon is selected.
		Wheel2[Wheel2.clip.name].speed = TrainAnim.animSpeed;
		Wheel2.Play();
		}

		if (Wheel3 != null)		
		{
		Wheel3[Wheel3.clip.name].speed = TrainAnim.animSpeed;
		Wheel3.Play();
		}
		if (Wheel4 != null)
		{		
		Wheel4[Wheel4.clip.name].speed = TrainAnim.animSpeed;
		Wheel4.Play();
		}
		
		
	}
	
	/// <summary>
	/// Stops every wheel that has an animation assigned, leaving null slots alone.
	/// </summary>
	public static void  StopWheelAnimation()
	{

		if (Wheel1 != null)
		{
		Wheel1.Stop();
		}
		if (Wheel2 != null)
		{
		Wheel2.Stop();
		}
		if (Wheel3 != null)
		{
		Wheel3.Stop();
		}
		if (Wheel4 != null)
		{
		Wheel4.Stop();
		}
	}
	
	/// <summary>
	/// Hides the main-menu backdrop: start collider, the three shop menus, all three logos and the
	/// play prompt. Menus opened over the main screen call this, and OpenBackGroundMenu shows the
	/// same objects again.
	/// </summary>
	void  CloseBackGroundMenu(){
		StartGameCollider.SetActive(false);
		LeftShopMenu.SetActive(false);
		RightShopMenu.SetActive(false);
		ButtomShopMenu.SetActive(false);
		Logo.SetActive(false);
		ChinaLogo.SetActive(false);
		TaiwanLogo.SetActive(false);
		LetsPlay.SetActive(false);
		
	}
		
	/// <summary>
	/// Restores the backdrop and refreshes several flags from saved prefs on each return to the
	/// main screen. It then either starts the save timer or saves if the timer has already fired.
	/// </summary>
	void  OpenBackGroundMenu()
	{	
		// With the tutorial off and ContentPatch3 set to 1, the new-version popup is shown and the
		// pref is cleared. The popup therefore appears on one visit only, and ReadAchievementsOnce
		// and ContentPatch2 are reset at the same time.
		if (GameMemory.TUTORIALENABLED == 0 &&
			P31Prefs.getInt("ContentPatch3") == 1 )
		{
			P31Prefs.setInt("ReadAchievementsOnce",0);
			EyeBlasterNewVersion.SetActive(true);
			GameMemory.ContentPatch2 = 0;
			P31Prefs.setInt("ContentPatch3",0);
		}
		else
		{
			EyeBlasterNewVersion.SetActive(false);
		}
		
						
		// Reloaded from prefs each visit. A value of 1 shows the free-supply video button, and any
		// other value removes it.
		GameMemory.ShowRewardVid = P31Prefs.getInt("ShowRewardVid");
		
		if (GameMemory.ShowRewardVid == 1)
		{
			ShowFreeSupplyButton();
		}
		else
		{
			RemoveFreeSupplyButton();
		}
		
		// Reloaded from prefs. The new-daily icon shows only while today's daily is not completed.
		GameMemory.DailyCompleted = P31Prefs.getInt("DailyCompleted");
		if (GameMemory.DailyCompleted == 0)
		{
			NewDailyIcon.SetActive(true);
		}
		else
		{
			NewDailyIcon.SetActive(false);
		}
		
		StartGameCollider.SetActive(true);
		LeftShopMenu.SetActive(true);
		RightShopMenu.SetActive(true);
		ButtomShopMenu.SetActive(true);
		
		// Exact language names choose the Chinese or Taiwan logo. Every other language shows the
		// default logo.
		if (I2.Loc.LocalizationManager.CurrentLanguage.Equals("Chinese (Chinese)")){
			ChinaLogo.SetActive(true);
			TaiwanLogo.SetActive(false);
			Logo.SetActive(false);
		} else if (I2.Loc.LocalizationManager.CurrentLanguage.Equals("Taiwan (Taiwan)")){
			ChinaLogo.SetActive(false);
			TaiwanLogo.SetActive(true);
			Logo.SetActive(false);
		} else {
			TaiwanLogo.SetActive(false);
			ChinaLogo.SetActive(false);
			Logo.SetActive(true);
		}
		
		LetsPlay.SetActive(true);
		
		// Throttles saving. The first visit schedules savemenow in 60 seconds, and visits before
		// it fires do nothing. The first visit after it fires saves, then the next visit schedules
		// again. With visits at 0, 30, 90 and 100 seconds, the save happens at 90 and a new timer
		// starts at 100.
		if (!SaveGameCoolDown && !SaveGameNow)
		{
			 Invoke("savemenow",60); 
			SaveGameCoolDown = true;
		}
		else
		{
			if (SaveGameNow)
			{
				GameMemory.SaveTheGame();
			}
		}
		
		// Cleared in every path, so each fired timer leads to exactly one save.
		SaveGameNow = false;
		
	}
	/// <summary>
	/// Called by name through Invoke, so the string there must match this method's name. It lets
	/// the next backdrop visit save and allows a new timer to be scheduled.
	/// </summary>
	void savemenow()
	{
		SaveGameNow = true;
		SaveGameCoolDown = false;
	}
}
