/*
 * Keeps the saved game in static fields and moves them between memory and the prefs by reflection.
 * Awake loads each field that SavedFields picks: static int and string fields that are not
 * readonly, const or [NonSerialized]. Each value comes from its stored key, else from
 * FirstInstall, else 0 or "". A missing CurrentMissionLvl marks a new install, which shuffles
 * league 1 and saves everything. The other methods change a value and save only the names they
 * touched, through Save or SetAndSave, so a field's name is its key and renaming a field leaves
 * its stored value behind. SaveTheGame writes every field and, when signed in, also a cloud
 * snapshot.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;
using Prime31;

// The save game on "GameCentral": every static int and string below is saved to the prefs under
// its own name (BestScore as "GameMemory.BestScore"); the [NonSerialized] ones last one run only.
public class GameMemory : MonoBehaviour {

	// The first day of the 400-day daily schedule.
	static readonly DateTime DailyScheduleStart = new DateTime(2016, 1, 1);
	/// <summary>
	/// Indexed by sheep number: SelectChar reads names from here and BuyChar reads field names from
	/// SheepBought, so both arrays must keep the same order.
	/// </summary>
	static readonly string[] SheepNames = { "Fluffy", "Daisy", "CupCake", "Lambton", "Woolsky", "Thor", "Lady", "Sgt", "Black", "Abralamb", "Shadowhoof" };
	static readonly string[] SheepBought = { "", "DaisyB", "CupCakeB", "LambtonB", "WoolskyB", "ThorB", "LadyB", "SgtB", "BlackB", "FarmerB", "NinjaB" };
	static readonly string[] WagonBought = { "", "TrainBought", "CarBought", "TankBought", "JugganautBought" };
	/// <summary>
	/// A const, so it is never saved; 3 crates convert to 6 gems.
	/// </summary>
	const int GemsPerAmmoCrate = 2;

	// What a new install starts with; every other saved value starts at 0 or "".
	static readonly Dictionary<string, object> FirstInstall = new Dictionary<string, object> {
		{ "CurrentMissionLvl", 1 }, { "CurrentMissionBonus", 1 }, { "CurrentLeague", 1 }, { "GoldDoubleBought", 1 },
		{ "SOUNDSTATE", 1 }, { "PUSHNOTIFICATION", 1 }, { "TUTORIALENABLED", 1 }, { "TutorialLevels", 1 }, { "ShowRewardVid", 1 },
		{ "SLadyTokenMax", 10 }, { "SSoldierTokenMax", 10 }, { "SPirateTokenMax", 10 }, { "WhichSheep", "Fluffy" },
		{ "MST1", "WoodToppled" }, { "MissionANeeded1", 25 }, { "StarsByMis1", 1 },
		{ "MST2", "ShotsFired" }, { "MissionANeeded2", 15 }, { "StarsByMis2", 1 },
		{ "MST3", "RoundsCompleted" }, { "MissionANeeded3", 3 }, { "StarsByMis3", 1 },
		{ "MST4", "Null" }, { "MST5", "Null" }, { "MST6", "Null" }
	};

	/// <summary>
	/// An instance field, so it is not one of the saved statics; it only acts in OnDestroy.
	/// </summary>
	public bool DisableTutorial;

	// Money, stocks and upgrades
	public static int Coins, BugsDetected, GoldDoubleBought, MetalAway, PowerAmmo, BallPouch, AdBoughtAway, StartPack1Boubht;
	public static int CashCowUpgradeLevel, ExplosionCowUpgradeLevel, RocketCowUpgradeLevel, PiggyBankUpgradeLevel, SpeedUpgradeLevel;
	// Sheep, vehicles and hats
	public static int DaisyB, CupCakeB, LambtonB, WoolskyB, ThorB, LadyB, SgtB, BlackB, FarmerB, FarmerBPaid, NinjaB, NinjaBPaid;
	public static int TrainBought, CarBought, TankBought, JugganautBought, JugganautPaid;
	public static int LastCharUsed, LastWagonUsed, DailyWagonSaved;
	public static string WhichSheep;
	public static int LadyHatCollected, SoldierHatCollected, PirateHatCollected, SLadyTokenMax, SSoldierTokenMax, SPirateTokenMax, AllTokensCollected;
	// Rank and missions
	public static int CurrentMissionLvl, CurrentMissionBonus, CurrentLeague, CurrentStars, MissionCount;
	public static int MissionANeeded1, MissionANeeded2, MissionANeeded3, MissionProgress1, MissionProgress2, MissionProgress3;
	public static int MissionStartPoint1, MissionStartPoint2, MissionStartPoint3, StarsByMis1, StarsByMis2, StarsByMis3;
	public static int MissionComplete1, MissionComplete2, MissionComplete3;
	/// <summary>
	/// Not saved, because arrays are skipped; Awake copies MissionComplete1 to 3 into it, and
	/// CompletedMission and ResetMissions keep both in step.
	/// </summary>
	public static int[] MSComp = new int[3];
	public static string MST1, MST2, MST3, MST4, MST5, MST6;
	/// <summary>
	/// Enum fields are not picked by SavedFields, so these are not saved.
	/// </summary>
	public static Missionsets.MissionTypes Mission1Type, Mission2Type, Mission3Type, Mission4Type, Mission5Type, Mission6Type;
	public static int L4M0, L4M1, L4M2, L4M3, L4M4, L4M5, L4M6, L4M7, L4M8, L4M9, L4M10, L4M11, L4M12, L4M13, L4M14, L4M15, L4M16, L4M17, L4M18,
		L4M19, L4M20, L4M21, L4M22, L4M23, L4M24, L4M25, L4M26, L4M27, L4M28, L4M29, L4M30, L4M31, L4M32, L4M33, L4M34, L4M35, L4M36;
	// How often each mission type was handed out
	public static int SAD, SB1T, SBCU, SBPU, SBT, SBW, SC1S, SCB, SCB1T, SCBT, SCCU, SCD, SCD1T, SCDT, SCR1T, SCRS, SCRT, SCS, SDO, SDO1R,
		SFU, SGC, SGU, SLS, SM1T, SMAU, SMT, SOSW, SPS, SPSU, SPT, SPU1A, SPUA, SPUG1P, SPUGP, SPUP1S, SPUPS, SRC, SRCP, SRCU, SSF, SSM, SSS, STSO, SW1T, SWT;
	// Statistics
	public static int GMAmoutDriven, GMBTop1Run, GMBaconPig, GMBallPouchUsed, GMBlocksToppled, GMBombCow, GMBombCow1Run, GMBugsFixed, GMBugsFound,
		GMBuyWagon, GMCharBought, GMCow1Run, GMCowsShot, GMDailyComp, GMDefCow, GMDefCow1Run, GMDrivenOver, GMDrivenOver1Run, GMGoldCollected,
		GMGoldUsed, GMLampHit, GMMTop1Run, GMMetalAwayUsed, GMMetalToppled, GMOneShot, GMPickup1Run, GMPickupAll, GMPickupGP, GMPickupGP1Run,
		GMPickupPS, GMPickupPS1Run, GMPig, GMPointsScore, GMPowerAmmoUsed, GMRockCow, GMRockCow1Run, GMRockCowPlayer, GMRockCowSheep,
		GMRoundsCompleted, GMSheepHit, GMShotsFired, GMTractor, GMWTop1Run, GMWoodToppled;
	public static int BestScore, GamesPlayedCount, HasShownRate;
	/// <summary>
	/// Private, yet still saved, because SavedFields and Save(string) also look at non-public
	/// fields.
	/// </summary>
	static int LongestGame;
	// Daily challenge
	public static int DailyCompleted, DailyLvl, DailyBaconPig, ShowRewardVid;
	/// <summary>
	/// A new install loads 0 here, since there is no stored key and FirstInstall has no entry for
	/// it.
	/// </summary>
	static int LastDailyDay = -1;
	// Tutorial and settings
	public static int TUTORIALENABLED, TutorialLevels, TuTReset, SOUNDSTATE, PUSHNOTIFICATION, ContentPatch2;
	// Services
	public static int AndroidIsSignedIn, HasFaceBookAllowed, HasFacebookGold, SentFBDATA, BAFBLiked, ACFBLiked, GottenBALGold, GottenACLGold;
	public static string MEID, MENAME, Firstname, MePICLink, MEDEVICE;
	public static int AmountOfBacon, Bacon1Taken, Bacon2Taken, Bacon3Taken;
	public static string BaconID1, BaconID2, BaconID3, SentBaconTo;

	// One run
	[NonSerialized] public static int CurrentRound, CurrentScore, LatestRound, CurrentNumOfBalls, DistanceDrivenStart, SuppliesNeeded, MetalZapDelay, PowerShotDelay;
	[NonSerialized] public static int CoinsInCurrentRound, CoinsSinceGameStarted, CowCoinsInCurrentRound, BlocksSinceRunStart, CowsSinceRunStart, BugsDetectedSinceStart;
	[NonSerialized] public static int CurrentDailyDay;
	/// <summary>
	/// bool fields are not picked by SavedFields, so these last one run even without
	/// [NonSerialized].
	/// </summary>
	public static bool IsConnectedTime, PlayDailyAgain;

	void Awake()
	{
		// Checked before anything is loaded or written, so the first save cannot hide a new
		// install.
		bool NewInstall = !PlayerPrefs.HasKey("CurrentMissionLvl");
		foreach (FieldInfo Field in SavedFields())
		{
			object Value;
			// PlayerPrefs.HasKey decides, so a stored 0 or "" is kept rather than replaced by the
			// FirstInstall value.
			if (PlayerPrefs.HasKey(Key(Field)))
				Value = Field.FieldType == typeof(int) ? (object)P31Prefs.getInt(Key(Field)) : P31Prefs.getString(Key(Field));
			else if (!FirstInstall.TryGetValue(Field.Name, out Value))
				Value = Field.FieldType == typeof(int) ? (object)0 : "";
			// The FirstInstall value must match the field's type (int or string), or SetValue
			// throws.
			Field.SetValue(null, Value);
		}
		MSComp[0] = MissionComplete1;
		MSComp[1] = MissionComplete2;
		MSComp[2] = MissionComplete3;
		// The shuffle fills L4M0 to L4M13 and resets MissionCount before SaveTheGame writes every
		// field, FirstStartUp included.
		if (NewInstall)
		{
			shuffleLeague1();
			P31Prefs.setInt("FirstStartUp", 1);
			SaveTheGame();
		}
		// SOUNDSTATE is 0 or 1, so this mutes or unmutes all audio.
		AudioListener.volume = SOUNDSTATE;
		Loads.SetInits();
	}

	void OnDestroy()
	{
		if (DisableTutorial)
		{
			// Only the prefs change here, not the statics, so a save later in the same run writes
			// the static values back over these.
			P31Prefs.setInt("TUTORIALENABLED", 0);
			P31Prefs.setInt("TutorialLevels", 0);
		}
	}

	static IEnumerable<FieldInfo> SavedFields()
	{
		// Fields such as DailyScheduleStart and GemsPerAmmoCrate, and the bool and enum fields,
		// are left out by these checks.
		foreach (FieldInfo Field in typeof(GameMemory).GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
			if ((Field.FieldType == typeof(int) || Field.FieldType == typeof(string)) && !Field.IsDefined(typeof(NonSerializedAttribute), false) && !Field.IsInitOnly && !Field.IsLiteral)
				yield return Field;
	}

	static string Key(FieldInfo Field)
	{
		// BestScore is the only field whose key differs from its name; loading and saving both go
		// through this method.
		return Field.Name == "BestScore" ? "GameMemory.BestScore" : Field.Name;
	}

	/// <summary>
	/// A name that matches no field gives a null FieldInfo and throws, so names must be spelled
	/// exactly as declared.
	/// </summary>
	static void Save(params string[] Names)
	{
		foreach (string Name in Names)
			Save(typeof(GameMemory).GetField(Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static));
	}

	static void Save(FieldInfo Field)
	{
		if (Field.FieldType == typeof(int))
			P31Prefs.setInt(Key(Field), (int)Field.GetValue(null));
		else
			P31Prefs.setString(Key(Field), (string)Field.GetValue(null));
	}

	static void SetAndSave(string Name, int Value)
	{
		// GetField without flags finds public fields only, so private fields such as LongestGame
		// must go through Save.
		typeof(GameMemory).GetField(Name).SetValue(null, Value);
		Save(Name);
	}

	public static void SaveTheGame()
	{
		foreach (FieldInfo Field in SavedFields())
			Save(Field);
		// The cloud copy is sent on every full save, but only while signed in.
		if (AndroidIsSignedIn == 1)
			PlayGameServices.saveSnapshot("snappy", true, System.Text.Encoding.UTF8.GetBytes(Snapshot()), "Block Amok progress");
	}

	// The cloud save, in the order AndroidGCL.loadSnapshotSucceededEvent reads it back.
	static string Snapshot()
	{
		int[] Values = { CurrentMissionLvl, Coins, TrainBought, CarBought, TankBought, JugganautBought,
			DaisyB, CupCakeB, LambtonB, WoolskyB, ThorB, LadyB, SgtB, BlackB, FarmerB, NinjaB, CurrentStars,
			CashCowUpgradeLevel, ExplosionCowUpgradeLevel, RocketCowUpgradeLevel, PiggyBankUpgradeLevel, SpeedUpgradeLevel,
			LadyHatCollected, SoldierHatCollected, PirateHatCollected, MetalAway, PowerAmmo, BallPouch,
			GottenBALGold, GottenACLGold, HasFacebookGold, BugsDetected };
		// Yields 32 comma-separated ints, e.g. "3,120,1,0,…", whose order is the read-back format.
		return string.Join(",", Values);
	}

	public static void SaveStats()
	{
		foreach (FieldInfo Field in SavedFields())
			if (Field.Name.StartsWith("GM"))
				Save(Field);
	}

	public static void SaveCounting()
	{
		// The prefix match also covers fields such as SOUNDSTATE, StarsByMis1 and
		// SpeedUpgradeLevel, which are written with their current values.
		foreach (FieldInfo Field in SavedFields())
			if (Field.Name.StartsWith("S"))
				Save(Field);
		Save("MissionCount");
	}

	// Gold
	public static void FreeCoin(int Amount)
	{
		// Unlike GetCoinNoSound, not multiplied by GoldDoubleBought, and not counted in the
		// statistics.
		Coins += Amount;
		Save("Coins");
		SoundMusic.PlayEffect(SoundMusic.EffectType.PickUpGold);
	}

	public static void GetCoinNoSound(int Amount)
	{
		// GoldDoubleBought is 1 on a new install and 2 after the purchase: 10 gold with 2 adds 20
		// to Coins, CoinsSinceGameStarted and GMGoldCollected. Only Coins and GMGoldCollected are
		// saved.
		int Gained = Amount * GoldDoubleBought;
		Coins += Gained;
		CoinsSinceGameStarted += Gained;
		GMGoldCollected += Gained;
		Save("Coins", "GMGoldCollected");
	}

	public static void UseCoin(int Amount)
	{
		// No lower bound is checked here.
		Coins -= Amount;
		GMGoldUsed += Amount;
		Save("Coins", "GMGoldUsed");
	}

	public static int ReadCoin()
	{
		return Coins;
	}

	// Gems
	public static void FoundBug(int Amount)
	{
		BugsDetected += Amount;
		Save("BugsDetected");
	}

	public static void FixBugs(int Amount)
	{
		BugsDetected -= Amount;
		Save("BugsDetected");
	}

	public static int BugsFound()
	{
		return BugsDetected;
	}

	public static int ConvertAmmoCrateToGems()
	{
		// The whole pouch converts at once: 3 crates give 6 gems and leave BallPouch at 0.
		int Gems = BallPouch * GemsPerAmmoCrate;
		BugsDetected += Gems;
		BallPouch = 0;
		Save("BugsDetected", "BallPouch");
		return Gems;
	}

	public static void ConvertCloudSaveACToGems()
	{
		ConvertAmmoCrateToGems();
	}

	// Stocks
	public static void BuyMetalAway(int Amount) { SetAndSave("MetalAway", MetalAway + Amount); }
	public static void UseMetalAway() { SetAndSave("MetalAway", MetalAway - 1); }
	public static void BuyPowerAmmo(int Amount) { SetAndSave("PowerAmmo", PowerAmmo + Amount); }
	public static void UsePowerAmmo() { SetAndSave("PowerAmmo", PowerAmmo - 1); }

	// Upgrades
	public static void CashCowLevel(int Level) { SetAndSave("CashCowUpgradeLevel", Level); }
	public static void BombCowLevel(int Level) { SetAndSave("ExplosionCowUpgradeLevel", Level); }
	public static void RocketCowLevel(int Level) { SetAndSave("RocketCowUpgradeLevel", Level); }
	public static void SpeedLevel(int Level) { SetAndSave("SpeedUpgradeLevel", Level); }
	public static void PiggyLevel(int Level) { SetAndSave("PiggyBankUpgradeLevel", Level); }

	// Sheep and vehicles
	public static void BuyChar(int Sheep)
	{
		// Sheep must be 1 to 10; 9 and 10 also set their Paid flags.
		SetAndSave(SheepBought[Sheep], 1);
		if (Sheep == 9)
			SetAndSave("FarmerBPaid", 1);
		if (Sheep == 10)
			SetAndSave("NinjaBPaid", 1);
	}

	public static void BuyWagon(int Wagon)
	{
		// Wagon must be 1 to 4; 4 also sets JugganautPaid.
		SetAndSave(WagonBought[Wagon], 1);
		if (Wagon == 4)
			SetAndSave("JugganautPaid", 1);
	}

	public static void SelectChar(int Sheep)
	{
		LastCharUsed = Sheep;
		// SheepNames is indexed from 0, so Sheep may be 0 to 10 here.
		WhichSheep = SheepNames[Sheep];
		Save("LastCharUsed", "WhichSheep");
	}

	public static void SaveDailyWagon(int Wagon)
	{
		SetAndSave("DailyWagonSaved", Wagon);
	}

	// Hat tokens: 1 pirate, 2 lady, 3 soldier
	public static void GetToken(int Kind)
	{
		// Each count is capped at its max; any Kind other than 1 to 3 adds nothing, but the flag
		// is still recomputed and saved.
		if (Kind == 1)
			PirateHatCollected = Math.Min(PirateHatCollected + 1, SPirateTokenMax);
		else if (Kind == 2)
			LadyHatCollected = Math.Min(LadyHatCollected + 1, SLadyTokenMax);
		else if (Kind == 3)
			SoldierHatCollected = Math.Min(SoldierHatCollected + 1, SSoldierTokenMax);
		// The flag is 1 only while all three counts equal their maxima.
		AllTokensCollected = PirateHatCollected == SPirateTokenMax && LadyHatCollected == SLadyTokenMax && SoldierHatCollected == SSoldierTokenMax ? 1 : 0;
		Save("PirateHatCollected", "LadyHatCollected", "SoldierHatCollected", "AllTokensCollected");
	}

	// Rank, leagues and missions
	public static void StarAdvance(int Stars)
	{
		SetAndSave("CurrentStars", CurrentStars + Stars);
	}

	public static void MissionAdvance()
	{
		CurrentMissionLvl++;
		// The bonus is tied to the new level, e.g. level 4 becomes 5 and the bonus becomes 5.
		CurrentMissionBonus = CurrentMissionLvl;
		Save("CurrentMissionLvl", "CurrentMissionBonus");
		// Only these exact levels move the league: reaching 5 goes to league 2, 15 to league 3 and
		// 30 to league 4.
		if (CurrentMissionLvl == 5)
			LeagueAdvance(2);
		else if (CurrentMissionLvl == 15)
			LeagueAdvance(3);
		else if (CurrentMissionLvl == 30)
			LeagueAdvance(4);
	}

	public static void LeagueAdvance(int League)
	{
		CurrentLeague = League;
		Save("CurrentLeague");
		// Any league other than 1 to 3 gets the 37-mission shuffle.
		if (League == 1)
			shuffleLeague1();
		else if (League == 2)
			shuffleLeague2();
		else if (League == 3)
			shuffleLeague3();
		else
			shuffleLeague4();
	}

	public static void shuffleLeague1() { ShuffleLeague(14); }
	public static void shuffleLeague2() { ShuffleLeague(28); }
	public static void shuffleLeague3() { ShuffleLeague(35); }
	public static void shuffleLeague4() { ShuffleLeague(37); }

	// A new order of the league's missions: L4M0.. hold a permutation of 0..Count-1.
	static void ShuffleLeague(int Count)
	{
		// Count must not exceed 37, the number of L4M fields; entries at Count and above keep
		// their old values.
		int[] Order = new int[Count];
		for (int i = 0; i < Count; i++)
			Order[i] = i;
		for (int i = Count - 1; i > 0; i--)
		{
			// Random.Range with ints excludes the upper bound, so j is from 0 to i; this is a
			// Fisher-Yates shuffle. With Count 3, one result is L4M0 = 2, L4M1 = 0, L4M2 = 1.
			int j = UnityEngine.Random.Range(0, i + 1);
			int Swap = Order[i];
			Order[i] = Order[j];
			Order[j] = Swap;
		}
		for (int i = 0; i < Count; i++)
			SetAndSave("L4M" + i, Order[i]);
		// MissionCount restarts at 0 for each new order.
		SetAndSave("MissionCount", 0);
	}

	public static void CompletedMission(int Slot)
	{
		// Slot is 0 to 2 and maps to the fields numbered 1 to 3.
		MSComp[Slot] = 1;
		SetAndSave("MissionComplete" + (Slot + 1), 1);
	}

	public static void ResetMissions(int Slot)
	{
		MSComp[Slot] = 0;
		SetAndSave("MissionComplete" + (Slot + 1), 0);
		SetAndSave("MissionProgress" + (Slot + 1), 0);
	}

	public static void SaveMissionProgress(int Slot, int Progress)
	{
		SetAndSave("MissionProgress" + (Slot + 1), Progress);
	}

	public static void UpdateCurrentMissions(int Slot, int StartPoint, int Stars)
	{
		SetAndSave("MissionStartPoint" + (Slot + 1), StartPoint);
		SetAndSave("StarsByMis" + (Slot + 1), Stars);
	}

	// Runs
	public static void NewBestScore(int Points)
	{
		// CurrentScore is the run's total and is not saved: 90 plus 20 gives 110, and with
		// BestScore at 100, 110 is stored.
		CurrentScore += Points;
		if (CurrentScore > BestScore)
		{
			BestScore = CurrentScore;
			Save("BestScore");
		}
	}

	public static void NewLongestGame(int Round)
	{
		CurrentRound = Round;
		// CurrentRound always takes the new round; LongestGame only grows.
		if (Round > LongestGame)
		{
			LongestGame = Round;
			Save("LongestGame");
		}
	}

	// Daily challenge: the day comes from the clock; a missed day ends the streak.
	public void retryGetTime()
	{
		// Days since the schedule start, from the local clock's date.
		int Today = (int)(DateTime.Now.Date - DailyScheduleStart).TotalDays;
		// The schedule repeats: day 401 becomes day 1.
		CurrentDailyDay = Today % 400;
		IsConnectedTime = true;
		// The reset below runs at most once per day, on the first call that sees a new day.
		if (Today != LastDailyDay)
		{
			// The level is kept only when yesterday was the last day seen and its daily was won; a
			// gap of days, or a lost day, resets it to 0.
			if (Today != LastDailyDay + 1 || DailyCompleted == 0)
				DailyLvl = 0;
			DailyCompleted = 0;
			DailyBaconPig = 0;
			PlayDailyAgain = false;
			ShowRewardVid = 1;
			LastDailyDay = Today;
			Save("DailyLvl", "DailyCompleted", "DailyBaconPig", "ShowRewardVid", "LastDailyDay");
		}
	}

	// A replay of today's won daily moves no day.
	public static void DailyAdvance()
	{
		if (PlayDailyAgain)
			return;
		DailyCompleted = 1;
		// Capped at 5, so a streak beyond five wins stays at level 5.
		DailyLvl = Math.Min(DailyLvl + 1, 5);
		Save("DailyCompleted", "DailyLvl");
	}

	// Tutorial and settings
	public static void RESETTUT()
	{
		TUTORIALENABLED = 1;
		TutorialLevels = 1;
		TuTReset = 1;
		Save("TUTORIALENABLED", "TutorialLevels", "TuTReset");
	}

	public static void CompleteTUT()
	{
		SetAndSave("TUTORIALENABLED", 0);
	}

	public static void SOUNDTOGGLE()
	{
		// Flips between 0 and 1; the saved value then sets the volume.
		SetAndSave("SOUNDSTATE", 1 - SOUNDSTATE);
		AudioListener.volume = SOUNDSTATE;
	}

	public void PUSHNOTICE()
	{
		SetAndSave("PUSHNOTIFICATION", 1 - PUSHNOTIFICATION);
	}

	// Bacon gifts from friends
	public static void AddBacon(int Amount) { SetAndSave("AmountOfBacon", AmountOfBacon + Amount); }
	// The third bacon makes today's one bacon piggy.
	public static void UseBacon()
	{
		// All bacon is used up at once, and the daily bacon pig is marked as earned for today.
		AmountOfBacon = 0;
		DailyBaconPig = 1;
		Save("AmountOfBacon", "DailyBaconPig");
	}

	public static void SetFBBid(string Sender1, string Sender2, string Sender3)
	{
		// Three sender ids are stored; callers pass each one even when unused.
		BaconID1 = Sender1;
		BaconID2 = Sender2;
		BaconID3 = Sender3;
		Save("BaconID1", "BaconID2", "BaconID3");
	}

	// Facebook
	public static void FacebookAllowed()
	{
		SetAndSave("HasFaceBookAllowed", 1);
	}

	public static void SETFBID()
	{
		// Saves values that other code has already put in these fields.
		Save("MEID", "MENAME", "Firstname", "MePICLink", "MEDEVICE");
	}

	public static void EnableANDBilling()
	{
		// Called from AndroidBuy.Start, after its event handlers are in place.
		GoogleIAB.init(AndroidBuy.PublicKey);
	}
}
