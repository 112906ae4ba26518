/*
 * Decides when a stage is cleared or lost by polling every 0.1 seconds. CheckNow walks
 * BlocksToCheck, counts each block once as toppled when it has moved more than 2 units or tilted
 * 39 degrees from its start, updates the static and GameMemory tallies, and compares the toppled
 * fraction with ProcentageRequired. Reaching it starts a celebration phase and, about 1.5 seconds
 * later, a clear phase that pays gold, logs analytics and starts the next round or ends a daily;
 * running out of shots below it arms a game-over countdown. A separate chain of delayed invokes
 * zaps the metal blocks on request.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class CheckingBlocks : MonoBehaviour {
	
	public GUIMaster MasterMenu;
	public static bool checks;
	public int NB;
	public int NBT;
	
	/// <summary>
	/// Shared list of blocks the poll inspects; null entries are skipped, and zapped blocks are
	/// removed from it.
	/// </summary>
	public static List<GameObject> BlocksToCheck = new List<GameObject>();
	/// <summary>
	/// Together with NumOfBlocksToppled, gives procentage as toppled divided by total.
	/// </summary>
	public static int NumOfBlocks = 0;
	public static int NumOfBlocksToppled = 0; 
	public static int CurrentScore = 0;
	public static int CurrentRound = 1;
	/// <summary>
	/// Fraction of blocks that must fall to clear a stage; with 50 blocks, 40 are needed.
	/// </summary>
	public static float ProcentageRequired = 0.8f;
	
	public float TimeBeforeComboEnd = 3;
	public static bool ComboStarted = false;
	public static int ComboAmount = 1;
	private float timeSinceLastPoint = 5;
	
	public Material NoticeMat;
	public Material NoticeMatMetal;
	public Material Normal;
	public Material MetalNorm;
	private int LampsHitThisRound; 
	private Placement placement;
	
	private bool SheepHasBeenOut;
	private bool cleared;
	public bool floorbounced;
	
	public static int MetalToppledSoFar;
	public static int WoodToppledSoFar;
	public static int BlocksToppledSoFar;
	
	public static bool oneShotWin;
	
	public GameObject[] BonusObj;
	public GameObject MainCam ;
	
	public static float procentage = 0;
	public static bool celebration = false;
	
	
	private int ComboMultiplier;
	private bool ComboFive;
	private bool ComboTen ;
	private bool ComboTwenty;
	public float ClearTimer = 0;
	public bool ClearTimerReset;
	public bool ChecksPub;
	
	public static int ShotsAddedPerRound;
	
	public static bool MetalAwayOn;
	
	// Use this for initialization
	private void Start () {
		placement = GetComponent<Placement>();
		// First poll after 0.5 seconds, then every 0.1 seconds; the timers in CheckNow count in
		// steps of 0.1 because of this.
		InvokeRepeating("CheckNow" , 0.5f, 0.1f);
	}
	
	/// <summary>
	/// Starts a repeating cycle: NewLvl runs 20 seconds later and calls this again. Clearing
	/// ModuleHasFallen lets BlockToppled log once more per cycle.
	/// </summary>
	private void CheckLevel(){
		ModuleHasFallen = false;
		Invoke("NewLvl" , 20);
	}	
	
	private void NewLvl(){
		// Round counts up to 20, then wraps to 0.
		if(GameMemory.CurrentRound < 20 ){
			GameMemory.CurrentRound++;
		}else{
			GameMemory.CurrentRound = 0;
		}
		placement.InitiateNewRound();
		CheckLevel();
	}
	
	public static bool GameOver;
	public static float EndGameTimer;
	public static bool EndGameCheck;
	
	public static int ToppleCountThisShot;
	
	public static bool PigOn;
	
	
	public LevelSheepAliveAnim[] WinSheeps;
	
	private List<GameObject> ThingsToZap = new List<GameObject>();
	private List<GameObject> ZappedThings = new List<GameObject>();
	private int ZapCounter;
	private int ZapNotToppled;
	
	public GameObject ZapPoof;
	
	public static bool LastShotFired;
	public static bool LastShotFiredCheck;
	
	public Notifications Not;
	
	public GameObject StageClearPanel;
	public GameObject StageClearPanelPerfect;
	public static int GoldPerRound;
	
	public static bool DailyWon;
	
	private bool CheckingDone;
	private bool ModuleHasFallen;
	public bool SetCheck;
	public static int PerfectStageCounter;
	
	/// <summary>
	/// Handles ThingsToZap[ZapCounter]: spawns the poof and removes the block from BlocksToCheck so
	/// the poll stops seeing it. If the poll had not already counted it, it is scored as a toppled
	/// metal block and counted in ZapNotToppled for the one-shot test. Value is mass rounded to the
	/// nearest whole, doubled, and doubled again for Lambton: mass 2.4 gives 2, then 4, or 8.
	/// </summary>
	private void ZapAway(){
		Instantiate(ZapPoof , ThingsToZap[ZapCounter].collider.bounds.center , Quaternion.identity);
		BlocksToCheck.Remove(ThingsToZap[ZapCounter]);
		if(!ThingsToZap[ZapCounter].GetComponent<goalCubeD>().countDestroyed){
			Vector3 PopDude = ThingsToZap[ZapCounter].transform.collider.bounds.center;
			int val = 1;
			val *= (int)(ThingsToZap[ZapCounter].rigidbody.mass + 0.5f);
			ZapNotToppled ++;
			val *= 2;
			if(GameMemory.WhichSheep.Equals("Lambton")){
				val *= 2;
			}
			PopUpNumberSystem.NewNumber(PopDude , true , val);
			GameMemory.BlocksSinceRunStart ++;
			NumOfBlocksToppled ++;
			BlocksToppledSoFar ++;
			GameMemory.GMBlocksToppled ++;
			GameMemory.GMMetalToppled ++;
			GameMemory.GMMTop1Run ++;
			GameMemory.GMBTop1Run ++;
	
			
			GameMemory.NewBestScore(val);
			ToppleBar.Counter();
		}
		// Each zap schedules the next one 0.08 seconds later through ZapAwayWait.
		Invoke("ZapAwayWait" , 0.08f);
	}
	
	private void WaitDestroy(){
		ZapDestroy();
	}
	/// <summary>
	/// Destroys ZappedThings from the front, one every 0.075 seconds via WaitDestroy, until the
	/// list is empty.
	/// </summary>
	private void ZapDestroy(){
		if(ZappedThings.Count > 0){
			Destroy(ZappedThings[0]);
			ZappedThings.RemoveAt(0);
			Invoke("WaitDestroy" , 0.075f);
		}
	}
	/// <summary>
	/// Counts one metal block as toppled with no score or pop-up.
	/// </summary>
	public static void Disintigrate(){
		
		GameMemory.BlocksSinceRunStart ++;
		NumOfBlocksToppled ++;
		BlocksToppledSoFar ++;
		GameMemory.GMBlocksToppled ++;
		GameMemory.GMMetalToppled ++;
	
		ToppleBar.Counter();

	}
	/// <summary>
	/// Advances to the next block. The first advance also starts destruction 0.3 seconds later:
	/// with three metal blocks, zaps fall at 0, 0.08 and 0.16 seconds and removals at about 0.38,
	/// 0.455 and 0.53.
	/// </summary>
	private void ZapAwayWait(){
		ZapCounter ++;
		if(ZapCounter == 1){
			Invoke("ZapDestroy" , 0.3f);
		}
		if(ZapCounter < ThingsToZap.Count){
			ZapAway();
		}
	}
	public static float ThreeRoundTimer;
	private bool ThreeRoundOnce;
	private int stillRound;
	public static bool WoolskyWin;
	
	private void CheckNow() {
		if(!ThreeRoundOnce){
			ThreeRoundTimer += 0.1f;
		}
		// Speed achievement: reaching CurrentRound 3 or more while ThreeRoundTimer, which grows
		// 0.1 per poll, is still 30 or less. The id is appended to the comma-separated PlayerPrefs
		// list whether or not the player is signed in.
		if(!ThreeRoundOnce && ThreeRoundTimer <= 30 && GameMemory.CurrentRound + 1 > 3 ){
			ThreeRoundOnce = true;
			if(GameMemory.AndroidIsSignedIn == 1){
				PlayGameServices.unlockAchievement( "ACHIEVEMENT_ID_SPEED" , true );
			}
			PlayerPrefs.SetString("AndAchiementList" , PlayerPrefs.GetString("AndAchiementList") + "ACHIEVEMENT_ID_SPEED,") ;
		}
		// SetCheck is a one-shot request that starts the 20-second cycle.
		if(SetCheck){
			SetCheck = false;
			CheckLevel();
		}
		// Request flag consumed here. Metal blocks go into both lists: ThingsToZap drives the
		// zapping by index, and ZappedThings is emptied from the front as they are destroyed.
		if(MetalAwayOn){
			MetalAwayOn = false;
			ThingsToZap.Clear();
			ZappedThings.Clear();
			foreach(GameObject ThisBlock in BlocksToCheck ){
				goalCubeD CubeXScript = ThisBlock.GetComponent<goalCubeD>();
				if(CubeXScript.isMetal){
					ThingsToZap.Add(ThisBlock);
					ZappedThings.Add(ThisBlock);
				}
			}
			ZapNotToppled = 0;
			ZapCounter = 0;
			if(ThingsToZap.Count > 0){
				ZapAway();
			}
		}
		
		ChecksPub = checks;
		// checks turns true once a stage clear is handled, halting all of this evaluation while it
		// stays true.
		if(!checks){
			
			NB = NumOfBlocks;
			NBT = NumOfBlocksToppled;
			float LastProcentage = procentage;
			// Float division: 40 of 50 gives 0.8. With no blocks it yields NaN or infinity rather
			// than throwing, so the stage branches also require NumOfBlocks > 0.
			procentage = (float)NumOfBlocksToppled / (float)NumOfBlocks;
			
			
			if(GUIMaster.CurrentlyIngame){
			   foreach( GameObject CheckCube in BlocksToCheck){
					if(CheckCube == null){ 
						continue;
					}
					goalCubeD CubeXScript = CheckCube.GetComponent<goalCubeD>();
					// counted makes each block score at most once; BlockSetMethod runs the first
					// time a block is inspected.
					if(!CubeXScript.counted){
						if(!CubeXScript.BlockSet){
							CubeXScript.BlockSet = true;
							CubeXScript.BlockSetMethod();
						}
						Vector3 CheckCubeCurrentPos = CheckCube.transform.localPosition;
						Vector3 NinetyStartRot = CubeXScript.startRot;
						float NinetyStartRot1Tresh = NinetyStartRot.x  - 39;
						float NinetyStartRot2Tresh = NinetyStartRot.x  + 39;
						
						if(NinetyStartRot1Tresh <= 0){
							NinetyStartRot1Tresh = 360 - Mathf.Abs(NinetyStartRot1Tresh);
						}
						if(NinetyStartRot2Tresh >= 360){
							NinetyStartRot2Tresh = Mathf.Abs(NinetyStartRot2Tresh) - 360;
						}
						
						float NinetyStartRotZ1Thres = NinetyStartRot.z  - 39;
						float NinetyStartRotZ2Thres = NinetyStartRot.z  + 39;
						
						if(NinetyStartRotZ1Thres <= 0){
							NinetyStartRotZ1Thres = 360 - Mathf.Abs(NinetyStartRotZ1Thres);
						}
						if(NinetyStartRotZ2Thres >= 360){
							NinetyStartRotZ2Thres = Mathf.Abs(NinetyStartRotZ2Thres) - 360;
						}
						
						float NinetyStartRotY1Thres = NinetyStartRot.y  - 39;
						float NinetyStartRotY2Thres = NinetyStartRot.y  + 39;
						
						if(NinetyStartRotY1Thres <= 0){
							NinetyStartRotY1Thres = 360 - Mathf.Abs(NinetyStartRotY1Thres);
						}
						if(NinetyStartRotY2Thres >= 360){
							NinetyStartRotY2Thres = Mathf.Abs(NinetyStartRotY2Thres) - 360;
						}
						
						// Distance test in local space: a block moved from (0,0,0) to (1.5,1.5,0)
						// is about 2.12 away and counts. It is skipped while Placement.FloorMoving
						// is set.
						if(!CubeXScript.counted && Vector3.Distance(CubeXScript.startPos, CheckCubeCurrentPos) > 2 && !Placement.FloorMoving ){
							// A topple during the game-over countdown sets it back to 4.
							if(EndGameCheck){
								EndGameTimer = 4;
							}
							// countDestroyed tells ZapAway this block is already scored.
							CubeXScript.countDestroyed = true;
							
							CubeXScript.counted = true;
							NumOfBlocksToppled ++;
							GameMemory.BlocksSinceRunStart ++;
							BlocksToppledSoFar ++;
							GameMemory.GMBlocksToppled ++;
							ToppleBar.Counter();
							if(CubeXScript.isWood){
								GameMemory.GMWoodToppled ++;
								WoodToppledSoFar ++;
								GameMemory.GMWTop1Run ++;
								GameMemory.GMBTop1Run ++;
								CheckCube.renderer.material = NoticeMat;
							}else{
								GameMemory.GMMetalToppled ++;
								MetalToppledSoFar ++;
								GameMemory.GMMTop1Run ++;
								GameMemory.GMBTop1Run ++;
									CheckCube.renderer.material = NoticeMatMetal;
							}
							BlockToppled(CheckCube);
						}
						// Tilt test, reached only if the distance test did not count the block: 39
						// degrees or more between StartQuart and the current local rotation.
						if(!CubeXScript.counted && Quaternion.Angle(CubeXScript.StartQuart, CheckCube.transform.localRotation) >= 39 ){
							if(EndGameCheck){
								EndGameTimer = 4;
							}
							
							CubeXScript.countDestroyed = true;
							
							CubeXScript.counted = true;
							NumOfBlocksToppled ++;
							GameMemory.BlocksSinceRunStart ++;
							BlocksToppledSoFar ++;
							GameMemory.GMBlocksToppled ++;
							ToppleBar.Counter();
							if(CubeXScript.isWood){
								GameMemory.GMWoodToppled ++;
								WoodToppledSoFar ++;
								GameMemory.GMWTop1Run ++;
								GameMemory.GMBTop1Run ++;
								CheckCube.renderer.material = NoticeMat;
							}else{
								
								GameMemory.GMMetalToppled ++;
								MetalToppledSoFar ++;
								GameMemory.GMMTop1Run ++;
								GameMemory.GMBTop1Run ++;
								CheckCube.renderer.material = NoticeMatMetal;
							}
							BlockToppled(CheckCube);
						}
					}
				}
			}
			
			// Clear phase, entered only after the celebration branch below has set cleared. Trace:
			// the first poll at 80% or more takes that branch and sets celebration and
			// ClearTimerReset. Later polls add 0.1 to ClearTimer, and after about 1.5 seconds
			// cleared is set, so the next poll lands here.
			if(( ( !Placement.FloorMoving && NumOfBlocks > 0 && !checks && procentage >= ProcentageRequired ) && cleared ) ){
				if(GameMemory.AndroidIsSignedIn == 1){
					PlayGameServices.incrementAchievement( "ACHIEVEMENT_ID_LEVELING" , 1 );
				}
				SheepHasBeenOut = false;
				floorbounced = false;
				
				cleared = false;
				checks = true;
				celebration = false;
				LastShotFired = false;
				LastShotFiredCheck = false;
				
				
				// Tutorial path: below round 4 it advances like a normal stage; from round 4 on it
				// advances and completes the tutorial.
				if(GameMemory.TUTORIALENABLED == 1){
					// The gold figure reported to analytics uses CurrentRound before it is
					// advanced below: cow coins 3, round 2, GoldPerRound 10 and GoldDoubleBought 1
					// give 23.
					var paramss = new Dictionary<string,string> {
						{  "Gold Rewarded",  ((GameMemory.CowCoinsInCurrentRound + (CurrentRound * GoldPerRound)) * GameMemory.GoldDoubleBought).ToString() },
						{  "Level Reached" , GameMemory.CurrentRound.ToString() },
						{ "Wagon Used", GameMemory.LastWagonUsed.ToString() },
						{ "Sheep Used", GameMemory.LastCharUsed.ToString() }
					};
					
					
					var parameters = new Dictionary<string,object> {
													 { "fb_level", GameMemory.CurrentRound.ToString() }
												 };
												 FacebookAndroid.logEvent("fb_mobile_level_achieved", parameters);
					
					
					FlurryAnalytics.logEvent("Level Completed", paramss );
					
					
					if(Tutorial.SG9.activeSelf){
						Tutorial.FailLevelClick();
					}		
					if(Tutorial.SG9k5.activeSelf){
						Tutorial.LOClickAway();
					}			
					if(GameMemory.CurrentRound >= 4){
						StageClearReset.TutEnd = true;
					}
					WoolskyWin = false;
					PerfectStageCounter = 0;
					StageClearPanel.SetActive(true);
					if(GameMemory.CurrentRound < 4){
						Movement.ShotsUsed = 0;
						ClearTimer = 0;
						// Both counters end equal: GameMemory.CurrentRound 2 becomes CurrentRound
						// 3 and GameMemory.CurrentRound 3.
						CurrentRound = GameMemory.CurrentRound + 1;
						GameMemory.CurrentRound ++;
						ToppleBar.ResetLabel();
						// Tutorial rounds refill by the wagon's shot amount; normal rounds use
						// ShotsAddedPerRound.
						Movement.ShotsAvailable = Movement.ShotsAvailable + Wagon.ThisAmountShots;
						MasterMenu.ShotsLeftLabel.text = Movement.ShotsAvailable.ToString();
						MasterMenu.AmmoColorTween.ResetToBeginning();
						MasterMenu.AmmoColorTween.enabled = false;
						MasterMenu.ShotsLeftLabel.color = new Color(1 , 1 , 1 , 1);
						placement.InitiateNewRound();
						if(WoolskyWin && GameMemory.WhichSheep.Equals("Woolsky")){
							// Round gold is the round times GoldPerRound, doubled for a Woolsky
							// perfect win: round 3 at 10 each gives 30, or 60.
							int WoolMath = (GameMemory.CurrentRound  * GoldPerRound);
							WoolMath *= 2;
							GameMemory.GetCoinNoSound(WoolMath);
						}else{
							GameMemory.GetCoinNoSound(GameMemory.CurrentRound  * GoldPerRound);
						}
					}else{
						CurrentRound = GameMemory.CurrentRound + 1;
						GameMemory.CurrentRound ++;
						ToppleBar.ResetLabel();
						Movement.ShotsAvailable = Movement.ShotsAvailable + Wagon.ThisAmountShots;
						MasterMenu.ShotsLeftLabel.text = Movement.ShotsAvailable.ToString();
						MasterMenu.AmmoColorTween.ResetToBeginning();
						MasterMenu.AmmoColorTween.enabled = false;
						MasterMenu.ShotsLeftLabel.color = new Color(1 , 1 , 1 , 1);
						
						Tutorial.Succeed();
						if(WoolskyWin && GameMemory.WhichSheep.Equals("Woolsky")){
							int WoolMath = (GameMemory.CurrentRound  * GoldPerRound);
							WoolMath *= 2;
							GameMemory.GetCoinNoSound(WoolMath);
						}else{
							GameMemory.GetCoinNoSound(GameMemory.CurrentRound  * GoldPerRound);
						}
						GameMemory.CompleteTUT();
					}
					GameMemory.GetCoinNoSound(GameMemory.CowCoinsInCurrentRound);
					GameMemory.CoinsInCurrentRound = 0;
					GameMemory.CowCoinsInCurrentRound = 0;
				}else if(!Placement.PlayDaily){
					GUIMaster.CanPauseInGame = false;
					// Power-up cooldowns tick down once per cleared stage, never below zero.
					if(GameMemory.MetalZapDelay > 0){
						GameMemory.MetalZapDelay --;
						MasterMenu.ReduceCoolDownZapper(GameMemory.MetalZapDelay);
					}
					if(GameMemory.PowerShotDelay > 0){
						GameMemory.PowerShotDelay -- ;
						MasterMenu.ReduceCoolDownPowerShot(GameMemory.PowerShotDelay	);
					}
					if(Tutorial.SG10 .activeSelf){
						Tutorial.SucceedClick();
					}
					
					// Perfect stage: adds 100 best score, marks a Woolsky win for double gold, and
					// counts consecutive perfects. A normal clear resets the count, so three in a
					// row unlock the achievement.
					if(oneShotWin){
						oneShotWin = false;
						GameMemory.NewBestScore(100);
						if(GameMemory.WhichSheep.Equals("Woolsky")){
							WoolskyWin = true;
						}else{
							WoolskyWin = false;
						}
						StageClearPanelPerfect.SetActive(true);
						PerfectStageCounter ++;
						// Lamp hits rose since the snapshot taken at the previous clear.
						if(GameMemory.GMLampHit > LampsHitThisRound){
							if(GameMemory.AndroidIsSignedIn == 1){
								PlayGameServices.unlockAchievement( "ACHIEVEMENT_ID_HEADSHOT" , true );
							}
							PlayerPrefs.SetString("AndAchiementList" , PlayerPrefs.GetString("AndAchiementList") + "ACHIEVEMENT_ID_HEADSHOT,") ;
						}
						if(PerfectStageCounter == 3 ){
							if(GameMemory.AndroidIsSignedIn == 1){
								PlayGameServices.unlockAchievement( "ACHIEVEMENT_ID_PERFECTION" , true );
							}
							PlayerPrefs.SetString("AndAchiementList" , PlayerPrefs.GetString("AndAchiementList") + "ACHIEVEMENT_ID_PERFECTION,") ;
						}
					}else{
						WoolskyWin = false;
						PerfectStageCounter = 0;
						StageClearPanel.SetActive(true);
					}
					Movement.ShotsUsed = 0;
					ClearTimer = 0;
					// Only the local CurrentRound advances here; gold and the longest-game record
					// use it. GameMemory.CurrentRound 4 with GoldPerRound 5 gives 25 gold, or 50
					// after a Woolsky perfect.
					CurrentRound = GameMemory.CurrentRound + 1;
					
					if(Movement.MustMove){
						Movement.MustMoveRounds ++;
						if(Movement.MustMoveRounds == 5){
							if(GameMemory.AndroidIsSignedIn == 1){
								PlayGameServices.unlockAchievement( "ACHIEVEMENT_ID_MOUNTAIN_DRIVER" , true );
							}
							PlayerPrefs.SetString("AndAchiementList" , PlayerPrefs.GetString("AndAchiementList") + "ACHIEVEMENT_ID_MOUNTAIN_DRIVER,") ;
						}
					}
					// Compares the driven amount with the snapshot from the last clear. Five
					// clears in a row with no driving unlock the achievement; any driving resets
					// the count and takes a new snapshot.
					if(MasterMenu.AmountDrivenMountainAchievmentCheck == GameMemory.GMAmoutDriven ){
						stillRound ++;
						if(stillRound == 5){
							if(GameMemory.AndroidIsSignedIn == 1){
								PlayGameServices.unlockAchievement( "ACHIEVEMENT_ID_STILL" , true );
							}
							PlayerPrefs.SetString("AndAchiementList" , PlayerPrefs.GetString("AndAchiementList") + "ACHIEVEMENT_ID_STILL,") ;
						}
					}else{
						stillRound = 0;
						MasterMenu.AmountDrivenMountainAchievmentCheck = GameMemory.GMAmoutDriven;
					}
					if(WoolskyWin && GameMemory.WhichSheep.Equals("Woolsky")){
						int WoolMath = (CurrentRound  * GoldPerRound);
						WoolMath *= 2;
						GameMemory.GetCoinNoSound(WoolMath);
					}else{
						GameMemory.GetCoinNoSound(CurrentRound  * GoldPerRound);
					}
					GameMemory.GetCoinNoSound(GameMemory.CowCoinsInCurrentRound);
					// Built after cow coins are paid but before they are zeroed, so the reported
					// figure includes them.
					var paramsx = new Dictionary<string,string> {
						{  "Gold Rewarded",  ((GameMemory.CowCoinsInCurrentRound + (CurrentRound  * GoldPerRound)) * GameMemory.GoldDoubleBought).ToString() },
						{  "Level Reached" , GameMemory.CurrentRound.ToString() },
						{ "Wagon Used", GameMemory.LastWagonUsed.ToString() },
						{ "Sheep Used", GameMemory.LastCharUsed.ToString() }
					};
					
					var parameters = new Dictionary<string,object> {
													 { "fb_level", GameMemory.CurrentRound.ToString() }
												 };
												 FacebookAndroid.logEvent("fb_mobile_level_achieved", parameters);
					FlurryAnalytics.logEvent("Level Completed", paramsx );
					GameMemory.CoinsInCurrentRound = 0;
					GameMemory.CowCoinsInCurrentRound = 0;
					placement.InitiateNewRound();
					ToppleBar.ResetLabel();
					Movement.ShotsAvailable = Movement.ShotsAvailable + ShotsAddedPerRound;
					MasterMenu.ShotsLeftLabel.text = Movement.ShotsAvailable.ToString();
					MasterMenu.AmmoColorTween.ResetToBeginning();
					MasterMenu.AmmoColorTween.enabled = false;
					MasterMenu.ShotsLeftLabel.color = new Color(1 , 1 , 1 , 1);
					GameMemory.NewLongestGame(CurrentRound);
					oneShotWin = false;
				}else{
					Placement.SavedDaily = null;
					DailyWon = true;
					ClearTimer = 0;
					GameMemory.DailyAdvance();
					MasterMenu.MenuOpen(GUIMaster.Menus.EndGameDaily);
					oneShotWin = false;
					
				}
				// Snapshot for the lamp-hit test at the next clear.
				LampsHitThisRound = GameMemory.GMLampHit;
			}else if(!GUIMaster.CurrentlyEndGameMenu && !Placement.FloorMoving && NumOfBlocks > 0 && !checks && procentage >= ProcentageRequired   && !cleared && !PigOn ){
				SoundMusic.StopEffect(SoundMusic.EffectType.TicToc);
				if(!ClearTimerReset){
					GUIMaster.CanPauseInGame = false;
					if(Placement.PlayDaily ){ GameMemory.GMDailyComp ++;}
					ClearTimer = 0;
					celebration = true;		
					if(!Placement.PlayDaily && GameMemory.TUTORIALENABLED == 0){
						GUIMaster.GlobalGameOverTimer.SetActive(false);
					}else{
						GUIMaster.GlobalGameOverTimerNoReSupply.SetActive(false);
					}
					EndGameCheck = false;
					EndGameTimer = 4;
					ClearTimerReset = true;
				}else if(ClearTimerReset){
					ClearTimer += 0.1f;
				}
				if(ClearTimer >= 1.5f && !cleared ) {
					
					ClearTimer = 0;
					ClearTimerReset = false;
					cleared = true;
					
				}
			}else if(!GUIMaster.CurrentlyEndGameMenu && Placement.LevelPlaying && !ComboStarted && !cleared && procentage < ProcentageRequired && Movement.ShotsAvailable == 0 && !EndGameCheck){
				if(LastShotFired){
					SoundMusic.PlayEffect(SoundMusic.EffectType.TicToc);
					EndGameTimer = 4;
					EndGameCheck = true;
					
					if(!Placement.PlayDaily && GameMemory.TutorialLevels == 0 && GameMemory.TUTORIALENABLED == 0){
						GUIMaster.GlobalGameOverTimer.SetActive(true);
					}else{
						GUIMaster.GlobalGameOverTimerNoReSupply.SetActive(true);
						
					}
				}else if(!LastShotFiredCheck){
					LastShotFiredCheck = true;
					Invoke("WaitBeforeEnd" , 2);
				}
			}else if(!cleared && procentage < ProcentageRequired && Movement.ShotsAvailable > 0 && EndGameCheck || LastProcentage != procentage && EndGameCheck){//IF shotsavailable > 0 but not endgame, but temp game over, then reset game over timer
				// A block falling with no shots left, say from 0.60 to 0.62, restarts the
				// countdown at 4; otherwise shots are available again and the countdown is
				// cancelled.
				if(LastProcentage != procentage && Movement.ShotsAvailable == 0){
					EndGameTimer = 4;
				}else{
					SoundMusic.StopEffect(SoundMusic.EffectType.TicToc);
					LastShotFiredCheck = false;
					LastShotFired = false;
					EndGameTimer = 4;
					EndGameCheck = false;
					if(!Placement.PlayDaily && GameMemory.TutorialLevels == 0 && GameMemory.TUTORIALENABLED == 0){
						GUIMaster.GlobalGameOverTimer.SetActive(false);
					}else{
						GUIMaster.GlobalGameOverTimerNoReSupply.SetActive(false);
					}
				}
			}
		}
	}
	/// <summary>
	/// Arms the end only if, two seconds after the last shot, the level is still playing and FMDOWN
	/// is clear.
	/// </summary>
	private void WaitBeforeEnd(){
		if(Placement.LevelPlaying && !Placement.FMDOWN)	{
			LastShotFired = true;
		}
	}
	/// <summary>
	/// Scores one toppled block: mass rounded to the nearest whole, doubled for metal and doubled
	/// again for Lambton. Mass 1.6 gives 2 for wood, 4 for metal and 8 for Lambton metal.
	/// </summary>
	private void BlockToppled(GameObject Block){
		// Logs the first fallen block's parent once per CheckLevel cycle.
		if(SetCheck && Placement.LevelPlaying && !ModuleHasFallen){
			ModuleHasFallen = true;
			Debug.Log(Block.transform.parent.name);
		}
		Vector3 PopDude = Block.transform.collider.bounds.center;
		int val = 1;
		val *= (int)(Block.rigidbody.mass + 0.5f);
		if(Block.GetComponent<goalCubeD>().isMetal ){
			val *= 2;
			if(GameMemory.WhichSheep.Equals("Lambton")){
				val *= 2;
			}
			PopUpNumberSystem.NewNumber(PopDude , true , val);
		}else{
			PopUpNumberSystem.NewNumber(PopDude , false , val);
		}
		SoundMusic.PlayEffect(SoundMusic.EffectType.PointsScore);
		ToppleCountThisShot ++;
		float ToppleCntNumber = (float)ToppleCountThisShot / (float)NumOfBlocks;
		// Commendation once per stage, after more than 20 topples in one shot covering at least
		// 51% of blocks: with 50 blocks it takes 26, since 25 is only 0.5.
		if(ToppleCountThisShot > 20 && ToppleCntNumber >= 0.51f && ! SheepHasBeenOut ){
			SheepHasBeenOut = true;
			if(GameMemory.TUTORIALENABLED == 0){
				TalkingSheep.SendSheepIn(TalkingSheep.TalkCases.Commend);
			}
		}
		// A one-shot win needs topples this shot plus zapped untoppled metals to reach (int)(N*0.8
		// + 0.95) while ShotsUsed is at most 1, so 47 blocks need 38 and 50 need 40. A later shot
		// undoes it below.
		if(!oneShotWin && (ToppleCountThisShot + ZapNotToppled) >= (int)((NumOfBlocks * ProcentageRequired) + 0.95f ) && Movement.ShotsUsed <= 1){
			GameMemory.GMOneShot ++;
			oneShotWin = true;
		}
		if(oneShotWin && Movement.ShotsUsed > 1){
			GameMemory.GMOneShot --;
			oneShotWin = false;
		}
		GameMemory.NewBestScore(val);
	}
	
	
	
	/// <summary>
	/// Each call grants at most one milestone, since the branches are chained: ComboAmount 12 with
	/// none granted takes the over-5 step first and the over-10 step on the next call. When
	/// timeSinceLastPoint, which drops 0.02 per active call, reaches zero, the combo resets to 1.
	/// </summary>
	private void ComboSystem(){
		if (ComboStarted) {
			if( ComboAmount > 5  && !ComboFive){
				ComboFive = true;
				BonusMeter.pos -= 0.05f;
			}else if(ComboAmount > 10 && !ComboTen){
				ComboTen = true;
				BonusMeter.pos -= 0.1f;
			}else if(ComboAmount > 20 && !ComboTwenty){
				TalkingSheep.SendSheepIn(TalkingSheep.TalkCases.Commend);
				ComboTwenty = true;
				BonusMeter.pos -= 0.2f;
			}
			
			if(timeSinceLastPoint <= 0)			{
				if(ComboTwenty ){
					ComboTwenty = false;
				}
				ComboAmount = 1;
				ComboStarted = false;
				ComboFive = false;
				ComboTen = false;
			}
			timeSinceLastPoint -= 0.02f;
			
		}
	}
	private void RemoveBonusObj(){
	}
	private void RemoveBonusObjF(){
	}
	private void RemoveBonusObjT(){
	}
	private void RemoveBonusObjTW(){
	}
	/// <summary>
	/// Clears every combo field, including ComboTwenty.
	/// </summary>
	public void ResetCombo(){
			ComboAmount = 1;
			ComboStarted = false;
			ComboFive = false;
			ComboTen = false;
			ComboTwenty = false;
		
	}
}
