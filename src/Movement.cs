/*
 * Drives the player's vehicle. Shoot fires through SpawnLock's ProjActivation with a short
 * cooldown. Update turns the vehicle around the world origin while a drive flag is set and counts
 * the distance. One tracked finger drags CamX (yaw) and CamY (pitch) within set limits, and Update
 * also swaps the active crosshair on request. The many static fields are read and written by other
 * classes, and ResetStatics clears per-run state across them.
 */
using UnityEngine;

public class Movement : MonoBehaviour {
	public GUIMaster MasterMenu;
	public Camera CameraToUse;
	public Camera MainCam;
	public static float MovementAdjust;
	public GameObject Turret;
	/// <summary>
	/// Selects layer 30 only. Touches whose ray hits this layer are not used for aiming.
	/// </summary>
	private int LayMask = 1 << 30;
	public float LookSpeed = 100;
	Vector3 CurPos;
	public GameObject[] CrossHair;
	public static bool CrossHairRepostion;
	public static int CurCrossHair;
	
	
	
	Vector3 StartPoint;
	Vector3 CurPoint;
	
	public float DistanceX;
	public float DistanceY;
	
	public static float WaitBeforeShotDelay = 0.15f;
	
	RaycastHit FingerRay;
	
	public GameObject CamX;
	public GameObject CamY;
	
	public static float ControlYValue;
	public static float ControlZValue;
	
	public static int DailyLvlChange;
	
	public static bool FireWhileHoldingDown;
	
	public static int ShotsLeft;
	public static int ShotsAvailable;
	public static int ShotsUsed;
	
	public float ShotSpeed;
	public GameObject ProjectileInst;
	public GameObject SpawnLock;
	GameObject ShotJustFired;
	
	Vector3 CamPoint;
	
	private bool firstmove;
	public static bool newFinger;
	public static Vector3 VecStartX;
	public static Vector3 VecStartY;
	public GameObject WorldHolder;
	
	public static float Speed = 1f;
	public static int TouchID = -1;
	public static float XTurnAmount = 80f;
	public static float MinY = -45f;
	public static float MaxY = 60f;
	
	public static bool prBuild;
	public static bool AdWatched;
	public static bool MustMove;
	public static int MustMoveRounds;
	
	/// <summary>
	/// ShotsAvailable comes from ShotsLeft only outside daily play.
	/// </summary>
	void Awake() {
		CanShoot = true;
		if(!Placement.PlayDaily){
			ShotsAvailable = ShotsLeft;
		}	
	}
	
	
	/// <summary>
	/// Puts both drive buttons back to their unpressed sprites and flags. Each speed upgrade level
	/// adds 5, so level 3 gives SpeedBoost 15. The touch is also reset so the next touch becomes
	/// the aiming finger.
	/// </summary>
	void OnEnable() {
		CanShoot = true;
		MoveR.spriteName = "IG_Button_Right";
		MoveL.spriteName = "IG_Button_Left";
		Right = false;
		Left = false;
		SpeedBoost = 5*GameMemory.SpeedUpgradeLevel;
		if(WagonChosen.CurWagonSelected != 0){
			SoundMusic.PlayEffect(SoundMusic.EffectType.DriveIdleS);
		}
		TouchID = -1;
		newFinger = true;
		
	}
	
	/// <summary>
	/// Copies the inspector tweens into static fields so static code can reach them.
	/// </summary>
	void Start () {
		SCrosshairScaleWagon = CrosshairScaleWagon;
		SCrosshairScaleCar = CrosshairScaleCar;
		SCrosshairScaleTank = CrosshairScaleTank;
		SCrosshairScaleTrain = CrosshairScaleTrain;
	}
	
	/// <summary>
	/// Firing needs shots left, a level in play, no cooldown, no celebration and the in-game state.
	/// Vehicle indexes 0, 1, 3 and 4 pulse a crosshair tween, and index 2 pulses none.
	/// </summary>
	public void Shoot() {
		if(ShotsAvailable>0 && Placement.LevelPlaying && CanShoot && !CheckingBlocks.celebration&&GUIMaster.CurrentlyIngame){
			if(WagonChosen.CurWagonSelected == 0){ // wagon
				CrosshairScaleWagon.ResetToBeginning();
                CrosshairScaleWagon.Play(true);
			}else if(WagonChosen.CurWagonSelected == 1){ // tank
				CrosshairScaleTank.ResetToBeginning();
                CrosshairScaleTank.Play(true);
			}else if(WagonChosen.CurWagonSelected == 3){
				CrosshairScaleCar.ResetToBeginning();
                CrosshairScaleCar.Play(true);
			}else if(WagonChosen.CurWagonSelected == 4){
				CrosshairScaleCar.ResetToBeginning();
                CrosshairScaleCar.Play(true);
			}
			// The topple count restarts for each shot.
			CheckingBlocks.ToppleCountThisShot = 0;
			CanShoot = false;
			// CanShoot stays false until ShootEnabled runs after WaitBeforeShotDelay (0.15 s by
			// default), so shots are spaced out.
			Invoke("ShootEnabled",WaitBeforeShotDelay);
			ShotsUsed++;
			GameMemory.GMShotsFired++;
			SpawnLock.GetComponent<ProjActivation>().Fire();
			MasterMenu.Shoot();
		}
    }
	
