/*
 * Turns the packed mission table into the four league pools of a Missionsets and fills its text
 * fields with term keys. BuildMissions splits the table once and hands the same token array to
 * League for each pool. A mission shared by several leagues is therefore parsed again into a
 * separate MissionStat for each.
 */
using UnityEngine;
using System.Collections.Generic;

// Level 1, the missions: Missionsets' four league pools and the term keys of each mission type's texts.
public static partial class Level1 {

	// Each mission: type, amount needed, stars given, increment per hand-out, highest increment level.
	const string Missions =
		"WoodToppled:30:1:10:8 MetalToppled:15:1:5:8 BlocksToppled:50:1:15:8 RoundsCompleted:3:1:1:5 GoldCollected:500:1:250:8 " +
		"PointsScored:0:1:0:0 ShotsFired:20:1:10:8 CowsShot:5:1:2:8 CashCowShot:3:1:1:8 AmountDriven:200:1:100:8 PickUpALL:3:1:1:8 " +
		"DrivenOver:5:1:2:8 LampShot:1:1:1:3 CharacterBuy:1:2:0:0 WoodTopple1Run:20:2:5:8 MetalTopple1Run:10:2:3:8 " +
		"BlocksTopple1Run:30:2:10:8 RockCowShot:3:1:1:8 BombCowShot:3:1:1:8 PigShot:1:1:1:5 GoldUsed:1000:1:500:8 " +
		"MetalAwayUsed:1:1:1:5 PowerShotUsed:1:1:1:5 CashCowUpgrade:1:2:0:0 CompleteDaily:1:2:1:3 FacebookUsed:1:2:0:0 " +
		"SheepShot:1:1:1:3 CowsShot1Run:5:2:2:8 CashCow1Run:3:2:1:8 RockCow1Run:2:2:1:8 BombCow1Run:2:2:1:8 " +
		"RockCowUpgrade:1:2:0:0 BombCowUpgrade:1:2:0:0 OneShotWin:1:2:1:5 DriveOver1Run:3:2:1:8 PickUpPowerShot:2:1:1:8 " +
		"PickUpGoldPile:2:1:1:8 PickUpALL1Run:2:2:1:8 PickUpGoldPile1Run:1:2:1:5 PickUpPowerShot1Run:1:2:1:5 " +
		"RockCowPlayer:1:1:1:3 RockCowSheep:1:1:1:3 TractorHit:1:1:1:3 SkipMission:1:1:1:3 BuyWagon:1:2:0:0";

	static void BuildMissions(Missionsets missions)
	{
		string[] all = Missions.Split(' ');
		// League 1 plays the first 14, league 2 the first 28, league 3 the first 35; league 4 all but the first 8.
		missions.MissionsLeague1 = League(all, 0, 14, 1);
		missions.MissionsLeague2 = League(all, 0, 28, 2);
		missions.MissionsLeague3 = League(all, 0, 35, 3);
		// League 4 reads tokens 8 through 44. The table holds exactly 45 entries, so a shorter
		// table would throw an index-out-of-range exception here.
		missions.MissionsLeague4 = League(all, 8, 45, 4);
		// GetFields without flags returns public fields only, and the filter keeps the instance
		// strings. A field named X gets "Missions/X", and static or non-string fields are left
		// alone.
		foreach (System.Reflection.FieldInfo text in typeof(Missionsets).GetFields())
			if (text.FieldType == typeof(string) && !text.IsStatic)
				text.SetValue(missions, "Missions/" + text.Name);
	}

	static List<Missionsets.MissionStat> League(string[] all, int from, int to, int league)
	{
		List<Missionsets.MissionStat> pool = new List<Missionsets.MissionStat>();
		for (int i = from; i < to; i++)
		{
			string[] m = all[i].Split(':');
			Missionsets.MissionStat stat = new Missionsets.MissionStat();
			stat.Mis = (Missionsets.MissionTypes)System.Enum.Parse(typeof(Missionsets.MissionTypes), m[0]);
			// The base amount is multiplied by (league + 1) first and then divided by 2 in integer
			// math. WoodToppled's 30 stays 30 in league 1 and becomes 45 in league 2, 60 in league
			// 3 and 75 in league 4. A base of 1 in league 2 gives 3 / 2 = 1.
			stat.AmountNeeded = int.Parse(m[1]) * (league + 1) / 2;
			stat.StarsGiven = int.Parse(m[2]);
			stat.Increment = int.Parse(m[3]);
			stat.MaxLevel = int.Parse(m[4]);
			pool.Add(stat);
		}
		return pool;
	}
}
