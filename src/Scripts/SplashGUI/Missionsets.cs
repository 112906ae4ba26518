/*
 * Runs the game's three-slot mission system. It picks each new mission from a per-league table,
 * sets its goal, measures progress against the game-wide counters once a second, and hands
 * completions, skips and claims to GameMemory. Awake copies inspector text and league tables into
 * statics so the static methods can reach them. Start reloads the saved counters and slot state
 * from P31Prefs, then either sets fresh missions or restores the saved ones, and schedules
 * MissionCheck. For a slot, populate chooses the next type and goal, stores them, and calls
 * SetMissions, which records a start point and turns that type's counting flag on; MissionCheck
 * then compares progress with start point plus amount needed.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

[System.Serializable]
public class Missionsets : MonoBehaviour {
	/// <summary>
	/// Used only to show the not-enough-balance prompt when a paid skip cannot be afforded.
	/// </summary>
	public GUIMaster MasterMenu;

	/// <summary>
	/// Mission type names are written to prefs with ToString and read back with Enum.Parse, so
	/// renaming a member invalidates saved slots. Unity serializes enum fields in the inspector
	/// lists by their integer value, so inserting or reordering members shifts the types already
	/// configured there.
	/// </summary>
	public enum MissionTypes{
		MetalToppled,
		WoodToppled,
		BlocksToppled,
		WoodTopple1Run,
		MetalTopple1Run,
		BlocksTopple1Run,
		RoundsCompleted,
		GoldCollected,
		PointsScored,
		AmountDriven,
		ShotsFired,
		CowsShot,
		CowsShot1Run,
		GoldUsed,
		MetalAwayUsed,
		BallPouchUsed,
		PowerShotUsed,
		CashCowShot,
		CashCow1Run,
		RockCowShot,
		RockCow1Run,
		BombCowShot,
		BombCow1Run,
		PigShot,
		SheepShot,
		DrivenOver,
		CharacterBuy,
		LampShot,
		SkipMission,
		CashCowUpgrade,
		RockCowUpgrade,
		BombCowUpgrade,
		OneShotWin,
		DriveOver1Run,
		PickUpALL,
		PickUpPowerShot,
		PickUpGoldPile,
		PickUpALL1Run,
		PickUpPowerShot1Run,
		PickUpGoldPile1Run,
		CompleteDaily,
		FacebookUsed,
		RockCowPlayer,
		RockCowSheep,
		TractorHit,
		BuyWagon,
		Null
	};

	/// <summary>
	/// Holds three type and amount pairs; the list of them is only copied to MissionListStatic in
	/// Awake.
	/// </summary>
	[System.Serializable] public class MissionCC{
		public MissionTypes Mis1;
		public int AmountMis1;
		public MissionTypes Mis2;
		public int AmountMis2;
		public MissionTypes Mis3;
		public int AmountMis3;
	};
	/// <summary>
	/// One entry of a league table; populate reads every field when it turns an entry into a live
	/// mission.
	/// </summary>
	[System.Serializable] public class MissionStat{
		public MissionTypes Mis;
		/// <summary>
		/// Base goal; for most types the goal becomes AmountNeeded plus Increment times the type's
		/// capped help level.
		/// </summary>
		public int AmountNeeded;
		public int StarsGiven;
		/// <summary>
		/// Goal added per help level. Help levels are counters that SetMissions bumps each time
		/// that type is assigned.
		/// </summary>
		public int Increment;
		/// <summary>
		/// Upper bound applied to the help level before it is multiplied by Increment, so goals
		/// stop growing after MaxLevel assignments.
		/// </summary>
		public int MaxLevel;
	};


	/// <summary>
	/// Inspector list that Awake exposes as MissionListStatic.
	/// </summary>
	public List<MissionCC> MissionList = new List<MissionCC>();
	/// <summary>
	/// Starting value for SCurrentMissionLeague; populate replaces it with the table of the current
	/// league.
	/// </summary>
	public List<MissionStat> CurrentMissionLeague = new List<MissionStat>();

	/// <summary>
	/// League tables edited in the inspector; Awake shares these same list objects with the static
	/// SMissionsLeague fields.
	/// </summary>
	public List<MissionStat> MissionsLeague1 = new List<MissionStat>();
	public List<MissionStat> MissionsLeague2 = new List<MissionStat>();
	public List<MissionStat> MissionsLeague3 = new List<MissionStat>();
	public List<MissionStat> MissionsLeague4 = new List<MissionStat>();


	/// <summary>
	/// Header and description per slot, kept parallel to MissionSet by index; an entry is appended
	/// whenever MissionSet grows.
	/// </summary>
	public static List<string> MissionTexts = new List<string>();
	public static List<string> MissionDescripText = new List<string>();
	/// <summary>
	/// Table populate indexes into; it is reassigned to one of the four league lists on every
	/// populate call.
	/// </summary>
	public static List<MissionStat> SCurrentMissionLeague = new List<MissionStat>();
	public static List<MissionStat> SMissionsLeague1 = new List<MissionStat>();
	public static List<MissionStat> SMissionsLeague2 = new List<MissionStat>();
	public static List<MissionStat> SMissionsLeague3 = new List<MissionStat>();
	public static List<MissionStat> SMissionsLeague4 = new List<MissionStat>();

	public static List<MissionCC> MissionListStatic = new List<MissionCC>();

	public static MissionTypes[] MissionSetHolder = new MissionTypes[7] { MissionTypes.MetalToppled, MissionTypes.WoodToppled, MissionTypes.RoundsCompleted, MissionTypes.GoldCollected, MissionTypes.PointsScored, MissionTypes.ShotsFired, MissionTypes.BlocksToppled };

	/// <summary>
	/// Active type of each slot, index 0 to 2. It grows by one entry per slot the first time
	/// CurrentMissionSet or SetMissions fills that slot.
	/// </summary>
	public static List< MissionTypes > MissionSet = new List< MissionTypes >();

	/// <summary>
	/// League order for the current populate call: entry k names the table row used when
	/// GameMemory.MissionCount is k. It is rebuilt from GameMemory on each call.
	/// </summary>
	public static List<int> MishL = new List<int>();

	private static int CounterMission1;
	private static int CounterMission2;
	private static int CounterMission3;

	/// <summary>
	/// Last measured progress per slot, in the same units as the start point and goal; MissionCheck
	/// saves it through GameMemory each tick.
	/// </summary>
	private static int[] CurrenMissionSetProgress = new int[3];
	/// <summary>
	/// Counter value when each slot's mission was set, so cumulative counters measure only what
	/// happened since. Types that count per run or by absolute level use 0.
	/// </summary>
	private static int[] CurrentMissionSetStartPoint = new int[3];
	/// <summary>
	/// Goal per slot, copied from GameMemory.MissionANeeded1..3; most checks compare progress with
	/// start point plus this value.
	/// </summary>
	public static int[] AmountNeeded = new int[3];
	
	/// <summary>
	/// One counting flag per mission type, not per slot. SetMissions and CurrentMissionSet turn a
	/// flag on; MissionCheck evaluates a slot only while its type's flag is on and turns it off
	/// when the goal is met, so a finished mission is reported once.
	/// </summary>
	private static bool MetalCountOn;
	private static bool WoodCountOn;
	private static bool BlocksTOn;
	private static bool RoundsCompletedOn;
	private static bool GoldCollectedOn;
	private static bool PointsScoredOn;
	private static bool ShotsFiredOn;
	private static bool CowsShotOn;
	private static bool GoldUsedOn;
	private static bool MetalAwayUsedOn;
	private static bool AmoutDrivenOn;
	private static bool BallPouchOn;
	private static bool CowDefShotOn;
	private static bool CowRockShotOn;
	private static bool CowBombShotOn;
	private static bool PigShotOn;
	private static bool SheepShotOn;
	private static bool LampShotOn;
	private static bool CharBoughtOn;
	private static bool DrivenOverOn;
	private static bool SkipMissionOn;
	private static bool UpgradeCashCowOn;
	private static bool UpgradeRockCowOn;
	private static bool UpgradeBomBCowOn;
	private static bool WoodTopple1RunOn;
	private static bool MetalTopple1RunOn;
	private static bool BlocksTopple1RunOn;
	private static bool PowerShotUsedOn;
	private static bool OneShotWinOn;
	private static bool CowDef1RunOn;
	private static bool CowRock1RunOn;
	private static bool CowBomb1RunOn;
	private static bool Cow1RunOn;
	private static bool DrivenOver1RunOn;
	private static bool PickUpAllOn;
	private static bool PickUpPSOn;
	private static bool PickUpGPOn;
	private static bool PickUp1RunOn;
	private static bool PickUpPS1RunOn;
	private static bool PickUpGP1RunOn;
	private static bool DailyCompOn;
	private static bool FaceBOn;
	private static bool RocketCowPlayerOn;
	private static bool RocketCowSheepOn;
	private static bool TractorShotOn;
	private static bool WagonBuyOn;

	public static bool MissionSetWaitBuy;

	/// <summary>
	/// Stars from the most recently claimed slot, set by the claim methods just before the reward
	/// is applied.
	/// </summary>
	public static int StarsByLastMish;

	/// <summary>
	/// True when the last mission chosen by populate was GoldCollected.
	/// </summary>
	public static bool NewMishIsGold;

	/// <summary>
	/// While true, MissionCheck returns at once; SetMissions raises it while it rewrites a slot and
	/// lowers it at the end.
	/// </summary>
	private static bool SettingNewMission = false;

	public static MissionTypes MissionType;

	/// <summary>
	/// Set true when a slot's mission is skipped for a price; nothing shown here sets them back to
	/// false.
	/// </summary>
	public static bool Mish1SSed;
	public static bool Mish2SSed;
	public static bool Mish3SSed;

	/// <summary>
	/// Inspector texts for each mission type. Awake copies them into the private statics below,
	/// which the static slot setters read.
	/// </summary>
	public string WoodToppleHeader;
	public string WoodToppleDescription;
	public string MetalToppledHeader;
	public string MetalToppleDescription;
	public string BlocksToppledHeader;
	public string BlocksToppledDescription;
	public string RoundsCompletedHeader;
	public string RoundsCompleteDescription;
	public string GoldCollectedHeader;
	public string GoldCollecterDescription;
	public string PointsScoreHeader;
	public string PointsScoreDescription;
	public string ShotsFiredHeader;
	public string ShotsFiredDescription;
	public string CowsShotHeader;
	public string CowsShotDescription;
	public string CashCowShotHeader;
	public string CashCowShotDescription;
	public string RockCowShotHeader;
	public string RockCowDescription;
	public string BombCowShotHeader;
	public string BombCowShotDescription;
	public string PigShotHeader;
	public string PigShotDescription;
	public string GoldUsedHeader;
	public string GoldUsedDescription;
	/// <summary>
	/// Shown for the MetalAwayUsed type.
	/// </summary>
	public string ZapperHeader;
	public string ZapperDescription;
	/// <summary>
	/// Shown for the BallPouchUsed type.
	/// </summary>
	public string AmmoCrateHeader;
	public string AmmoCrateDescription;
	/// <summary>
	/// Shown for the AmountDriven type.
	/// </summary>
	public string DistanceDrivenHeader;
	public string DistanceDrivenDescription;
	public string SheepShotHeader;
	public string SheepShotDescription;
	public string LampShotHeader;
	public string LampShotDescription;
	public string CharBoughtHeader;
	public string CharBoughtDescription;
	public string DrivenOverHeader;
	public string DrivenOverDescription;
	public string SkipMissionHeader;
	public string SkipMissionDescription;
	public string cashcowUpgradeHeader;
	public string cashcowUpgradeDescription;
	public string rockcowUpgradeHeader;
	public string rockcowUpgradeDescription;
	public string bombcowUpgradeHeader;
	public string bombcowUpgradeDescription;
	public string WoodTopple1RunOnHeader;
	public string WoodTopple1RunOnDescription;
	public string MetalTopple1RunOnHeader;
	public string MetalTopple1RunOnDescription;
	public string BlocksTopple1RunOnHeader;
	public string BlocksTopple1RunOnDescription;
	public string PowerShotUsedOnHeader;
	public string PowerShotUsedOnDescription;
	public string OneShotWinOnHeader;
	public string OneShotWinOnDescription;
	public string Cow1RunHeader, CashCow1RunHeader, BombCow1RunHeader, RockCow1RunHeader;
	public string Cow1RunDescription, CashCow1RunDescription, BombCow1RunDescription, RockCow1RunDescription;
	public string Driven1RunHeader;
	public string Driven1RunDescription;
	public string PickUpAllHeader;
	public string PickUpAllDescription;
	public string PickUpGoldHeader;
	public string PickUpGoldDescription;
	public string PickUpPowerHeader;
	public string PickUpPowerDescription;
	public string PickUp1RunHeader;
	public string PickUp1RunDescription;
	public string PickUpPS1RunHeader;
	public string PickUpPS1RunDescription;
	public string PickUpGP1RunHeader;
	public string PickUpGP1RunDescription;
	public string DailyCompHeader;
	public string DailyCompDescription;
	public string FacebookHeader;
	public string FacebookDescription;
	public string RockCPHeader;
	public string RockCPDescription;
	public string RockCSHeader;
	public string RockCSDescription;
	public string TractorShotHead;
	public string TractorShotDescription;
	public string WagonBuyHead;
	public string WagonBuyDescription;
	
	/// <summary>
	/// Static copies of the inspector texts so the static setters can read them; if more than one
	/// instance wakes, the last one overwrites them.
	/// </summary>
	private static string SWoodToppleHeader;   
	private static string SWoodToppleDescription;
	private static string SMetalToppledHeader;
	private static string SMetalToppleDescription;
	private static string SBlocksToppledHeader;
	private static string SBlocksToppledDescription;
	private static string SRoundsCompletedHeader;
	private static string SRoundsCompleteDescription;
	private static string SGoldCollectedHeader;
	private static string SGoldCollecterDescription;
	private static string SPointsScoreHeader;
	private static string SPointsScoreDescription;
	private static string SShotsFiredHeader;
	private static string SShotsFiredDescription;
	private static string SCowsShotHeader;
	private static string SCowsShotDescription;
	private static string SCashCowShotHeader;
	private static string SCashCowShotDescription;
	private static string SRockCowShotHeader;
	private static string SRockCowDescription;
	private static string SBombCowShotHeader;
	private static string SBombCowShotDescription;
	private static string SPigShotHeader;
	private static string SPigShotDescription;
	private static string SGoldUsedHeader;
	private static string SGoldUsedDescription;
	private static string SZapperHeader;
	private static string SZapperDescription;
	private static string SAmmoCrateHeader;
	private static string SAmmoCrateDescription;
	private static string SDistanceDrivenHeader;
	private static string SDistanceDrivenDescription;
	private static string SSheepShotHeader;
	private static string SSheepShotDescription;
	private static string SLampShotHeader;
	private static string SLampShotDescription;
	private static string SCharBoughtHeader;
	private static string SCharBoughtDescription;
	private static string SDrivenOverHeader;
	private static string SDrivenOverDescription;
	private static string SSkipMissionHeader;
	private static string SSkipMissionDescription;
	private static string ScashcowUpgradeHeader;
	private static string ScashcowUpgradeDescription;
	private static string SrockcowUpgradeHeader;
	private static string SrockcowUpgradeDescription;
	private static string SbombcowUpgradeHeader;
	private static string SbombcowUpgradeDescription;
	private static string SWoodTopple1RunOnHeader;
	private static string SWoodTopple1RunOnDescription;
	private static string SMetalTopple1RunOnHeader;
	private static string SMetalTopple1RunOnDescription;
	private static string SBlocksTopple1RunOnHeader;
	private static string SBlocksTopple1RunOnDescription;
	private static string SPowerShotUsedOnHeader;
	private static string SPowerShotUsedOnDescription;
	private static string SOneShotWinOnHeader;
	private static string SOneShotWinOnDescription;
	private static string SCow1RunHeader, SCashCow1RunHeader, SBombCow1RunHeader, SRockCow1RunHeader;
	private static string SCow1RunDescription, SCashCow1RunDescription, SBombCow1RunDescription, SRockCow1RunDescription;
	private static string SDriven1RunHeader;
	private static string SDriven1RunDescription;
	private static string SPickUpAllHeader;
	private static string SPickUpAllDescription;
	private static string SPickUpGoldHeader;
	private static string SPickUpGoldDescription;
	private static string SPickUpPowerHeader;
	private static string SPickUpPowerDescription;
	private static string SPickUp1RunHeader;
	private static string SPickUp1RunDescription;
	private static string SPickUpPS1RunHeader;
	private static string SPickUpPS1RunDescription;
	private static string SPickUpGP1RunHeader;
	private static string SPickUpGP1RunDescription;
	private static string SDailyCompHeader;
	private static string SDailyCompDescription;
	private static string SFacebookHeader;
	private static string SFacebookDescription;
	private static string SRockCPHeader;
	private static string SRockCPDescription;
	private static string SRockCSHeader;
	private static string SRockCSDescription;
	private static string STractorShotHead;
	private static string STractorShotDescription;
	private static string SWagonBuyHead;
	private static string SWagonBuyDescription;

/// <summary>
/// Notification component for the mission-complete and pig notices; Awake exposes it as SNot.
/// </summary>
public Notifications Not;

	/// <summary>
	/// Static handle used by NoticePig and MissionCleared.
	/// </summary>
	private static Notifications SNot;

	/// <summary>
	/// Must run before Start, because Start may call SetMissions or CurrentMissionSet, which read
	/// these statics. Unity runs Awake before Start on the same object.
	/// </summary>
	void Awake(){
		SWoodTopple1RunOnHeader = WoodTopple1RunOnHeader;
		SWoodTopple1RunOnDescription = WoodTopple1RunOnDescription;
		SMetalTopple1RunOnHeader = MetalTopple1RunOnHeader;
		SMetalTopple1RunOnDescription = MetalTopple1RunOnDescription;
		SBlocksTopple1RunOnHeader = BlocksTopple1RunOnHeader;
		SBlocksTopple1RunOnDescription = BlocksTopple1RunOnDescription;
		SPowerShotUsedOnHeader = PowerShotUsedOnHeader;
		SPowerShotUsedOnDescription = PowerShotUsedOnDescription;
		SOneShotWinOnHeader = OneShotWinOnHeader;
		SOneShotWinOnDescription = OneShotWinOnDescription;
		
		SWoodToppleHeader = WoodToppleHeader;   
		SMetalTopple1RunOnDescription = MetalTopple1RunOnDescription;
		SWoodToppleDescription = WoodToppleDescription;
		SMetalToppledHeader = MetalToppledHeader;
		SMetalToppleDescription = MetalToppleDescription;
		SBlocksToppledHeader = BlocksToppledHeader;
		SBlocksToppledDescription = BlocksToppledDescription;
		SRoundsCompletedHeader = RoundsCompletedHeader;
		SRoundsCompleteDescription = RoundsCompleteDescription;
		SGoldCollectedHeader = GoldCollectedHeader;
		SGoldCollecterDescription = GoldCollecterDescription;
		SPointsScoreHeader = PointsScoreHeader;
		SPointsScoreDescription = PointsScoreDescription;
		SShotsFiredHeader = ShotsFiredHeader;
		SShotsFiredDescription = ShotsFiredDescription;
		SCowsShotHeader = CowsShotHeader;
		SCowsShotDescription = CowsShotDescription;
		SCashCowShotHeader = CashCowShotHeader;
		SCashCowShotDescription = CashCowShotDescription;
		SRockCowShotHeader = RockCowShotHeader;
		SRockCowDescription = RockCowDescription;
		SBombCowShotHeader = BombCowShotHeader;
		SBombCowShotDescription = BombCowShotDescription;
		SPigShotHeader = PigShotHeader;
		SPigShotDescription = PigShotDescription;
		SGoldUsedHeader = GoldUsedHeader;
		SGoldUsedDescription = GoldUsedDescription;
		SZapperHeader = ZapperHeader;
		SZapperDescription = ZapperDescription;
		SAmmoCrateHeader = AmmoCrateHeader;
		SAmmoCrateDescription = AmmoCrateDescription;
		SDistanceDrivenHeader = DistanceDrivenHeader;
		SDistanceDrivenDescription = DistanceDrivenDescription;
		SSheepShotHeader = SheepShotHeader;
		SSheepShotDescription = SheepShotDescription;
		SLampShotHeader = LampShotHeader;
		SLampShotDescription = LampShotDescription;
		SCharBoughtHeader = CharBoughtHeader;
		SCharBoughtDescription = CharBoughtDescription;
		SDrivenOverHeader = DrivenOverHeader;
		SDrivenOverDescription = DrivenOverDescription;
		SSkipMissionHeader = SkipMissionHeader;
		SSkipMissionDescription = SkipMissionDescription;
		ScashcowUpgradeHeader = cashcowUpgradeHeader;
		ScashcowUpgradeDescription = cashcowUpgradeDescription;
		SbombcowUpgradeHeader = bombcowUpgradeHeader;
		SbombcowUpgradeDescription = bombcowUpgradeDescription;
		SrockcowUpgradeHeader = rockcowUpgradeHeader;
		SrockcowUpgradeDescription = rockcowUpgradeDescription;
		SCow1RunHeader = Cow1RunHeader;
		SCashCow1RunHeader = CashCow1RunHeader;
		SRockCow1RunDescription = RockCow1RunDescription;
		SRockCow1RunHeader = RockCow1RunHeader;
		SCow1RunDescription = Cow1RunDescription;
		SCashCow1RunDescription = CashCow1RunDescription;
		SBombCow1RunDescription = BombCow1RunDescription;
		SBombCow1RunHeader = BombCow1RunHeader;
		SDriven1RunHeader = Driven1RunHeader;
		SDriven1RunDescription = Driven1RunDescription;
		SPickUpAllHeader = PickUpAllHeader;
		SPickUpAllDescription = PickUpAllDescription;
		SPickUpGoldHeader = PickUpGoldHeader;
		SPickUpGoldDescription = PickUpGoldDescription;
		SPickUpPowerHeader = PickUpPowerHeader;
		SPickUpPowerDescription = PickUpPowerDescription;
		SPickUp1RunHeader = PickUp1RunHeader;
		SPickUp1RunDescription = PickUp1RunDescription;
		SPickUpPS1RunHeader = PickUpPS1RunHeader;
		SPickUpPS1RunDescription = PickUpPS1RunDescription;
		SPickUpGP1RunHeader = PickUpGP1RunHeader;
		SPickUpGP1RunDescription = PickUpGP1RunDescription;
		SDailyCompHeader = DailyCompHeader;
		SDailyCompDescription = DailyCompDescription;
		SFacebookHeader = FacebookHeader;
		SFacebookDescription = FacebookDescription;
		SRockCPHeader = RockCPHeader;
		SRockCPDescription = RockCPDescription;
		SRockCSHeader = RockCSHeader;
		SRockCSDescription = RockCSDescription;
		STractorShotHead = TractorShotHead;
		STractorShotDescription = TractorShotDescription;
		SWagonBuyHead = WagonBuyHead;
		SWagonBuyDescription = WagonBuyDescription;

		SNot = Not;

		// These assign list references, not copies, so changes to the inspector lists at runtime
		// also show through the static fields.
		SMissionsLeague1 = MissionsLeague1;
		SMissionsLeague2 = MissionsLeague2;
		SMissionsLeague3 = MissionsLeague3;
		SMissionsLeague4 = MissionsLeague4;

		SCurrentMissionLeague = CurrentMissionLeague;

		// MissionListStatic and MissionList become the same list object.
		MissionListStatic = MissionList;

	}

	/// <summary>
	/// Restores saved counters and slot state, then sets up the three slots. With FirstStartUp
	/// stored as 1, it flips the flag and calls SetMissions so each slot measures from the current
	/// counters. Otherwise CurrentMissionSet rebuilds the slots from their saved start points and
	/// progress without bumping any help level.
	/// </summary>
	void Start () {
		// Cumulative game-wide counters. Cumulative mission types measure from their values, and
		// MissionCheck reads them on each tick.
		GameMemory.GMWoodToppled = P31Prefs.getInt("GMWoodToppled");
		GameMemory.GMMetalToppled = P31Prefs.getInt ("GMMetalToppled"); 
		GameMemory.GMBlocksToppled = P31Prefs.getInt ("GMBlocksToppled"); 
		GameMemory.GMRoundsCompleted = P31Prefs.getInt ("GMRoundsCompleted");
		GameMemory.GMPointsScore = P31Prefs.getInt ("GMPointsScore");
		GameMemory.GMGoldCollected = P31Prefs.getInt ("GMGoldCollected");
		GameMemory.GMGoldUsed = P31Prefs.getInt ("GMGoldUsed");
		GameMemory.GMBallPouchUsed = P31Prefs.getInt ("GMBallPouchUsed");
		GameMemory.GMOneShot = P31Prefs.getInt ("GMOneShot");
		GameMemory.GMPowerAmmoUsed = P31Prefs.getInt ("GMPowerAmmoUsed");
		GameMemory.GMMetalAwayUsed = P31Prefs.getInt ("GMMetalAwayUsed");
		GameMemory.GMAmoutDriven = P31Prefs.getInt ("GMAmoutDriven");
		GameMemory.GMShotsFired = P31Prefs.getInt ("GMShotsFired");
		GameMemory.GMCowsShot = P31Prefs.getInt ("GMCowsShot");
		GameMemory.GMDefCow = P31Prefs.getInt ("GMDefCow");
		GameMemory.GMRockCow = P31Prefs.getInt ("GMRockCow");
		GameMemory.GMBombCow = P31Prefs.getInt ("GMBombCow");
		GameMemory.GMPig = P31Prefs.getInt ("GMPig");
		GameMemory.GMBuyWagon = P31Prefs.getInt ("GMBuyWagon");
		GameMemory.GMCharBought = P31Prefs.getInt ("GMCharBought");
		GameMemory.GMDrivenOver = P31Prefs.getInt ("GMDrivenOver");
		GameMemory.GMLampHit = P31Prefs.getInt ("GMLampHit");
		GameMemory.GMSheepHit = P31Prefs.getInt ("GMSheepHit");
		GameMemory.GMTractor = P31Prefs.getInt ("GMTractor");

		// Further counters for driving-over and pick-up missions, the daily mission and the rocket
		// cow missions, loaded the same way.
		GameMemory.GMDrivenOver1Run = P31Prefs.getInt ("GMDrivenOver1Run");
		GameMemory.GMPickupAll = P31Prefs.getInt ("GMPickupAll");
		GameMemory.GMRockCowSheep = P31Prefs.getInt ("GMRockCowSheep");
		GameMemory.GMRockCowPlayer = P31Prefs.getInt ("GMRockCowPlayer");
		GameMemory.GMPickupPS = P31Prefs.getInt ("GMPickupPS");
		GameMemory.GMPickupGP = P31Prefs.getInt ("GMPickupGP");
		GameMemory.GMPickup1Run = P31Prefs.getInt ("GMPickup1Run");
		GameMemory.GMPickupPS1Run = P31Prefs.getInt ("GMPickupPS1Run");
		GameMemory.GMPickupGP1Run = P31Prefs.getInt ("GMPickupGP1Run");
		GameMemory.GMDailyComp = P31Prefs.getInt ("GMDailyComp");



		// Per-slot goals, start points and progress. CurrentMissionSet copies these into the
		// static slot arrays.
		GameMemory.MissionANeeded1 = P31Prefs.getInt("MissionANeeded1");
		GameMemory.MissionANeeded2 = P31Prefs.getInt("MissionANeeded2");
		GameMemory.MissionANeeded3 = P31Prefs.getInt("MissionANeeded3");
		
		GameMemory.MissionStartPoint1 = P31Prefs.getInt("MissionStartPoint1");
		GameMemory.MissionStartPoint2 = P31Prefs.getInt("MissionStartPoint2");
		GameMemory.MissionStartPoint3 = P31Prefs.getInt("MissionStartPoint3");


		GameMemory.MissionProgress1 = P31Prefs.getInt("MissionProgress1");
		GameMemory.MissionProgress2 = P31Prefs.getInt("MissionProgress2");
		GameMemory.MissionProgress3 = P31Prefs.getInt("MissionProgress3");

	

		// Stars each slot pays out on claim, and the per-slot completion values.
		GameMemory.StarsByMis1 = P31Prefs.getInt("StarsByMis1");
		GameMemory.StarsByMis2 = P31Prefs.getInt("StarsByMis2");
		GameMemory.StarsByMis3 = P31Prefs.getInt("StarsByMis3");

		GameMemory.MissionComplete1 = P31Prefs.getInt("MissionComplete1");
		GameMemory.MissionComplete2 = P31Prefs.getInt("MissionComplete2");
		GameMemory.MissionComplete3 = P31Prefs.getInt("MissionComplete3");

		// MST1..3 are the types of the three slots; MST4..6 hold the last three types that left a
		// slot.
		GameMemory.MST1 = P31Prefs.getString("MST1");
		GameMemory.MST2 = P31Prefs.getString("MST2");
		GameMemory.MST3 = P31Prefs.getString("MST3");
		GameMemory.MST4 = P31Prefs.getString("MST4");
		GameMemory.MST5 = P31Prefs.getString("MST5");
		GameMemory.MST6 = P31Prefs.getString("MST6");

		// Each stored string must name a MissionTypes member, since Enum.Parse throws an
		// ArgumentException for any other text.
		GameMemory.Mission1Type = (MissionTypes)System.Enum.Parse(typeof(MissionTypes), GameMemory.MST1);
		GameMemory.Mission2Type = (MissionTypes)System.Enum.Parse(typeof(MissionTypes), GameMemory.MST2);
		GameMemory.Mission3Type = (MissionTypes)System.Enum.Parse(typeof(MissionTypes), GameMemory.MST3);
		GameMemory.Mission4Type = (MissionTypes)System.Enum.Parse(typeof(MissionTypes), GameMemory.MST4);
		GameMemory.Mission5Type = (MissionTypes)System.Enum.Parse(typeof(MissionTypes), GameMemory.MST5);
		GameMemory.Mission6Type = (MissionTypes)System.Enum.Parse(typeof(MissionTypes), GameMemory.MST6);

		// Fresh setup: SetMissions takes new start points from the counters just loaded and raises
		// each type's help level.
		if(P31Prefs.getInt ("FirstStartUp") == 1){
			P31Prefs.setInt ("FirstStartUp", 0);
			SetMissions(0);
			SetMissions(1);
			SetMissions(2);
		}else{
			// Restore path: must run in slot order 0, 1, 2, because each call appends at most one
			// entry to MissionSet before indexing it.
			CurrentMissionSet (0);
			CurrentMissionSet (1);
			CurrentMissionSet (2);
		}

		// MissionCheck first runs two seconds after Start, then once every second.
		InvokeRepeating("MissionCheck", 2, 1.0f);
	}

	/// <summary>
	/// Queues the pig notice through the shared notification handle; Awake must have run for SNot
	/// to be set.
	/// </summary>
	public static void NoticePig(){
		SNot.AddNoticeToQueue(Notifications.PIG1);
	}

	/// <summary>
	/// Chooses and installs the next mission for slot MissionNum (0 to 2). It walks the league
	/// order from GameMemory.MissionCount, skipping unsuitable types, and derives the goal from the
	/// table row and help level. It stores type, goal and stars for the slot, then calls
	/// SetMissions and advances MissionCount. A CurrentLeague outside 1 to 4 leaves MishL and the
	/// table from the previous call.
	/// </summary>
	public static void populate(int MissionNum)
	{
		GameMemory.ResetMissions (MissionNum);

		// League 1 reads the first 14 order entries, L4M0 to L4M13.
		if (GameMemory.CurrentLeague == 1) {
			SCurrentMissionLeague = SMissionsLeague1;
			MishL.Clear ();
			MishL.Add (GameMemory.L4M0);
			
			MishL.Add (GameMemory.L4M1);
			MishL.Add (GameMemory.L4M2);
			MishL.Add (GameMemory.L4M3);
			MishL.Add (GameMemory.L4M4);
			MishL.Add (GameMemory.L4M5);
			MishL.Add (GameMemory.L4M6);
			MishL.Add (GameMemory.L4M7);
			MishL.Add (GameMemory.L4M8);
			MishL.Add (GameMemory.L4M9);
			
			MishL.Add (GameMemory.L4M10);
			MishL.Add (GameMemory.L4M11);
			MishL.Add (GameMemory.L4M12);
			MishL.Add (GameMemory.L4M13);


		} else if (GameMemory.CurrentLeague == 2) {
			// League 2 reads 28 order entries, L4M0 to L4M27.
			SCurrentMissionLeague = SMissionsLeague2;
			MishL.Clear();			
			MishL.Add(GameMemory.L4M0);
			
			MishL.Add(GameMemory.L4M1);
			MishL.Add(GameMemory.L4M2);
			MishL.Add(GameMemory.L4M3);
			MishL.Add(GameMemory.L4M4);
			MishL.Add(GameMemory.L4M5);
			MishL.Add(GameMemory.L4M6);
			MishL.Add(GameMemory.L4M7);
			MishL.Add(GameMemory.L4M8);
			MishL.Add(GameMemory.L4M9);
			
			MishL.Add(GameMemory.L4M10);
			MishL.Add(GameMemory.L4M11);
			MishL.Add(GameMemory.L4M12);
			MishL.Add(GameMemory.L4M13);
			MishL.Add(GameMemory.L4M14);
			MishL.Add(GameMemory.L4M15);
			MishL.Add(GameMemory.L4M16);
			MishL.Add(GameMemory.L4M17);
			MishL.Add(GameMemory.L4M18);
			MishL.Add(GameMemory.L4M19);
			
			MishL.Add(GameMemory.L4M20);
			MishL.Add(GameMemory.L4M21);
			MishL.Add(GameMemory.L4M22);
			MishL.Add(GameMemory.L4M23);
			MishL.Add(GameMemory.L4M24);
			MishL.Add(GameMemory.L4M25);
			MishL.Add(GameMemory.L4M26);
			MishL.Add(GameMemory.L4M27);

		} else if (GameMemory.CurrentLeague == 3) {
			// League 3 reads 35 order entries, L4M0 to L4M34.
			SCurrentMissionLeague = SMissionsLeague3;
			MishL.Clear();			
			MishL.Add(GameMemory.L4M0);
			
			MishL.Add(GameMemory.L4M1);
			MishL.Add(GameMemory.L4M2);
			MishL.Add(GameMemory.L4M3);
			MishL.Add(GameMemory.L4M4);
			MishL.Add(GameMemory.L4M5);
			MishL.Add(GameMemory.L4M6);
			MishL.Add(GameMemory.L4M7);
			MishL.Add(GameMemory.L4M8);
			MishL.Add(GameMemory.L4M9);
			
			MishL.Add(GameMemory.L4M10);
			MishL.Add(GameMemory.L4M11);
			MishL.Add(GameMemory.L4M12);
			MishL.Add(GameMemory.L4M13);
			MishL.Add(GameMemory.L4M14);
			MishL.Add(GameMemory.L4M15);
			MishL.Add(GameMemory.L4M16);
			MishL.Add(GameMemory.L4M17);
			MishL.Add(GameMemory.L4M18);
			MishL.Add(GameMemory.L4M19);
			
			MishL.Add(GameMemory.L4M20);
			MishL.Add(GameMemory.L4M21);
			MishL.Add(GameMemory.L4M22);
			MishL.Add(GameMemory.L4M23);
			MishL.Add(GameMemory.L4M24);
			MishL.Add(GameMemory.L4M25);
			MishL.Add(GameMemory.L4M26);
			MishL.Add(GameMemory.L4M27);
			MishL.Add(GameMemory.L4M28);
			MishL.Add(GameMemory.L4M29);
			
			MishL.Add(GameMemory.L4M30);
			MishL.Add(GameMemory.L4M31);
			MishL.Add(GameMemory.L4M32);
			MishL.Add(GameMemory.L4M33);
			MishL.Add(GameMemory.L4M34);

		} else if (GameMemory.CurrentLeague == 4) {
			// League 4 reads 37 order entries, L4M0 to L4M36.
			SCurrentMissionLeague = SMissionsLeague4;
			MishL.Clear ();			
			MishL.Add (GameMemory.L4M0);
			
			MishL.Add (GameMemory.L4M1);
			MishL.Add (GameMemory.L4M2);
			MishL.Add (GameMemory.L4M3);
			MishL.Add (GameMemory.L4M4);
			MishL.Add (GameMemory.L4M5);
			MishL.Add (GameMemory.L4M6);
			MishL.Add (GameMemory.L4M7);
			MishL.Add (GameMemory.L4M8);
			MishL.Add (GameMemory.L4M9);
			
			MishL.Add (GameMemory.L4M10);
			MishL.Add (GameMemory.L4M11);
			MishL.Add (GameMemory.L4M12);
			MishL.Add (GameMemory.L4M13);
			MishL.Add (GameMemory.L4M14);
			MishL.Add (GameMemory.L4M15);
			MishL.Add (GameMemory.L4M16);
			MishL.Add (GameMemory.L4M17);
			MishL.Add (GameMemory.L4M18);
			MishL.Add (GameMemory.L4M19);
			
			MishL.Add (GameMemory.L4M20);
			MishL.Add (GameMemory.L4M21);
			MishL.Add (GameMemory.L4M22);
			MishL.Add (GameMemory.L4M23);
			MishL.Add (GameMemory.L4M24);
			MishL.Add (GameMemory.L4M25);
			MishL.Add (GameMemory.L4M26);
			MishL.Add (GameMemory.L4M27);
			MishL.Add (GameMemory.L4M28);
			MishL.Add (GameMemory.L4M29);
			
			MishL.Add (GameMemory.L4M30);
			MishL.Add (GameMemory.L4M31);
			MishL.Add (GameMemory.L4M32);
			MishL.Add (GameMemory.L4M33);
			MishL.Add (GameMemory.L4M34);
			MishL.Add (GameMemory.L4M35);
			MishL.Add (GameMemory.L4M36);
		}


		// MissionCount must be below MishL.Count and each MishL value must be a valid row of the
		// league table, or the indexer throws.
		int MishNum = MishL [GameMemory.MissionCount];
		MissionTypes MisType = SCurrentMissionLeague[MishNum].Mis;
		// A candidate is skipped if its type is already in any slot, including the slot being
		// replaced, so a new mission never duplicates a live one; the per-type flags depend on
		// that. It is also skipped when state rules it out. Facebook is skipped once allowed or
		// once assigned. Upgrade missions in leagues 2, 3 and 4 are skipped once that cow's level
		// passes 0, 2 or 3. Lamp, tractor, sheep and skip missions are skipped once assigned,
		// character and wagon once bought, and BallPouchUsed always.
		while ( MisType == GameMemory.Mission1Type 
		       || MisType == GameMemory.Mission2Type 
		       || MisType == GameMemory.Mission3Type 
				|| (MisType == MissionTypes.FacebookUsed && GameMemory.HasFaceBookAllowed == 1) 
				|| (MisType == MissionTypes.FacebookUsed && GameMemory.SFU > 0)
				|| (MisType == MissionTypes.RockCowUpgrade && GameMemory.CurrentLeague == 2 && GameMemory.RocketCowUpgradeLevel > 0) 
				|| (MisType == MissionTypes.RockCowUpgrade && GameMemory.CurrentLeague == 3 && GameMemory.RocketCowUpgradeLevel > 2) 
				|| (MisType == MissionTypes.RockCowUpgrade && GameMemory.CurrentLeague == 4 && GameMemory.RocketCowUpgradeLevel > 3)
				|| (MisType == MissionTypes.CashCowUpgrade && GameMemory.CurrentLeague == 2 && GameMemory.CashCowUpgradeLevel > 0) 
				|| (MisType == MissionTypes.CashCowUpgrade && GameMemory.CurrentLeague == 3 && GameMemory.CashCowUpgradeLevel > 2) 
				|| (MisType == MissionTypes.CashCowUpgrade && GameMemory.CurrentLeague == 4 && GameMemory.CashCowUpgradeLevel > 3)
				|| (MisType == MissionTypes.BombCowUpgrade && GameMemory.CurrentLeague == 2 && GameMemory.ExplosionCowUpgradeLevel > 0) 
				|| (MisType == MissionTypes.BombCowUpgrade && GameMemory.CurrentLeague == 3 && GameMemory.ExplosionCowUpgradeLevel > 2) 
				|| (MisType == MissionTypes.BombCowUpgrade && GameMemory.CurrentLeague == 4 && GameMemory.ExplosionCowUpgradeLevel > 3)
			|| (MisType == MissionTypes.CharacterBuy && GameMemory.GMCharBought > 0)
			|| (MisType == MissionTypes.LampShot && GameMemory.SLS > 0)
			|| (MisType == MissionTypes.TractorHit && GameMemory.STSO > 0)
			|| (MisType == MissionTypes.SheepShot && GameMemory.SSS > 0)
			|| (MisType == MissionTypes.SkipMission && GameMemory.SSM > 0)
			|| (MisType == MissionTypes.BuyWagon && GameMemory.GMBuyWagon > 0)
			|| (MisType == MissionTypes.BallPouchUsed)
				) {
			// Moves to the next order entry; reaching the table size hands over to the league's
			// shuffle routine in GameMemory before the next entry is read.
			GameMemory.MissionCount++;
			if (GameMemory.MissionCount >= SCurrentMissionLeague.Count) {
				if (GameMemory.CurrentLeague == 1) {
					GameMemory.shuffleLeague1 ();
				} else if (GameMemory.CurrentLeague == 2) {
					GameMemory.shuffleLeague2 ();
				} else if (GameMemory.CurrentLeague == 3) {
					GameMemory.shuffleLeague3 ();
				} else if (GameMemory.CurrentLeague == 4) {
					GameMemory.shuffleLeague4 ();
				}
				
			}
			// Reads through the MishL built at the start of this call.
			MishNum = MishL [GameMemory.MissionCount];
			MisType = SCurrentMissionLeague[MishNum].Mis;
        }

		// Shifts the replaced-type history before Mission4Type takes the outgoing type of this
		// slot below. For example, with history A, B, C in slots 4, 5, 6, replacing slot 1's type
		// D leaves D, A, B.
		GameMemory.Mission6Type = GameMemory.Mission5Type;
		GameMemory.Mission5Type = GameMemory.Mission4Type;

		// Default goal, used as is when no branch below changes it.
		int AmountNeed = SCurrentMissionLeague[MishNum].AmountNeeded;
		int HelpLevel = 0;

		// Points goals ignore the table and scale with CurrentMissionBonus: 1000, 1200, 1400 or
		// 1600 per bonus step in leagues 1 to 4. With bonus 3 in league 2, the goal is 3600.
		if (MisType == MissionTypes.PointsScored) {
			if(GameMemory.CurrentLeague == 1){
				AmountNeed = GameMemory.CurrentMissionBonus * 1000;
			}else if(GameMemory.CurrentLeague == 2){
				AmountNeed = GameMemory.CurrentMissionBonus * 1200;
			}else if(GameMemory.CurrentLeague == 3){
				AmountNeed = GameMemory.CurrentMissionBonus * 1400;
			}else if(GameMemory.CurrentLeague == 4){
				AmountNeed = GameMemory.CurrentMissionBonus * 1600;
			}

		} else if (MisType == MissionTypes.FacebookUsed) {
			// Facebook missions always use the table's base amount, with no help-level growth.
			AmountNeed = SCurrentMissionLeague[MishNum].AmountNeeded;
		} else {

			// Maps each type to its help-level counter in GameMemory. Types with no branch here,
			// such as BuyWagon, keep level 0 and get the base amount.
			if (MisType == MissionTypes.WoodToppled) {
				HelpLevel = GameMemory.SWT;
			}else if (MisType == MissionTypes.MetalToppled) {
				HelpLevel = GameMemory.SMT;
			}else if (MisType == MissionTypes.BlocksToppled) {
				HelpLevel = GameMemory.SBT;
			}else if (MisType == MissionTypes.ShotsFired) {
				HelpLevel = GameMemory.SSF;
			}else if (MisType == MissionTypes.RoundsCompleted) {
				HelpLevel = GameMemory.SRC;
			}else if (MisType == MissionTypes.GoldCollected) {
				HelpLevel = GameMemory.SGC;
			}else if (MisType == MissionTypes.GoldUsed) {
				HelpLevel = GameMemory.SGU;
			}else if (MisType == MissionTypes.MetalAwayUsed) {
				HelpLevel = GameMemory.SMAU;
			}else if (MisType == MissionTypes.BallPouchUsed) {
				HelpLevel = GameMemory.SBPU;
			}else if (MisType == MissionTypes.AmountDriven) {
				HelpLevel = GameMemory.SAD;
			}else if (MisType == MissionTypes.CowsShot) {
				HelpLevel = GameMemory.SCS;
			}else if (MisType == MissionTypes.CashCowShot) {
				HelpLevel = GameMemory.SCDT;
			}else if (MisType == MissionTypes.RockCowShot) {
				HelpLevel = GameMemory.SCRT;
			}else if (MisType == MissionTypes.BombCowShot) {
				HelpLevel = GameMemory.SCBT;
			}else if (MisType == MissionTypes.PigShot) {
				HelpLevel = GameMemory.SPT;
			}else if (MisType == MissionTypes.SheepShot) {
				HelpLevel = GameMemory.SSS;
			}else if (MisType == MissionTypes.LampShot) {
				HelpLevel = GameMemory.SLS;
			}else if (MisType == MissionTypes.DrivenOver) {
				HelpLevel = GameMemory.SDO;
			}else if (MisType == MissionTypes.SkipMission) {
				HelpLevel = GameMemory.SSM;
			}else if (MisType == MissionTypes.CharacterBuy) {
				HelpLevel = GameMemory.SCB;
			}else if (MisType == MissionTypes.CashCowUpgrade) {
				HelpLevel = GameMemory.SCCU;
			}else if (MisType == MissionTypes.RockCowUpgrade) {
				HelpLevel = GameMemory.SRCU;
			}else if (MisType == MissionTypes.BombCowUpgrade) {
				HelpLevel = GameMemory.SBCU;
			}else if (MisType == MissionTypes.BlocksTopple1Run) {
				HelpLevel = GameMemory.SB1T;
			}else if (MisType == MissionTypes.WoodTopple1Run) {
				HelpLevel = GameMemory.SW1T;
			}else if (MisType == MissionTypes.MetalTopple1Run) {
				HelpLevel = GameMemory.SM1T;
			}else if (MisType == MissionTypes.OneShotWin) {
				HelpLevel = GameMemory.SOSW;
			}else if (MisType == MissionTypes.PowerShotUsed) {
				HelpLevel = GameMemory.SPSU;
			}else if (MisType == MissionTypes.CowsShot1Run) {
				HelpLevel = GameMemory.SC1S;
			}else if (MisType == MissionTypes.CashCow1Run) {
				HelpLevel = GameMemory.SCD1T;
			}else if (MisType == MissionTypes.BombCow1Run) {
				HelpLevel = GameMemory.SCB1T;
			}else if (MisType == MissionTypes.RockCow1Run) {
				HelpLevel = GameMemory.SCR1T;
			}else if (MisType == MissionTypes.DriveOver1Run) {
				HelpLevel = GameMemory.SDO1R;
			}else if (MisType == MissionTypes.PickUpALL) {
				HelpLevel = GameMemory.SPUA;
			}else if (MisType == MissionTypes.PickUpGoldPile) {
				HelpLevel = GameMemory.SPUGP;
			}else if (MisType == MissionTypes.PickUpPowerShot) {
				HelpLevel = GameMemory.SPUPS;
			}else if (MisType == MissionTypes.PickUpALL1Run) {
				HelpLevel = GameMemory.SPU1A;
			}else if (MisType == MissionTypes.PickUpGoldPile1Run) {
				HelpLevel = GameMemory.SPUG1P;
			}else if (MisType == MissionTypes.PickUpPowerShot1Run) {
				HelpLevel = GameMemory.SPUP1S;
			}else if (MisType == MissionTypes.CompleteDaily) {
				HelpLevel = GameMemory.SCD;
			}else if (MisType == MissionTypes.TractorHit) {
				HelpLevel = GameMemory.STSO;
			}else if (MisType == MissionTypes.RockCowPlayer) {
				HelpLevel = GameMemory.SRCP;
			}else if (MisType == MissionTypes.RockCowSheep) {
				HelpLevel = GameMemory.SCRS;
			}

			// Caps growth at the row's MaxLevel.
			if(HelpLevel > SCurrentMissionLeague[MishNum].MaxLevel){
				HelpLevel = SCurrentMissionLeague[MishNum].MaxLevel;
			}

			// Example: AmountNeeded 20, Increment 5, MaxLevel 4 and SWT at 6 give a capped level
			// of 4, so a WoodToppled goal is 20 + 4*5 = 40.
			AmountNeed = SCurrentMissionLeague[MishNum].AmountNeeded + (HelpLevel * SCurrentMissionLeague[MishNum].Increment);
		}

		if (MisType == MissionTypes.GoldCollected) {
			NewMishIsGold = true;
		}else{
			NewMishIsGold = false;
		}
	
		// The slot's type, goal and stars must be stored in GameMemory before SetMissions runs,
		// because SetMissions reads Mission1Type and MissionANeeded1 to rebuild the slot.
		if (MissionNum == 0) {
			// The outgoing type becomes the newest history entry.
			GameMemory.Mission4Type = GameMemory.Mission1Type;
			GameMemory.Mission1Type = MisType;
			GameMemory.MST1 = GameMemory.Mission1Type.ToString();
			P31Prefs.setString ("MST1", GameMemory.MST1);	
			GameMemory.MissionANeeded1 = AmountNeed;
			P31Prefs.setInt("MissionANeeded1", GameMemory.MissionANeeded1);
			GameMemory.StarsByMis1 = SCurrentMissionLeague[MishNum].StarsGiven;
			P31Prefs.setInt("StarsByMis1", GameMemory.StarsByMis1);

			// Installs the new mission: start point, counting flag, help-level bump and saved
			// progress.
			SetMissions (0);
		}

		if (MissionNum == 1) {
			GameMemory.Mission4Type = GameMemory.Mission2Type;
			GameMemory.Mission2Type = MisType;
			GameMemory.MST2 = GameMemory.Mission2Type.ToString();
			P31Prefs.setString ("MST2", GameMemory.MST2);	
			GameMemory.MissionANeeded2 = AmountNeed;
			P31Prefs.setInt("MissionANeeded2", GameMemory.MissionANeeded2);
			GameMemory.StarsByMis2 = SCurrentMissionLeague[MishNum].StarsGiven;
			P31Prefs.setInt("StarsByMis2", GameMemory.StarsByMis2);

			SetMissions (1);
		}

		if (MissionNum == 2) {
			GameMemory.Mission4Type = GameMemory.Mission3Type;
			GameMemory.Mission3Type = MisType;
			GameMemory.MST3 = GameMemory.Mission3Type.ToString();
			P31Prefs.setString ("MST3", GameMemory.MST3);	
			GameMemory.MissionANeeded3 = AmountNeed;
			P31Prefs.setInt("MissionANeeded3", GameMemory.MissionANeeded3);
			GameMemory.StarsByMis3 = SCurrentMissionLeague[MishNum].StarsGiven;
			P31Prefs.setInt("StarsByMis3", GameMemory.StarsByMis3);

			SetMissions (2);
		}
				
		// Persists the three-deep history of replaced types alongside the slot types.
		GameMemory.MST4 = GameMemory.Mission4Type.ToString();
		GameMemory.MST5 = GameMemory.Mission5Type.ToString();
		GameMemory.MST6 = GameMemory.Mission6Type.ToString();
		P31Prefs.setString ("MST4", GameMemory.MST4);	
		P31Prefs.setString ("MST5", GameMemory.MST5);	
		P31Prefs.setString ("MST6", GameMemory.MST6);	

		// Advances past the entry just used, so the next populate starts at the following one,
		// with the same shuffle at the end of the table.
		GameMemory.MissionCount++;
		if(GameMemory.MissionCount >= SCurrentMissionLeague.Count){
			if(GameMemory.CurrentLeague == 1){
				GameMemory.shuffleLeague1();
			}else if(GameMemory.CurrentLeague == 2){
				GameMemory.shuffleLeague2();	
			}else if(GameMemory.CurrentLeague == 3){
				GameMemory.shuffleLeague3();
			}else if(GameMemory.CurrentLeague == 4){
				GameMemory.shuffleLeague4();
			}

		}
		// Saved so the position in the league order survives a restart.
		P31Prefs.setInt("MissionCount", GameMemory.MissionCount);

	}

	/// <summary>
	/// Runs every second via InvokeRepeating and is also called directly by the claim methods and
	/// MissionCleared. For each slot, it finds the branch whose counting flag is on and whose type
	/// matches. It then either finishes the mission or refreshes its progress from the matching
	/// counter, and saves the slot's progress at the end of each pass.
	/// </summary>
	public void MissionCheck(){
		// Skips the whole pass while SetMissions is rewriting a slot, so no slot is checked
		// against half-set arrays.
		if (SettingNewMission) {
			return;
		}
		for (int i = 0; i < MissionSet.Count; i++) {
			// Stays 0 for a slot whose type has no matching branch or whose flag is off; that slot
			// still saves whatever progress it already holds.
			int CurrentProcessProgress = 0;
			// The branches share one scheme. The goal is start point plus amount needed. A tick
			// first copies the counter into progress, and the test uses the stored progress, so
			// completion shows on the tick after the goal is reached. Example: start 120, needed
			// 30. The tick that sees GMMetalToppled at 150 stores 150; the next tick finds 150 <=
			// 150, turns the flag off, pins progress at 150 and clears the slot.
			if((MetalCountOn) && (MissionSet[i] == MissionTypes.MetalToppled)){
				
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {					
					MetalCountOn = false;
					// Pinning at the goal keeps the saved progress from exceeding it when the
					// counter jumped past.
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMMetalToppled;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
	
				
			}else if((WoodCountOn) && (MissionSet[i] == MissionTypes.WoodToppled)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					WoodCountOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMWoodToppled;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

			}else if((BlocksTOn) && (MissionSet[i] == MissionTypes.BlocksToppled)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					BlocksTOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMBlocksToppled;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
				
			}else if((RoundsCompletedOn) && (MissionSet[i] == MissionTypes.RoundsCompleted)){
				// Rounds are measured absolutely. Progress is CurrentRound + 1, so reaching round
				// index 4 counts as 5 rounds, and the goal is the amount alone because the start
				// point is 0.
				if (AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					RoundsCompletedOn = false;
					CurrenMissionSetProgress [i] = GameMemory.CurrentRound + 1;
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.CurrentRound + 1;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
				
			}else if((GoldCollectedOn) && (MissionSet[i] == MissionTypes.GoldCollected)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					GoldCollectedOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMGoldCollected;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}


			}else if((PointsScoredOn) && (MissionSet[i] == MissionTypes.PointsScored)){
				// Points are absolute too: progress is the current score, compared with the goal
				// set by populate.
				if (AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					PointsScoredOn = false;
					CurrenMissionSetProgress [i] = AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.CurrentScore;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

				
			}else if((ShotsFiredOn) && (MissionSet[i] == MissionTypes.ShotsFired)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					ShotsFiredOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMShotsFired;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

				
			}else if((AmoutDrivenOn) && (MissionSet[i] == MissionTypes.AmountDriven)){
				// Distance counts one progress unit per eight raw units driven since the start
				// point.
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					AmoutDrivenOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					if(GameMemory.GMAmoutDriven > 0){
						// Example: start 400, GMAmoutDriven 640 gives 400 + 240 / 8 = 430. With 50
						// needed, the goal of 450 is met once the raw counter reaches 800. The
						// cast drops any fraction.
						CurrentProcessProgress = CurrentMissionSetStartPoint[i] + (int)((GameMemory.GMAmoutDriven - CurrentMissionSetStartPoint[i]) / 8f);
					}else{
						// With no distance recorded yet, progress shows 0.
						CurrentProcessProgress = 0;
					}
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

				
			}else if((MetalAwayUsedOn) && (MissionSet[i] == MissionTypes.MetalAwayUsed)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					MetalAwayUsedOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMMetalAwayUsed;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

				
			}else if((BallPouchOn) && (MissionSet[i] == MissionTypes.BallPouchUsed)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					BallPouchOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMBallPouchUsed;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

				
			}else if((CowsShotOn) && (MissionSet[i] == MissionTypes.CowsShot)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					CowsShotOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMCowsShot;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

				
			}else if((CowDefShotOn) && (MissionSet[i] == MissionTypes.CashCowShot)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					CowDefShotOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMDefCow;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

				
			}else if((CowRockShotOn) && (MissionSet[i] == MissionTypes.RockCowShot)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					CowRockShotOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMRockCow;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

				
			}else if((CowBombShotOn) && (MissionSet[i] == MissionTypes.BombCowShot)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					CowBombShotOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMBombCow;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

				
			}else if((PigShotOn) && (MissionSet[i] == MissionTypes.PigShot)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					PigShotOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMPig;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

				
			}else if((SheepShotOn) && (MissionSet[i] == MissionTypes.SheepShot)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					SheepShotOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMSheepHit;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

				
			}else if((LampShotOn) && (MissionSet[i] == MissionTypes.LampShot)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					LampShotOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMLampHit;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

				
			}else if((DrivenOverOn) && (MissionSet[i] == MissionTypes.DrivenOver)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					DrivenOverOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMDrivenOver;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

				
			}else if((SkipMissionOn) && (MissionSet[i] == MissionTypes.SkipMission)){
				// Progress for this type is held at 0, and this branch never finishes the mission.
				CurrentProcessProgress = 0;
				CurrenMissionSetProgress [i] = CurrentProcessProgress;

				
			}else if((CharBoughtOn) && (MissionSet[i] == MissionTypes.CharacterBuy)){
				// Also finishes once seven or more characters have been bought, whatever the start
				// point.
				if ((CurrentMissionSetStartPoint [i] + AmountNeeded [i]) <= CurrenMissionSetProgress [i]
				    || GameMemory.GMCharBought >= 7) {
					CharBoughtOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMCharBought;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

				
			}else if((WagonBuyOn) && (MissionSet[i] == MissionTypes.BuyWagon)){
				// Also finishes once three or more wagons have been bought.
				if ((CurrentMissionSetStartPoint [i] + AmountNeeded [i]) <= CurrenMissionSetProgress [i] || GameMemory.GMBuyWagon >= 3) {
					WagonBuyOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMBuyWagon;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

				
			}else if((UpgradeCashCowOn) && (MissionSet[i] == MissionTypes.CashCowUpgrade)){
				// Upgrade missions compare the cow's absolute upgrade level with the goal;
				// SetMissions sets their start point to 0.
				if (AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					UpgradeCashCowOn = false;
					CurrenMissionSetProgress [i] = AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.CashCowUpgradeLevel;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

				
			}else if((UpgradeRockCowOn) && (MissionSet[i] == MissionTypes.RockCowUpgrade)){
				if (AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					UpgradeRockCowOn = false;
					CurrenMissionSetProgress [i] = AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.RocketCowUpgradeLevel;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

				
			}else if((UpgradeBomBCowOn) && (MissionSet[i] == MissionTypes.BombCowUpgrade)){
				if (AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					UpgradeBomBCowOn = false;
					CurrenMissionSetProgress [i] = AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.ExplosionCowUpgradeLevel;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

				
			}else if((MetalTopple1RunOn) && (MissionSet[i] == MissionTypes.MetalTopple1Run)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					MetalTopple1RunOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					// Per-run counters are compared directly with the goal, because SetMissions
					// uses a start point of 0 for these types.
					CurrentProcessProgress = GameMemory.GMMTop1Run;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
				
			}else if((WoodTopple1RunOn) && (MissionSet[i] == MissionTypes.WoodTopple1Run)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					WoodTopple1RunOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMWTop1Run;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
				
			}else if((BlocksTopple1RunOn) && (MissionSet[i] == MissionTypes.BlocksTopple1Run)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					BlocksTopple1RunOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMBTop1Run;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
				
			}else if((OneShotWinOn) && (MissionSet[i] == MissionTypes.OneShotWin)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					OneShotWinOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMOneShot;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
			} else if((PowerShotUsedOn) && (MissionSet[i] == MissionTypes.PowerShotUsed)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					PowerShotUsedOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMPowerAmmoUsed;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
			} else if((Cow1RunOn) && (MissionSet[i] == MissionTypes.CowsShot1Run)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					Cow1RunOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMCow1Run;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
			} else if((CowBomb1RunOn) && (MissionSet[i] == MissionTypes.BombCow1Run)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					CowBomb1RunOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMBombCow1Run;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
			} else if((CowDef1RunOn) && (MissionSet[i] == MissionTypes.CashCow1Run)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					CowDef1RunOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMDefCow1Run;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
			} else if((CowRock1RunOn) && (MissionSet[i] == MissionTypes.RockCow1Run)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					CowRock1RunOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMRockCow1Run;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
			} else if((DrivenOver1RunOn) && (MissionSet[i] == MissionTypes.DriveOver1Run)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					DrivenOver1RunOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMDrivenOver1Run;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
			} else if((PickUpAllOn) && (MissionSet[i] == MissionTypes.PickUpALL)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					PickUpAllOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMPickupAll;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

			} else if((PickUpGPOn) && (MissionSet[i] == MissionTypes.PickUpGoldPile)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					PickUpGPOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMPickupGP;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
				
			} else if((PickUpPSOn) && (MissionSet[i] == MissionTypes.PickUpPowerShot)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					PickUpPSOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMPickupPS;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
				
			} else if((PickUp1RunOn) && (MissionSet[i] == MissionTypes.PickUpALL1Run)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					PickUp1RunOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMPickup1Run;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
			} else if((PickUpGP1RunOn) && (MissionSet[i] == MissionTypes.PickUpGoldPile1Run)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					PickUpGP1RunOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMPickupGP1Run;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

			} else if((PickUpPS1RunOn) && (MissionSet[i] == MissionTypes.PickUpPowerShot1Run)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					PickUpPS1RunOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMPickupPS1Run;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
			} else if((GoldUsedOn) && (MissionSet[i] == MissionTypes.GoldUsed)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					GoldUsedOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMGoldUsed;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
				
			} else if((DailyCompOn) && (MissionSet[i] == MissionTypes.CompleteDaily)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					DailyCompOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMDailyComp;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

			} else if((TractorShotOn) && (MissionSet[i] == MissionTypes.TractorHit)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					TractorShotOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMTractor;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

			} else if((FaceBOn) && (MissionSet[i] == MissionTypes.FacebookUsed)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					FaceBOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					// Progress becomes 1 once a valid Facebook session exists on Android or access
					// was already granted, which meets a goal of 1 on the next tick.
					if(Prime31.FacebookAndroid.isSessionValid() || GameMemory.HasFaceBookAllowed == 1){
						CurrentProcessProgress = 1;
					}else{
						CurrentProcessProgress = 0;
					}
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

			} else if((RocketCowPlayerOn) && (MissionSet[i] == MissionTypes.RockCowPlayer)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					RocketCowPlayerOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMRockCowPlayer;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}

			} else if((RocketCowSheepOn) && (MissionSet[i] == MissionTypes.RockCowSheep)){
				if (CurrentMissionSetStartPoint [i] + AmountNeeded [i] <= CurrenMissionSetProgress [i]) {
					RocketCowSheepOn = false;
					CurrenMissionSetProgress [i] = CurrentMissionSetStartPoint [i] + AmountNeeded [i];
					MissionCleared (i);
				} else {
					CurrentProcessProgress = GameMemory.GMRockCowSheep;
					CurrenMissionSetProgress [i] = CurrentProcessProgress;
				}
			}

			// Saved every tick for every slot, including slots whose flag is already off.
			GameMemory.SaveMissionProgress(i, CurrenMissionSetProgress[i]);

		}
	}



	/// <summary>
	/// Paid skip for slot 0. Cost is Prices.Sskipmissioncost * CurrentMissionBonus * StarsByMis1,
	/// checked against GameMemory.BugsFound(). Nothing happens unless GUIMaster.ReadyToClickAgain
	/// is true.
	/// </summary>
	private void SkipClaimMission1(){
		// Example: cost 10, bonus 2 and 3 stars make the skip cost 60.
		if (GameMemory.BugsFound () >= (Prices.Sskipmissioncost * GameMemory.CurrentMissionBonus * GameMemory.StarsByMis1) && (GUIMaster.ReadyToClickAgain)) {
			// Logs the skip to Flurry with the mission type, level, stars and the
			// GameMemory.BugsDetected value.
			Dictionary<string, string> FlurryParams = new Dictionary<string, string>();
			FlurryParams.Add("Mission", MissionSet[0].ToString());
			FlurryParams.Add("Level Reached", GameMemory.CurrentMissionLvl.ToString() );
			FlurryParams.Add("Current Stars", GameMemory.CurrentStars.ToString() );
			FlurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString() );
			FlurryAnalytics.logEvent("Skip Mission", FlurryParams);
			
			// The sound plays only while the reward keeps the star total under 5. With 3 stars
			// held, a 1-star mission plays it (3 + 1 = 4), while a 2-star mission does not.
			if(GameMemory.CurrentStars + GameMemory.StarsByMis1 < 5)
			{SoundMusic.PlayEffect(SoundMusic.EffectType.SkipStar);}
			// The price is deducted before the claim, so the claim does not depend on the slot's
			// progress.
			GameMemory.FixBugs(Prices.Sskipmissioncost * GameMemory.CurrentMissionBonus * GameMemory.StarsByMis1);
			
			// Marks the slot as skipped, then claims it, which pays the stars and fills the slot
			// with a new mission.
			Mish1SSed= true;
			ClaimMission1();
			
		}else if((GameMemory.BugsFound () < (Prices.Sskipmissioncost * GameMemory.CurrentMissionBonus * GameMemory.StarsByMis1) ) && (GUIMaster.ReadyToClickAgain)) {
			MasterMenu.HasTooFewGems(Prices.Sskipmissioncost * GameMemory.CurrentMissionBonus * GameMemory.StarsByMis1);
		}
	}
	/// <summary>
	/// Same as SkipClaimMission1, for slot 1 and StarsByMis2.
	/// </summary>
	private void SkipClaimMission2(){
		if (GameMemory.BugsFound () >= (Prices.Sskipmissioncost * GameMemory.CurrentMissionBonus * GameMemory.StarsByMis2) && (GUIMaster.ReadyToClickAgain)) {
			Dictionary<string, string> FlurryParams = new Dictionary<string, string>();
			FlurryParams.Add("Mission", MissionSet[1].ToString());
			FlurryParams.Add("Level Reached", GameMemory.CurrentMissionLvl.ToString() );
			FlurryParams.Add("Current Stars", GameMemory.CurrentStars.ToString() );
			FlurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString() );
			FlurryAnalytics.logEvent("Skip Mission", FlurryParams);
			if(GameMemory.CurrentStars + GameMemory.StarsByMis2 < 5)
			{SoundMusic.PlayEffect(SoundMusic.EffectType.SkipStar);}
			GameMemory.FixBugs(Prices.Sskipmissioncost * GameMemory.CurrentMissionBonus * GameMemory.StarsByMis2);
			
			Mish2SSed = true;
			ClaimMission2();
		}else if((GameMemory.BugsFound () < (Prices.Sskipmissioncost * GameMemory.CurrentMissionBonus * GameMemory.StarsByMis2) ) && (GUIMaster.ReadyToClickAgain)) {
			MasterMenu.HasTooFewGems(Prices.Sskipmissioncost * GameMemory.CurrentMissionBonus * GameMemory.StarsByMis2);
		}
	}
	/// <summary>
	/// Same as SkipClaimMission1, for slot 2 and StarsByMis3.
	/// </summary>
	private void SkipClaimMission3(){
		if (GameMemory.BugsFound () >= (Prices.Sskipmissioncost * GameMemory.CurrentMissionBonus * GameMemory.StarsByMis3) && (GUIMaster.ReadyToClickAgain)) {
			Dictionary<string, string> FlurryParams = new Dictionary<string, string>();
			FlurryParams.Add("Mission", MissionSet[2].ToString());
			FlurryParams.Add("Level Reached", GameMemory.CurrentMissionLvl.ToString() );
			FlurryParams.Add("Current Stars", GameMemory.CurrentStars.ToString() );
			FlurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString() );
			FlurryAnalytics.logEvent("Skip Mission", FlurryParams);
			if(GameMemory.CurrentStars + GameMemory.StarsByMis3 < 5)
			{SoundMusic.PlayEffect(SoundMusic.EffectType.SkipStar);}
			GameMemory.FixBugs(Prices.Sskipmissioncost * GameMemory.CurrentMissionBonus * GameMemory.StarsByMis3);
			
			Mish3SSed = true;
			ClaimMission3();
		}else if((GameMemory.BugsFound () < (Prices.Sskipmissioncost * GameMemory.CurrentMissionBonus * GameMemory.StarsByMis3) ) && (GUIMaster.ReadyToClickAgain)) {
			MasterMenu.HasTooFewGems(Prices.Sskipmissioncost * GameMemory.CurrentMissionBonus * GameMemory.StarsByMis3);
		}
	}
	/// <summary>
	/// Pays out slot 0 and replaces its mission. A final MissionCheck records the latest progress,
	/// then the slot's stars are granted and populate(0) chooses the next mission. Does nothing
	/// unless ReadyToClickAgain is set.
	/// </summary>
	private void ClaimMission1(){
		if (GUIMaster.ReadyToClickAgain) {
			MissionCheck ();
			// Kept before populate(0) overwrites StarsByMis1 with the new mission's stars.
			StarsByLastMish = GameMemory.StarsByMis1;
			GameMemory.StarAdvance (GameMemory.StarsByMis1);
			populate (0);
		}
	}
	/// <summary>
	/// Same as ClaimMission1, for slot 1.
	/// </summary>
	private void ClaimMission2(){
		if (GUIMaster.ReadyToClickAgain) {
			MissionCheck ();
			StarsByLastMish = GameMemory.StarsByMis2;
			GameMemory.StarAdvance (GameMemory.StarsByMis2);
			populate (1);
		}
	}
	/// <summary>
	/// Same as ClaimMission1, for slot 2.
	/// </summary>
	private void ClaimMission3(){
		if(GUIMaster.ReadyToClickAgain){
			MissionCheck ();
			StarsByLastMish = GameMemory.StarsByMis3;
			GameMemory.StarAdvance (GameMemory.StarsByMis3);
			populate (2);
		}
	}

	/// <summary>
	/// Reports a finished slot to GameMemory and, outside the tutorial, queues notice 5 for that
	/// slot. It then runs MissionCheck again inside the current pass. The finished type's flag is
	/// already off, so the nested pass cannot finish the same slot twice, and the outer loop
	/// continues with the next slot afterward.
	/// </summary>
	private void MissionCleared(int num){
        GameMemory.CompletedMission(num);
        
        // With TUTORIALENABLED nonzero, the completion is still recorded but no notice is queued.
        if (GameMemory.TUTORIALENABLED == 0)
        {
            SNot.AddMission(num);
            SNot.AddNoticeToQueue(5);
        }
        MissionCheck(); 
	}

	/// <summary>
	/// Returns the live array, not a copy, so callers see later updates and any writes they make
	/// change the slot state.
	/// </summary>
	public static int[] GetProgress(){		
		return CurrenMissionSetProgress;
	}

    /// <summary>
    /// Also the live array, with the same sharing as GetProgress.
    /// </summary>
    public static int[] GetStartPoints()
    {
        return CurrentMissionSetStartPoint;
    }
	
	/// <summary>
	/// Returns the live list of slot types.
	/// </summary>
	public static List< MissionTypes > GetMissions(){		
		return MissionSet;
	}


	/// <summary>
	/// Rebuilds slot num from saved state without resetting it. It ensures the slot exists in
	/// MissionSet and the text lists, reloads all three slots' progress, start points and goals
	/// from GameMemory, and sets this slot's text. The type's counting flag is turned on only while
	/// the slot's MSComp entry is 0, so a slot with a nonzero entry keeps its text but stops
	/// counting.
	/// </summary>
	public static void CurrentMissionSet(int num){
		if (num == 0) {
			MissionTypes Mm = new MissionTypes();
			Mm = GameMemory.Mission1Type;
			// Appends only when the list is too short by exactly this slot; calling out of order
			// (slot 2 before 0 and 1) appends at the wrong index, and the indexer below then
			// throws.
			if (MissionSet.Count <= 0) {
				MissionSet.Add (Mm);
				MissionTexts.Add(string.Empty);
				MissionDescripText.Add(string.Empty);
			}
			// Overwrites the entry appended above, or the existing one on later calls.
			MissionSet [num] = Mm;
		} else if (num == 1) {
			MissionTypes Mm2 = new MissionTypes();
			Mm2 = GameMemory.Mission2Type;
			if (MissionSet.Count <= 1) {
				MissionSet.Add (Mm2);
				MissionTexts.Add(string.Empty);
				MissionDescripText.Add(string.Empty);
			}
			MissionSet [num] = Mm2;
		}
		// A separate if rather than else-if; it has the same effect because num can match only one
		// value.
		if (num == 2) {
			MissionTypes Mm3 = new MissionTypes();
			Mm3 = GameMemory.Mission3Type;
			if (MissionSet.Count <= 2) {
				MissionSet.Add (Mm3);
				MissionTexts.Add(string.Empty);
				MissionDescripText.Add(string.Empty);
			}
			MissionSet [num] = Mm3;
		}

		// All three slots are refreshed on every call, not just slot num.
		CurrenMissionSetProgress[0] = GameMemory.MissionProgress1;
		CurrenMissionSetProgress[1] = GameMemory.MissionProgress2;
		CurrenMissionSetProgress[2] = GameMemory.MissionProgress3;

		CurrentMissionSetStartPoint[0] = GameMemory.MissionStartPoint1;
		CurrentMissionSetStartPoint[1] = GameMemory.MissionStartPoint2;
		CurrentMissionSetStartPoint[2] = GameMemory.MissionStartPoint3;
		
		AmountNeeded[0] = GameMemory.MissionANeeded1;
		AmountNeeded[1] = GameMemory.MissionANeeded2;
		AmountNeeded[2] = GameMemory.MissionANeeded3;

		// Runs exactly once, for i equal to num.
		for (int i = num; i < (num + 1); i++) {
			if(MissionSet[i] == MissionTypes.WoodToppled){
				MissionTexts[i] = SWoodToppleHeader;
				MissionDescripText[i] = SWoodToppleDescription;
				// Counting resumes only when the slot's MSComp entry is 0; otherwise MissionCheck
				// leaves the slot's progress as saved.
				if(GameMemory.MSComp[i] == 0){
					WoodCountOn = true;
				}
			}else if(MissionSet[i] == MissionTypes.MetalToppled){
				MissionTexts[i] = SMetalToppledHeader;
				MissionDescripText[i] = SMetalToppleDescription;
				if(GameMemory.MSComp[i] == 0){
					MetalCountOn = true;
				}
			}else if(MissionSet[i] == MissionTypes.BlocksToppled){
				MissionTexts[i] = SBlocksToppledHeader;
				MissionDescripText[i] = SBlocksToppledDescription;
				if(GameMemory.MSComp[i] == 0){
					BlocksTOn = true;
				}
			}else if(MissionSet[i] == MissionTypes.ShotsFired){
				MissionTexts[i] = SShotsFiredHeader;
				MissionDescripText[i] = SShotsFiredDescription;
				if(GameMemory.MSComp[i] == 0){
					ShotsFiredOn = true;
				}
			}else if(MissionSet[i] == MissionTypes.RoundsCompleted){
				MissionTexts[i] = SRoundsCompletedHeader;
				MissionDescripText[i] = SRoundsCompleteDescription;
				if(GameMemory.MSComp[i] == 0){
					RoundsCompletedOn = true;
				}
			}else if(MissionSet[i] == MissionTypes.GoldCollected){
				MissionTexts[i] = SGoldCollectedHeader;
				MissionDescripText[i] = SGoldCollecterDescription;
				if(GameMemory.MSComp[i] == 0){
					GoldCollectedOn = true;
				}
			}else if(MissionSet[i] == MissionTypes.PointsScored){
				MissionTexts[i] = SPointsScoreHeader;
				MissionDescripText[i] = SPointsScoreDescription;
				if(GameMemory.MSComp[i] == 0){
					PointsScoredOn = true;
				}

			}else if(MissionSet[i] == MissionTypes.GoldUsed){
				MissionTexts[i] = SGoldUsedHeader;
				MissionDescripText[i] = SGoldUsedDescription;
				if(GameMemory.MSComp[i] == 0){
					GoldUsedOn = true;
				}
			}else if(MissionSet[i] == MissionTypes.MetalAwayUsed){
				MissionTexts[i] = SZapperHeader;
				MissionDescripText[i] = SZapperDescription;
				if(GameMemory.MSComp[i] == 0){
					MetalAwayUsedOn = true;
				}
			}else if(MissionSet[i] == MissionTypes.BallPouchUsed){
				MissionTexts[i] = SAmmoCrateHeader;
				MissionDescripText[i] = SAmmoCrateDescription;
				if(GameMemory.MSComp[i] == 0){
					BallPouchOn = true;
				}
			}else if(MissionSet[i] == MissionTypes.AmountDriven){
				MissionTexts[i] = SDistanceDrivenHeader;
				MissionDescripText[i] = SDistanceDrivenDescription;
				if(GameMemory.MSComp[i] == 0){
					AmoutDrivenOn = true;
				}
			}else if(MissionSet[i] == MissionTypes.CowsShot){
				MissionTexts[i] = SCowsShotHeader;
				MissionDescripText[i] = SCowsShotDescription;
				if(GameMemory.MSComp[i] == 0){
					CowsShotOn = true;
				}
			}else if(MissionSet[i] == MissionTypes.CashCowShot){
				MissionTexts[i] = SCashCowShotHeader;
				MissionDescripText[i] = SCashCowShotDescription;
				if(GameMemory.MSComp[i] == 0){
					CowDefShotOn = true;
				}
			}else if(MissionSet[i] == MissionTypes.RockCowShot){
				MissionTexts[i] = SRockCowShotHeader;
				MissionDescripText[i] = SRockCowDescription;
				if(GameMemory.MSComp[i] == 0){
					CowRockShotOn = true;
				}
			}
			else if(MissionSet[i] == MissionTypes.BombCowShot){
				MissionTexts[i] = SBombCowShotHeader;
				MissionDescripText[i] = SBombCowShotDescription;
				if(GameMemory.MSComp[i] == 0){
					CowBombShotOn = true;
				}
			}
			else if(MissionSet[i] == MissionTypes.PigShot){
				MissionTexts[i] = SPigShotHeader;
				MissionDescripText[i] = SPigShotDescription;
				if(GameMemory.MSComp[i] == 0){
					PigShotOn = true;
				}
			}else if(MissionSet[i] == MissionTypes.SheepShot){
				MissionTexts[i] = SSheepShotHeader;
				MissionDescripText[i] = SSheepShotDescription;
				if(GameMemory.MSComp[i] == 0){
					SheepShotOn = true;
				}
			}else if(MissionSet[i] == MissionTypes.LampShot){
				MissionTexts[i] = SLampShotHeader;
				MissionDescripText[i] = SLampShotDescription;
				if(GameMemory.MSComp[i] == 0){
					LampShotOn = true;
				}
			}
			else if(MissionSet[i] == MissionTypes.DrivenOver){
				MissionTexts[i] = SDrivenOverHeader;
				MissionDescripText[i] = SDrivenOverDescription;
				if(GameMemory.MSComp[i] == 0){
					DrivenOverOn = true;
				}
			}
			else if(MissionSet[i] == MissionTypes.SkipMission){
				MissionTexts[i] = SSkipMissionHeader;
				MissionDescripText[i] = SSkipMissionDescription;
				if(GameMemory.MSComp[i] == 0){
					SkipMissionOn = true;
				}
			}
			else if(MissionSet[i] == MissionTypes.CharacterBuy){
				MissionTexts[i] = SCharBoughtHeader;
				MissionDescripText[i] = SCharBoughtDescription;
				if(GameMemory.MSComp[i] == 0){
					CharBoughtOn = true;
				}
			}
			else if(MissionSet[i] == MissionTypes.BuyWagon){
				MissionTexts[i] = SWagonBuyHead;
				MissionDescripText[i] = SWagonBuyDescription;
				if(GameMemory.MSComp[i] == 0){
					WagonBuyOn = true;
				}
			}
			else if(MissionSet[i] == MissionTypes.CashCowUpgrade){
				MissionTexts[i] = ScashcowUpgradeHeader;
				MissionDescripText[i] = ScashcowUpgradeDescription;
				if(GameMemory.MSComp[i] == 0){
					UpgradeCashCowOn = true;
				}
			}
			
			else if(MissionSet[i] == MissionTypes.RockCowUpgrade){
				MissionTexts[i] = SrockcowUpgradeHeader;
				MissionDescripText[i] = SrockcowUpgradeDescription;
				if(GameMemory.MSComp[i] == 0){
					UpgradeRockCowOn = true;
				}
			}
			
			else if(MissionSet[i] == MissionTypes.BombCowUpgrade){
				MissionTexts[i] = SbombcowUpgradeHeader;
				MissionDescripText[i] = SbombcowUpgradeDescription;
				if(GameMemory.MSComp[i] == 0){
					UpgradeBomBCowOn = true;
				}
			}
			
			else if(MissionSet[i] == MissionTypes.BlocksTopple1Run){
				MissionTexts[i] = SBlocksTopple1RunOnHeader;
				MissionDescripText[i] = SBlocksTopple1RunOnDescription;
				if(GameMemory.MSComp[i] == 0){
					BlocksTopple1RunOn = true;
				}
			}
			
			else if(MissionSet[i] == MissionTypes.WoodTopple1Run){
				MissionTexts[i] = SWoodTopple1RunOnHeader;
				MissionDescripText[i] = SWoodTopple1RunOnDescription;
				if(GameMemory.MSComp[i] == 0){
					WoodTopple1RunOn = true;
				}
			}
			
			else if(MissionSet[i] == MissionTypes.MetalTopple1Run){
				MissionTexts[i] = SMetalTopple1RunOnHeader;
				MissionDescripText[i] = SMetalTopple1RunOnDescription;
				if(GameMemory.MSComp[i] == 0){
					MetalTopple1RunOn = true;
				}
			}
			
			else if(MissionSet[i] == MissionTypes.OneShotWin){
				MissionTexts[i] = SOneShotWinOnHeader;
				MissionDescripText[i] = SOneShotWinOnDescription;
				if(GameMemory.MSComp[i] == 0){
					OneShotWinOn = true;
				}
			}
			
			else if(MissionSet[i] == MissionTypes.PowerShotUsed){
				MissionTexts[i] = SPowerShotUsedOnHeader;
				MissionDescripText[i] = SPowerShotUsedOnDescription;
				if(GameMemory.MSComp[i] == 0){
					PowerShotUsedOn = true;
				}
			}
			
			else if(MissionSet[i] == MissionTypes.CowsShot1Run){
				MissionTexts[i] = SCow1RunHeader;
				MissionDescripText[i] = SCow1RunDescription;
				if(GameMemory.MSComp[i] == 0){
					Cow1RunOn = true;
				}
			}
			
			else if(MissionSet[i] == MissionTypes.CashCow1Run){
				MissionTexts[i] = SCashCow1RunHeader;
				MissionDescripText[i] = SCashCow1RunDescription;
				if(GameMemory.MSComp[i] == 0){
					CowDef1RunOn = true;
				}
			}
			
			else if(MissionSet[i] == MissionTypes.BombCow1Run){
				MissionTexts[i] = SBombCow1RunHeader;
				MissionDescripText[i] = SBombCow1RunDescription;
				if(GameMemory.MSComp[i] == 0){
					CowBomb1RunOn = true;
				}
			}
			
			else if(MissionSet[i] == MissionTypes.RockCow1Run){
				MissionTexts[i] = SRockCow1RunHeader;
				MissionDescripText[i] = SRockCow1RunDescription;
				if(GameMemory.MSComp[i] == 0){
					CowRock1RunOn = true;
				}
			}
			
			else if(MissionSet[i] == MissionTypes.DriveOver1Run){
				MissionTexts[i] = SDriven1RunHeader;
				MissionDescripText[i] = SDriven1RunDescription;
				if(GameMemory.MSComp[i] == 0){
					DrivenOver1RunOn = true;
				}
			}
			
			else if(MissionSet[i] == MissionTypes.PickUpALL){
				MissionTexts[i] = SPickUpAllHeader;
				MissionDescripText[i] = SPickUpAllDescription;
				if(GameMemory.MSComp[i] == 0){
					PickUpAllOn = true;
				}
			}
			
			else if(MissionSet[i] == MissionTypes.PickUpGoldPile){
				MissionTexts[i] = SPickUpGoldHeader;
				MissionDescripText[i] = SPickUpGoldDescription;
				if(GameMemory.MSComp[i] == 0){
					PickUpGPOn = true;
				}
			}

			else if(MissionSet[i] == MissionTypes.PickUpPowerShot){
				MissionTexts[i] = SPickUpPowerHeader;
				MissionDescripText[i] = SPickUpPowerDescription;
				if(GameMemory.MSComp[i] == 0){
					PickUpPSOn = true;
				}
			}
			
			else if(MissionSet[i] == MissionTypes.PickUpALL1Run){
				MissionTexts[i] = SPickUp1RunHeader;
				MissionDescripText[i] = SPickUp1RunDescription;
				if(GameMemory.MSComp[i] == 0){
					PickUp1RunOn = true;
				}
			}
			
			else if(MissionSet[i] == MissionTypes.PickUpGoldPile1Run){
				MissionTexts[i] = SPickUpGP1RunHeader;
				MissionDescripText[i] = SPickUpGP1RunDescription;
				if(GameMemory.MSComp[i] == 0){
					PickUpGP1RunOn = true;
				}
			}
			
			else if(MissionSet[i] == MissionTypes.PickUpPowerShot1Run){
				MissionTexts[i] = SPickUpPS1RunHeader;
				MissionDescripText[i] = SPickUpPS1RunDescription;
				if(GameMemory.MSComp[i] == 0){
					PickUpPS1RunOn = true;
				}
			}
			else if(MissionSet[i] == MissionTypes.CompleteDaily){
				MissionTexts[i] = SDailyCompHeader;
				MissionDescripText[i] = SDailyCompDescription;
				if(GameMemory.MSComp[i] == 0){
					DailyCompOn = true;
				}
			}else if(MissionSet[i] == MissionTypes.TractorHit){
				MissionTexts[i] = STractorShotHead;
				MissionDescripText[i] = STractorShotDescription;
				if(GameMemory.MSComp[i] == 0){
					TractorShotOn = true;
				}
			}else if(MissionSet[i] == MissionTypes.FacebookUsed){
				MissionTexts[i] = SFacebookHeader;
				MissionDescripText[i] = SFacebookDescription;
				if(GameMemory.MSComp[i] == 0){
					FaceBOn = true;
				}
			}else if(MissionSet[i] == MissionTypes.RockCowPlayer){
				MissionTexts[i] = SRockCPHeader;
				MissionDescripText[i] = SRockCPDescription;
				if(GameMemory.MSComp[i] == 0){
					RocketCowPlayerOn = true;
				}
			}else if(MissionSet[i] == MissionTypes.RockCowSheep){
				MissionTexts[i] = SRockCSHeader;
				MissionDescripText[i] = SRockCSDescription;
				if(GameMemory.MSComp[i] == 0){
					RocketCowSheepOn = true;
				}
			}
		}
	}

	
	/// <summary>
	/// Installs the mission stored in GameMemory for slot num and starts measuring it from now. It
	/// copies the stored type into MissionSet and refreshes all three goals. It sets the slot's
	/// text, turns the type's flag on, takes the start point from the matching cumulative counter
	/// (or 0 for per-run and absolute types) and bumps that type's help level. It then reports the
	/// slot to GameMemory and saves.
	/// </summary>
	public static void SetMissions(int num){ 
		// Blocks MissionCheck until the end of this method.
		SettingNewMission = true;

		// populate also resets the slot before calling here, so on that path the reset runs twice.
		GameMemory.ResetMissions (num);
		if (num == 0) {
			MissionTypes Mm = new MissionTypes();
			Mm = GameMemory.Mission1Type;
			if (MissionSet.Count <= 0) {
				MissionSet.Add (Mm);
				MissionTexts.Add(string.Empty);
				MissionDescripText.Add(string.Empty);
			}
			MissionSet [num] = Mm;
		} else if (num == 1) {
			MissionTypes Mm2 = new MissionTypes();
			Mm2 = GameMemory.Mission2Type;
			if (MissionSet.Count <= 1) {
				MissionSet.Add (Mm2);
				MissionTexts.Add(string.Empty);
				MissionDescripText.Add(string.Empty);
			}
			MissionSet [num] = Mm2;
		}
		if (num == 2) {
			MissionTypes Mm3 = new MissionTypes();
			Mm3 = GameMemory.Mission3Type;
			if (MissionSet.Count <= 2) {
				MissionSet.Add (Mm3);
				MissionTexts.Add(string.Empty);
				MissionDescripText.Add(string.Empty);
			}
			MissionSet [num] = Mm3;
		}

		// Goals must already be stored in GameMemory; populate writes them before calling here.
		AmountNeeded[0] = GameMemory.MissionANeeded1;
		AmountNeeded[1] = GameMemory.MissionANeeded2;
		AmountNeeded[2] = GameMemory.MissionANeeded3;



		// Runs exactly once, for i equal to num.
		for (int j = num+1, i = num; i < j; i++) {
			if(MissionSet[i] == MissionTypes.WoodToppled){
				MissionTexts[i] = SWoodToppleHeader;
				MissionDescripText[i] = SWoodToppleDescription;
				WoodCountOn = true;
				// Start point and progress both equal the counter, so the mission begins at zero
				// done; for example, with 500 wood toppled and 40 needed, the goal is 540.
				CurrentMissionSetStartPoint[i] = GameMemory.GMWoodToppled;
				CurrenMissionSetProgress[i] = GameMemory.GMWoodToppled;
				// The help level raises the goal of the next WoodToppled mission that populate
				// chooses, up to that row's MaxLevel.
				GameMemory.SWT++;
			}else if(MissionSet[i] == MissionTypes.MetalToppled){
				MissionTexts[i] = SMetalToppledHeader;
				MissionDescripText[i] = SMetalToppleDescription;
				MetalCountOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMMetalToppled;
				CurrenMissionSetProgress[i] = GameMemory.GMMetalToppled;
				GameMemory.SMT++;
			}else if(MissionSet[i] == MissionTypes.BlocksToppled){
				MissionTexts[i] = SBlocksToppledHeader;
				MissionDescripText[i] = SBlocksToppledDescription;
				BlocksTOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMBlocksToppled;
				CurrenMissionSetProgress[i] = GameMemory.GMBlocksToppled;
				GameMemory.SBT++;
			}else if(MissionSet[i] == MissionTypes.ShotsFired){
				MissionTexts[i] = SShotsFiredHeader;
				MissionDescripText[i] = SShotsFiredDescription;
				ShotsFiredOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMShotsFired;
				CurrenMissionSetProgress[i] = GameMemory.GMShotsFired;
				GameMemory.SSF++;
			}else if(MissionSet[i] == MissionTypes.RoundsCompleted){
				MissionTexts[i] = SRoundsCompletedHeader;
				MissionDescripText[i] = SRoundsCompleteDescription;
				RoundsCompletedOn = true;
				// Rounds compare CurrentRound + 1 with the goal directly, so there is nothing to
				// offset.
				CurrentMissionSetStartPoint[i] = 0;
				CurrenMissionSetProgress[i] = 0;
				GameMemory.SRC++;
			}else if(MissionSet[i] == MissionTypes.GoldCollected){
				MissionTexts[i] = SGoldCollectedHeader;
				MissionDescripText[i] = SGoldCollecterDescription;
				GoldCollectedOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMGoldCollected;
				CurrenMissionSetProgress[i] = GameMemory.GMGoldCollected;
				GameMemory.SGC++;
			}else if(MissionSet[i] == MissionTypes.PointsScored){
				MissionTexts[i] = SPointsScoreHeader;
				MissionDescripText[i] = SPointsScoreDescription;
				PointsScoredOn = true;
				// Records the score at this moment in GameMemory; MissionCheck itself compares the
				// live score with the goal.
				GameMemory.GMPointsScore = GameMemory.CurrentScore;
				CurrentMissionSetStartPoint[i] = 0;
				CurrenMissionSetProgress[i] = 0;
				GameMemory.SPS++;

			}else if(MissionSet[i] == MissionTypes.GoldUsed){
				MissionTexts[i] = SGoldUsedHeader;
				MissionDescripText[i] = SGoldUsedDescription;
				GoldUsedOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMGoldUsed;
				CurrenMissionSetProgress[i] = GameMemory.GMGoldUsed;
				GameMemory.SGU++;
			}else if(MissionSet[i] == MissionTypes.MetalAwayUsed){
				MissionTexts[i] = SZapperHeader;
				MissionDescripText[i] = SZapperDescription;
				MetalAwayUsedOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMMetalAwayUsed;
				CurrenMissionSetProgress[i] = GameMemory.GMMetalAwayUsed;
				GameMemory.SMAU++;
			}else if(MissionSet[i] == MissionTypes.BallPouchUsed){
				MissionTexts[i] = SAmmoCrateHeader;
				MissionDescripText[i] = SAmmoCrateDescription;
				BallPouchOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMBallPouchUsed;
				CurrenMissionSetProgress[i] = GameMemory.GMBallPouchUsed;
				GameMemory.SBPU++;
			}else if(MissionSet[i] == MissionTypes.AmountDriven){
				MissionTexts[i] = SDistanceDrivenHeader;
				MissionDescripText[i] = SDistanceDrivenDescription;
				AmoutDrivenOn = true;
				// Start point is the raw distance; MissionCheck turns later distance into progress
				// at one unit per eight raw units.
				if(GameMemory.GMAmoutDriven > 0){
					CurrentMissionSetStartPoint[i] = GameMemory.GMAmoutDriven; 
					CurrenMissionSetProgress[i] = GameMemory.GMAmoutDriven;
				}else{
					CurrentMissionSetStartPoint[i] = 0; 
					CurrenMissionSetProgress[i] = 0;
				}
				GameMemory.SAD++;
			}else if(MissionSet[i] == MissionTypes.CowsShot){
				MissionTexts[i] = SCowsShotHeader;
				MissionDescripText[i] = SCowsShotDescription;
				CowsShotOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMCowsShot;
				CurrenMissionSetProgress[i] = GameMemory.GMCowsShot;
				GameMemory.SCS++;
			}else if(MissionSet[i] == MissionTypes.CashCowShot && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SCashCowShotHeader;
				MissionDescripText[i] = SCashCowShotDescription;
				CowDefShotOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMDefCow;
				CurrenMissionSetProgress[i] = GameMemory.GMDefCow;
				GameMemory.SCDT++;
			}else if(MissionSet[i] == MissionTypes.RockCowShot && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SRockCowShotHeader;
				MissionDescripText[i] = SRockCowDescription;
				CowRockShotOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMRockCow;
				CurrenMissionSetProgress[i] = GameMemory.GMRockCow;
				GameMemory.SCRT++;
			}
			else if(MissionSet[i] == MissionTypes.BombCowShot && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SBombCowShotHeader;
				MissionDescripText[i] = SBombCowShotDescription;
				CowBombShotOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMBombCow;
				CurrenMissionSetProgress[i] = GameMemory.GMBombCow;
				GameMemory.SCBT++;
			}
			else if(MissionSet[i] == MissionTypes.PigShot && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SPigShotHeader;
				MissionDescripText[i] = SPigShotDescription;
				PigShotOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMPig;
				CurrenMissionSetProgress[i] = GameMemory.GMPig;
				GameMemory.SPT++;
			}else if(MissionSet[i] == MissionTypes.SheepShot && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SSheepShotHeader;
				MissionDescripText[i] = SSheepShotDescription;
				SheepShotOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMSheepHit;
				CurrenMissionSetProgress[i] = GameMemory.GMSheepHit;
				GameMemory.SSS++;
			}
			else if(MissionSet[i] == MissionTypes.LampShot && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SLampShotHeader;
				MissionDescripText[i] = SLampShotDescription;
				LampShotOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMLampHit;
				CurrenMissionSetProgress[i] = GameMemory.GMLampHit;
				GameMemory.SLS++;
			}
			else if(MissionSet[i] == MissionTypes.DrivenOver && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SDrivenOverHeader;
				MissionDescripText[i] = SDrivenOverDescription;
				DrivenOverOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMDrivenOver;
				CurrenMissionSetProgress[i] = GameMemory.GMDrivenOver;
				GameMemory.SDO++;
			}
			else if(MissionSet[i] == MissionTypes.SkipMission && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SSkipMissionHeader;
				MissionDescripText[i] = SSkipMissionDescription;
				SkipMissionOn = true;
				// Starts at 0; MissionCheck holds this type's progress at 0.
				CurrentMissionSetStartPoint[i] = 0;
				CurrenMissionSetProgress[i] = 0;
				GameMemory.SSM++;
			}
			else if(MissionSet[i] == MissionTypes.CharacterBuy && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SCharBoughtHeader;
				MissionDescripText[i] = SCharBoughtDescription;
				CharBoughtOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMCharBought;
				CurrenMissionSetProgress[i] = GameMemory.GMCharBought;
				GameMemory.SCB++;
			}
			else if(MissionSet[i] == MissionTypes.BuyWagon && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SWagonBuyHead;
				MissionDescripText[i] = SWagonBuyDescription;
				WagonBuyOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMBuyWagon;
				CurrenMissionSetProgress[i] = GameMemory.GMBuyWagon;
				GameMemory.SBW++;
			}
			
			else if(MissionSet[i] == MissionTypes.CashCowUpgrade && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = ScashcowUpgradeHeader;
				MissionDescripText[i] = ScashcowUpgradeDescription;
				UpgradeCashCowOn = true;
				// Upgrade missions start at 0 because MissionCheck compares the absolute upgrade
				// level with the goal.
				CurrentMissionSetStartPoint[i] = 0;
				CurrenMissionSetProgress[i] = 0;
				GameMemory.SCCU++;
			}
			
			else if(MissionSet[i] == MissionTypes.RockCowUpgrade && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SrockcowUpgradeHeader;
				MissionDescripText[i] = SrockcowUpgradeDescription;
				UpgradeRockCowOn = true;
				CurrentMissionSetStartPoint[i] = 0;
				CurrenMissionSetProgress[i] = 0;
				GameMemory.SRCU++;
			}
			
			else if(MissionSet[i] == MissionTypes.BombCowUpgrade && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SbombcowUpgradeHeader;
				MissionDescripText[i] = SbombcowUpgradeDescription;
				UpgradeBomBCowOn = true;
				CurrentMissionSetStartPoint[i] = 0;
				CurrenMissionSetProgress[i] = 0;
				GameMemory.SBCU++;
			}
			
			else if(MissionSet[i] == MissionTypes.BlocksTopple1Run && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SBlocksTopple1RunOnHeader;
				MissionDescripText[i] = SBlocksTopple1RunOnDescription;
				BlocksTopple1RunOn = true;
				// Per-run missions start at 0 because MissionCheck compares the per-run counter
				// directly with the goal.
				CurrentMissionSetStartPoint[i] = 0;
				CurrenMissionSetProgress[i] = 0;
				GameMemory.SB1T++;
			}
			
			else if(MissionSet[i] == MissionTypes.WoodTopple1Run && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SWoodTopple1RunOnHeader;
				MissionDescripText[i] = SWoodTopple1RunOnDescription;
				WoodTopple1RunOn = true;
				CurrentMissionSetStartPoint[i] = 0;
				CurrenMissionSetProgress[i] = 0;
				GameMemory.SW1T++;
			}
			
			else if(MissionSet[i] == MissionTypes.MetalTopple1Run && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SMetalTopple1RunOnHeader;
				MissionDescripText[i] = SMetalTopple1RunOnDescription;
				MetalTopple1RunOn = true;
				CurrentMissionSetStartPoint[i] = 0;
				CurrenMissionSetProgress[i] = 0;
				GameMemory.SM1T++;
			}
			
			else if(MissionSet[i] == MissionTypes.OneShotWin && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SOneShotWinOnHeader;
				MissionDescripText[i] = SOneShotWinOnDescription;
				OneShotWinOn = true;
				// Unlike the other per-run style types, OneShotWin measures from the cumulative
				// GMOneShot counter.
				CurrentMissionSetStartPoint[i] = GameMemory.GMOneShot;
				CurrenMissionSetProgress[i] = GameMemory.GMOneShot;
				GameMemory.SOSW++;
			}
			
			else if(MissionSet[i] == MissionTypes.PowerShotUsed && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SPowerShotUsedOnHeader;
				MissionDescripText[i] = SPowerShotUsedOnDescription;
				PowerShotUsedOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMPowerAmmoUsed;
				CurrenMissionSetProgress[i] = GameMemory.GMPowerAmmoUsed;
				GameMemory.SPSU++;
			}
			
			else if(MissionSet[i] == MissionTypes.CowsShot1Run && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SCow1RunHeader;
				MissionDescripText[i] = SCow1RunDescription;
				Cow1RunOn = true;
				CurrentMissionSetStartPoint[i] = 0;
				CurrenMissionSetProgress[i] = 0;
				GameMemory.SC1S++;
			}
			
			else if(MissionSet[i] == MissionTypes.CashCow1Run && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SCashCow1RunHeader;
				MissionDescripText[i] = SCashCow1RunDescription;
				CowDef1RunOn = true;
				CurrentMissionSetStartPoint[i] = 0;
				CurrenMissionSetProgress[i] = 0;
				GameMemory.SCD1T++;
			}
			
			else if(MissionSet[i] == MissionTypes.BombCow1Run && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SBombCow1RunHeader;
				MissionDescripText[i] = SBombCow1RunDescription;
				CowBomb1RunOn = true;
				CurrentMissionSetStartPoint[i] = 0;
				CurrenMissionSetProgress[i] = 0;
				GameMemory.SCB1T++;
			}
			
			else if(MissionSet[i] == MissionTypes.RockCow1Run && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SRockCow1RunHeader;
				MissionDescripText[i] = SRockCow1RunDescription;
				CowRock1RunOn = true;
				CurrentMissionSetStartPoint[i] = 0;
				CurrenMissionSetProgress[i] = 0;
				GameMemory.SCR1T++;
			}
			
			else if(MissionSet[i] == MissionTypes.DriveOver1Run && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SDriven1RunHeader;
				MissionDescripText[i] = SDriven1RunDescription;
				DrivenOver1RunOn = true;
				CurrentMissionSetStartPoint[i] = 0;
				CurrenMissionSetProgress[i] = 0;
				GameMemory.SDO1R++;
			}
			
			else if(MissionSet[i] == MissionTypes.PickUpALL && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SPickUpAllHeader;
				MissionDescripText[i] = SPickUpAllDescription;
				PickUpAllOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMPickupAll;
				CurrenMissionSetProgress[i] = GameMemory.GMPickupAll;
				GameMemory.SPUA++;
			}
			
			else if(MissionSet[i] == MissionTypes.PickUpGoldPile && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SPickUpGoldHeader;
				MissionDescripText[i] = SPickUpGoldDescription;
				PickUpGPOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMPickupGP;
				CurrenMissionSetProgress[i] = GameMemory.GMPickupGP;
				GameMemory.SPUGP++;
			}			

			else if(MissionSet[i] == MissionTypes.PickUpPowerShot && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SPickUpPowerHeader;
				MissionDescripText[i] = SPickUpPowerDescription;
				PickUpPSOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMPickupPS;
				CurrenMissionSetProgress[i] = GameMemory.GMPickupPS;
				GameMemory.SPUPS++;
			}			

			else if(MissionSet[i] == MissionTypes.PickUpALL1Run && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SPickUp1RunHeader;
				MissionDescripText[i] = SPickUp1RunDescription;
				PickUp1RunOn = true;
				CurrentMissionSetStartPoint[i] = 0;
				CurrenMissionSetProgress[i] = 0;
				GameMemory.SPU1A++;
			}
			
			else if(MissionSet[i] == MissionTypes.PickUpGoldPile1Run && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SPickUpGP1RunHeader;
				MissionDescripText[i] = SPickUpGP1RunDescription;
				PickUpGP1RunOn = true;
				CurrentMissionSetStartPoint[i] = 0;
				CurrenMissionSetProgress[i] = 0;
				GameMemory.SPUG1P++;
			}

			else if(MissionSet[i] == MissionTypes.PickUpPowerShot1Run && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SPickUpPS1RunHeader;
				MissionDescripText[i] = SPickUpPS1RunDescription;
				PickUpPS1RunOn = true;
				CurrentMissionSetStartPoint[i] = 0;
				CurrenMissionSetProgress[i] = 0;
				GameMemory.SPUP1S++;
			}
			else if(MissionSet[i] == MissionTypes.CompleteDaily && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SDailyCompHeader;
				MissionDescripText[i] = SDailyCompDescription;
				DailyCompOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMDailyComp;
				CurrenMissionSetProgress[i] = GameMemory.GMDailyComp;
				GameMemory.SCD++;
			}else if(MissionSet[i] == MissionTypes.TractorHit && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = STractorShotHead;
				MissionDescripText[i] = STractorShotDescription;
				TractorShotOn = true;
				CurrentMissionSetStartPoint[i] = GameMemory.GMTractor;
				CurrenMissionSetProgress[i] = GameMemory.GMTractor;
				GameMemory.STSO++;
			}else if(MissionSet[i] == MissionTypes.FacebookUsed && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SFacebookHeader;
				MissionDescripText[i] = SFacebookDescription;
				FaceBOn = true;
				CurrentMissionSetStartPoint[i] = 0;
				CurrenMissionSetProgress[i] = 0;
				GameMemory.SFU++;
			}else if(MissionSet[i] == MissionTypes.RockCowPlayer && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SRockCPHeader;
				MissionDescripText[i] = SRockCPDescription;
				// Always true here, since the branch condition already requires the same MSComp
				// test.
				if(GameMemory.MSComp[i] == 0){
					RocketCowPlayerOn = true;
				}
				CurrentMissionSetStartPoint[i] = GameMemory.GMRockCowPlayer;
				CurrenMissionSetProgress[i] = GameMemory.GMRockCowPlayer;
				GameMemory.SRCP++;
			}else if(MissionSet[i] == MissionTypes.RockCowSheep && GameMemory.MSComp[i] == 0){
				MissionTexts[i] = SRockCSHeader;
				MissionDescripText[i] = SRockCSDescription;
				if(GameMemory.MSComp[i] == 0){
					RocketCowSheepOn = true;
				}
				CurrentMissionSetStartPoint[i] = GameMemory.GMRockCowSheep;
				CurrenMissionSetProgress[i] = GameMemory.GMRockCowSheep;
				GameMemory.SCRS++;
			}
		}

        // Falls back to 1 star if num is outside 0 to 2.
        int stars = 1;
        if(num == 0)
        {
            stars = GameMemory.StarsByMis1;
        }
        else if (num == 1)
        {
            stars = GameMemory.StarsByMis2;
        }
        else if (num == 2)
        {
            stars = GameMemory.StarsByMis3;
        }


        // Reports the slot's start point and star value to GameMemory after the branches above
        // have set them.
        GameMemory.UpdateCurrentMissions(num, CurrentMissionSetStartPoint[num], stars);	
        
        // Saves the slot's progress as set by the matching branch, then the counters through
        // SaveCounting.
        GameMemory.SaveMissionProgress(num, CurrenMissionSetProgress[num]);
		GameMemory.SaveCounting ();
		// From here on, MissionCheck measures the new mission on its next tick.
		SettingNewMission = false;
	}
}