	public UISprite MoveR;
	public UISprite MoveL;
	public static bool Right;
	public static bool Left;
	public static bool Stop;
	
	/// <summary>
	/// The button's sprite name stands for its pressed state. Pressing left clears the right
	/// button, so only one direction is ever active.
	/// </summary>
	void DriveLeft(){
		if(MoveL.spriteName.Equals("IG_Button_LeftDown")){
	    	MoveR.spriteName = "IG_Button_Right";
	    	Right = false;
	    	Left = true;
	   	}else{
	    	Left = false;
		} 
	}
	
	void DriveRight(){
		if(MoveR.spriteName.Equals("IG_Button_RightDown")){
	    	MoveL.spriteName = "IG_Button_Left";
	    	Left = false;
	    	Right = true;
	   	}else{
	    	Right = false;
	   	}
	}
	
	public TweenScale CrosshairScaleWagon;
	public TweenScale CrosshairScaleCar;
	public TweenScale CrosshairScaleTank;
	public TweenScale CrosshairScaleTrain;
	
	public static TweenScale SCrosshairScaleWagon;
	public static TweenScale SCrosshairScaleCar;
	public static TweenScale SCrosshairScaleTank;
	public static TweenScale SCrosshairScaleTrain;
	
	public static GameObject CurrentPowerUpEffect;
	private int SpeedBoost;
	private float DrivenPart;
	
	/// <summary>
	/// DrivenPart gathers fractional distance. Its whole part goes to both distance counters and
	/// the fraction carries over. With Speed 1, SpeedBoost 15 and deltaTime 0.02, that is 16 × 0.02
	/// × 10 = 3.2, so 3 is counted and 0.2 is kept.
	/// </summary>
	void Update () {
		if(Right){
			DrivenPart += (Speed+SpeedBoost)*Time.deltaTime*10;
			GameMemory.GMAmoutDriven += (int)DrivenPart;
			GameMemory.DistanceDrivenStart += (int)DrivenPart;
			DrivenPart -= (int)DrivenPart;
			// The vehicle circles world Y through the origin at Speed + SpeedBoost degrees per
			// second. Right turns negative and left turns positive.
			transform.RotateAround (Vector3.zero, Vector3.up, (Speed+SpeedBoost) * 1 * -Time.deltaTime);
			TrainAnim.Right();
			MustMove = true;
		} else if (Left){
			DrivenPart += (Speed+SpeedBoost)*Time.deltaTime*10;
			GameMemory.GMAmoutDriven += (int)DrivenPart;
			GameMemory.DistanceDrivenStart += (int)DrivenPart;
			DrivenPart -= (int)DrivenPart;
			transform.RotateAround (Vector3.zero, Vector3.up, (Speed+SpeedBoost) * 1 * Time.deltaTime);
			TrainAnim.Left();
			MustMove = true;
		}else if(TrainAnim.Running && CurPos == transform.position){
			MustMove = false;
			MustMoveRounds = 0;
			TrainAnim.Stop();
			if(WagonChosen.CurWagonSelected != 0){
				SoundMusic.PlayEffect(SoundMusic.EffectType.DriveIdleS);
			}
		}
		// Hides all four crosshairs, then shows CurCrossHair. CrossHair must hold at least four
		// entries and CurCrossHair must be in range.
		if(CrossHairRepostion){
			CrossHairRepostion = false;
			CrossHair[0].SetActive(false);
			CrossHair[1].SetActive(false);
			CrossHair[2].SetActive(false);		
			CrossHair[3].SetActive(false);
			CrossHair[CurCrossHair].SetActive(true);
		}
		CurPos = transform.position;
		// With no fingers down, the next touch is allowed to claim aiming.
		if(Input.touches.Length == 0){
			
			TouchID = -1;
			newFinger = true;
		}
		for(int itemp = 0;itemp < Input.touches.Length;itemp++){
			Touch touch = Input.touches[itemp];
			RaycastHit hitER;
			Physics.Raycast (CameraToUse.ScreenPointToRay(touch.position),out hitER,50.0f,LayMask);
			// If the tracked finger is now over layer 30 and several fingers are down, any finger
			// off that layer (within a 20-unit ray) frees the tracking so it can take over.
			if(TouchID == touch.fingerId && hitER.collider != null && Input.touches.Length > 1){
				for(int l = 0; l < Input.touches.Length;l++){
					Touch touch2 = Input.touches[l];
					RaycastHit hitER2;
					Physics.Raycast (CameraToUse.ScreenPointToRay(touch2.position),out hitER2,20.0f,LayMask);
					if(hitER2.collider == null){
						TouchID = -1;
						newFinger = true;
					}	
				}
			}
			if(hitER.collider == null){
				// A finger is claimed when none is tracked and either it just began or newFinger
				// is set.
				if((touch.phase == TouchPhase.Began && TouchID == -1) || (newFinger && TouchID == -1)){
						newFinger = false;
						TouchID = touch.fingerId;
						StartPoint = (Vector3)touch.position;
				}else{
					if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
						if(touch.fingerId == TouchID){ TouchID = -1; firstmove = false;}
					}
				}
				if(touch.fingerId == TouchID) {
					CurPoint = (Vector3)touch.position;
					// The divisor is 3 × MovementAdjust − 1. With MovementAdjust 1 and sensitivity
					// 1, a 40-pixel drag gives 40 / 2 = 20 degrees.
					DistanceX = ((CurPoint.x-StartPoint.x) / (2f*MovementAdjust+(MovementAdjust-1f))) * GUIMaster.CurrentSensitivity;
					DistanceY = ((CurPoint.y-StartPoint.y) / (2f*MovementAdjust+(MovementAdjust-1f))) * GUIMaster.CurrentSensitivity;
					if(CurPoint != StartPoint){
						// The first nonzero move after a claim is skipped. Only later moves rotate
						// the camera.
						if(firstmove){
							CamX.transform.eulerAngles = new Vector3(CamX.transform.rotation.eulerAngles.x,CamX.transform.rotation.eulerAngles.y+DistanceX,CamX.transform.rotation.eulerAngles.z);
							CamY.transform.eulerAngles = new Vector3(CamY.transform.rotation.eulerAngles.x-DistanceY,CamY.transform.rotation.eulerAngles.y,CamY.transform.rotation.eulerAngles.z);
						}
						firstmove = true;
					}
					// Resetting the start point makes each frame apply only its own delta.
					StartPoint = CurPoint;
				}
				
				// Keeps yaw between 180 − XTurnAmount and 180 + XTurnAmount, which is 100 to 260
				// at the default of 80.
				if(CamX.transform.localEulerAngles.y < 180f-XTurnAmount){
					CamX.transform.localEulerAngles = new Vector3(CamX.transform.eulerAngles.x,180f-XTurnAmount,CamX.transform.eulerAngles.z);
				}
				if(CamX.transform.localEulerAngles.y > 180f+XTurnAmount){
					CamX.transform.localEulerAngles = new Vector3(CamX.transform.eulerAngles.x,180f+XTurnAmount,CamX.transform.eulerAngles.z);
				}
				// Euler X runs from 0 to 360, so values above 200 count as looking up and are held
				// at 360 + MinY (315 by default). Values below 200 are held at MaxY (60). These
				// clamps run only for touches off layer 30.
				if(CamY.transform.eulerAngles.x < 360f+MinY) {
					if(CamY.transform.eulerAngles.x > 200){
						CamY.transform.eulerAngles = new Vector3(360f+MinY,CamY.transform.eulerAngles.y,CamY.transform.eulerAngles.z);
					}
				}
				if(CamY.transform.eulerAngles.x > MaxY) {
					if(CamY.transform.eulerAngles.x < 200){
						CamY.transform.eulerAngles = new Vector3(MaxY,CamY.transform.eulerAngles.y,CamY.transform.eulerAngles.z);
					}
				}
			}
		}
	}
	/// <summary>
	/// Clears the run, round, score, block and cow statics in several classes so a new run starts
	/// from zero.
	/// </summary>
	public static void ResetStatics() {
		ToppleBar.ResetQuickLabel();
		GameMemory.CoinsSinceGameStarted = 0;
		GameMemory.DistanceDrivenStart = 0;
		GameMemory.BlocksSinceRunStart = 0;
		GameMemory.CowsSinceRunStart = 0;
		GUIMaster.WagonMenuSetFirstTime = false;
		
		
		CheckingBlocks.BlocksToCheck.Clear();
        CheckingBlocks.checks = false;
        CheckingBlocks.CurrentRound = 1;
        CheckingBlocks.CurrentScore = 0;
        CheckingBlocks.NumOfBlocks = 0;
        CheckingBlocks.NumOfBlocksToppled = 0;
        CheckingBlocks.EndGameCheck = false;
        CheckingBlocks.EndGameTimer = 4;
		
		
		//Placement statics
		
		Placement.CowsSpawned = 0;
		Placement.CowPosList.Clear();
		Placement.FloorMoving = false;
		Placement.FirstRoundException = true;
		Placement.FlaggedAsHit = false;
		
		//GameMemory Statics
		
		GameMemory.CurrentRound = 0;
		GameMemory.LatestRound = 0;
		GameMemory.CurrentScore = 0;
		GameMemory.CurrentNumOfBalls = 0;
		GUIMaster.CurrentlyIngame = false;
		GUIMaster.CurrentlyEndGameMenu = false;
	}
	
	public static bool CanShoot;
	
	void ShootEnabled() {
		CanShoot = true;
	}
}
