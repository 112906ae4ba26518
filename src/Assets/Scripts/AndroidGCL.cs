/*
 * Bridges Google Play Games callbacks from GPGManager into the game's saved state. OnEnable
 * subscribes one handler per event, and OnDisable removes the same set. On sign-in,
 * authenticationSucceededEvent may request the "snappy" snapshot. Once per device, it also replays
 * the achievement IDs stored in PlayerPrefs and submits the best score. When the snapshot arrives,
 * loadSnapshotSucceededEvent parses its comma-separated fields into GameMemory and PlayerPrefs,
 * but only if its mission level is not below the local one. Sign-in state is kept in both
 * GameMemory.AndroidIsSignedIn and the "AndroidIsSignedIn" pref, and most other handlers only log.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Prime31;

public class AndroidGCL : MonoBehaviour {
	/// <summary>
	/// Mirrors the "ReadAchievementsOnce" pref: 0 until the stored achievement list has been
	/// replayed, then set to 1 by authenticationSucceededEvent.
	/// </summary>
	public static int ReadAchievementsOnce;
	public static int LoadedFromSave;
	/// <summary>
	/// The GPGManager events are static, so each subscription keeps this component referenced until
	/// OnDisable removes it. Every handler added here must also be removed there, or each re-enable
	/// would register it once more.
	/// </summary>
	void OnEnable() {
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent += authenticationFailedEvent;
		GPGManager.licenseCheckFailedEvent += licenseCheckFailedEvent;
		GPGManager.profileImageLoadedAtPathEvent += profileImageLoadedAtPathEvent;
		GPGManager.finishedSharingEvent += finishedSharingEvent;
		GPGManager.loadPlayerCompletedEvent += loadPlayerCompletedEvent;
		GPGManager.userSignedOutEvent += userSignedOutEvent;
		GPGManager.reloadDataForKeyFailedEvent += reloadDataForKeyFailedEvent;
		GPGManager.reloadDataForKeySucceededEvent += reloadDataForKeySucceededEvent;
		GPGManager.snapshotListUserSelectedSnapshotEvent += snapshotListUserSelectedSnapshotEvent;
		GPGManager.snapshotListUserRequestedNewSnapshotEvent += snapshotListUserRequestedNewSnapshotEvent;
		GPGManager.snapshotListCanceledEvent += snapshotListCanceledEvent;
		GPGManager.loadSnapshotSucceededEvent += loadSnapshotSucceededEvent;
		GPGManager.loadSnapshotFailedEvent += loadSnapshotFailedEvent;
		GPGManager.saveSnapshotSucceededEvent += saveSnapshotSucceededEvent;
		GPGManager.saveSnapshotFailedEvent += saveSnapshotFailedEvent;
		GPGManager.unlockAchievementFailedEvent += unlockAchievementFailedEvent;
		GPGManager.unlockAchievementSucceededEvent += unlockAchievementSucceededEvent;
		GPGManager.incrementAchievementFailedEvent += incrementAchievementFailedEvent;
		GPGManager.incrementAchievementSucceededEvent += incrementAchievementSucceededEvent;
		GPGManager.revealAchievementFailedEvent += revealAchievementFailedEvent;
		GPGManager.revealAchievementSucceededEvent += revealAchievementSucceededEvent;
		
		GPGManager.submitScoreFailedEvent += submitScoreFailedEvent;
		GPGManager.submitScoreSucceededEvent += submitScoreSucceededEvent;
		GPGManager.loadScoresFailedEvent += loadScoresFailedEvent;
		GPGManager.loadScoresSucceededEvent += loadScoresSucceededEvent;
		GPGManager.allEventsLoadedEvent += allEventsLoadedEvent;
		GPGManager.questListLauncherAcceptedQuestEvent += questListLauncherAcceptedQuestEvent;
		GPGManager.questClaimedRewardsForQuestMilestoneEvent += questClaimedRewardsForQuestMilestoneEvent;
		GPGManager.questCompletedEvent += questCompletedEvent;
	}
	
	
	void OnDisable() {
		// Remove all the event handlers
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= authenticationFailedEvent;
		GPGManager.licenseCheckFailedEvent -= licenseCheckFailedEvent;
		GPGManager.profileImageLoadedAtPathEvent -= profileImageLoadedAtPathEvent;
		GPGManager.finishedSharingEvent -= finishedSharingEvent;
		GPGManager.loadPlayerCompletedEvent -= loadPlayerCompletedEvent;
		GPGManager.userSignedOutEvent -= userSignedOutEvent;
		GPGManager.reloadDataForKeyFailedEvent -= reloadDataForKeyFailedEvent;
		GPGManager.reloadDataForKeySucceededEvent -= reloadDataForKeySucceededEvent;
		GPGManager.snapshotListUserSelectedSnapshotEvent -= snapshotListUserSelectedSnapshotEvent;
		GPGManager.snapshotListUserRequestedNewSnapshotEvent -= snapshotListUserRequestedNewSnapshotEvent;
		GPGManager.snapshotListCanceledEvent -= snapshotListCanceledEvent;
		GPGManager.loadSnapshotSucceededEvent -= loadSnapshotSucceededEvent;
		GPGManager.loadSnapshotFailedEvent -= loadSnapshotFailedEvent;
		GPGManager.saveSnapshotSucceededEvent -= saveSnapshotSucceededEvent;
		GPGManager.saveSnapshotFailedEvent -= saveSnapshotFailedEvent;
		GPGManager.unlockAchievementFailedEvent -= unlockAchievementFailedEvent;
		GPGManager.unlockAchievementSucceededEvent -= unlockAchievementSucceededEvent;
		GPGManager.incrementAchievementFailedEvent -= incrementAchievementFailedEvent;
		GPGManager.incrementAchievementSucceededEvent -= incrementAchievementSucceededEvent;
		GPGManager.revealAchievementFailedEvent -= revealAchievementFailedEvent;
		GPGManager.revealAchievementSucceededEvent -= revealAchievementSucceededEvent;
		
		GPGManager.submitScoreFailedEvent -= submitScoreFailedEvent;
		GPGManager.submitScoreSucceededEvent -= submitScoreSucceededEvent;
		GPGManager.loadScoresFailedEvent -= loadScoresFailedEvent;
		GPGManager.loadScoresSucceededEvent -= loadScoresSucceededEvent;
		GPGManager.allEventsLoadedEvent -= allEventsLoadedEvent;
		GPGManager.questListLauncherAcceptedQuestEvent -= questListLauncherAcceptedQuestEvent;
		GPGManager.questClaimedRewardsForQuestMilestoneEvent -= questClaimedRewardsForQuestMilestoneEvent;
		GPGManager.questCompletedEvent -= questCompletedEvent;
	}

	
	/// <summary>
	/// Reads the persisted flag first, so a replay done in an earlier session is not repeated after
	/// a restart.
	/// </summary>
	void authenticationSucceededEvent( string param ) {
		ReadAchievementsOnce = PlayerPrefs.GetInt("ReadAchievementsOnce", 0);

		Debug.Log("Succeeded AS "+PlayerPrefs.GetInt("AndroidIsSignedIn", 0) + " RA "+ReadAchievementsOnce + " GM "+GUIMaster.LoadSaveGoogleOnce);

		// A pref of 0 means no sign-in is recorded on this device, or the user has signed out
		// since, so the snapshot is requested unconditionally. Once signed in, it is requested
		// again only while GUIMaster.LoadSaveGoogleOnce is set, and that flag is cleared so later
		// sign-ins skip the load. The result arrives in loadSnapshotSucceededEvent or
		// loadSnapshotFailedEvent.
		if(PlayerPrefs.GetInt("AndroidIsSignedIn", 0)==0)			
		{
			PlayGameServices.loadSnapshot("snappy");
		}
		else
		{
			if(GUIMaster.LoadSaveGoogleOnce)
			{
				PlayGameServices.loadSnapshot("snappy");
				GUIMaster.LoadSaveGoogleOnce = false;
			}
		}


		// Written after the check above, so that check sees the sign-in state from before this
		// authentication.
		GameMemory.AndroidIsSignedIn = 1;
		PlayerPrefs.SetInt("AndroidIsSignedIn",1);


		// The flag is stored in memory and prefs before the replay starts, so later sign-ins skip
		// this block whatever the unlock results turn out to be.
		if(ReadAchievementsOnce==0)
		{
			bool alreadyAdded = false;
			ReadAchievementsOnce = 1;
			PlayerPrefs.SetInt("ReadAchievementsOnce",1);
			// "AndAchiementList" holds achievement IDs joined by commas, and a list of one
			// character or less is skipped entirely.
			string AchiLIST = PlayerPrefs.GetString("AndAchiementList");
			string[] newAchies;
			List<string> AddedAchies = new List<string>();
			if(AchiLIST.Length>1)
			{
				newAchies = AchiLIST.Split(',');
				for(int loops = 0; loops < newAchies.Length; loops++ )
				{
					// Entries of one character or less are ignored, and AddedAchies holds the IDs
					// already sent in this call, so repeats are unlocked once: "a1,b2,,a1" unlocks
					// a1 and then b2.
					alreadyAdded = false;
					if(newAchies[loops].Length>1)
					{
						for(int loops2 = 0; loops2 < AddedAchies.Count; loops2++ )
						{
							if(AddedAchies[loops2].Equals(newAchies[loops]))
								alreadyAdded = true;
						}
						if(!alreadyAdded)
						{
							PlayGameServices.unlockAchievement(newAchies[loops], true);
							AddedAchies.Add(newAchies[loops]);
						}
					}
				}
			}
			// Sent inside the once-only block, so the best score (cast to long) goes to the
			// leaderboard on the first recorded sign-in only. The outcome is reported to
			// submitScoreSucceededEvent or submitScoreFailedEvent.
			PlayGameServices.submitScore("LEADERBOARD_ID_PLACEHOLDER", (long)GameMemory.BestScore, string.Empty);
		}


	}
	
	
	void authenticationFailedEvent( string error ) {
	}
	
	
	void licenseCheckFailedEvent() {
	}
	
	
	void profileImageLoadedAtPathEvent( string path ) {
	}
	
	
	void finishedSharingEvent( string errorOrNull ) {
	}

	
	void loadPlayerCompletedEvent( GPGPlayerInfo playerInfo, string error ) {
	}
	
	
	/// <summary>
	/// Clearing the pref makes the next authenticationSucceededEvent request the snapshot
	/// unconditionally.
	/// </summary>
	void userSignedOutEvent() {
		GameMemory.AndroidIsSignedIn = 0;
		PlayerPrefs.SetInt("AndroidIsSignedIn",0);
	}
	
	
	void reloadDataForKeyFailedEvent( string error ) {
	}
	
	
	void reloadDataForKeySucceededEvent( string param ) {
	}

	void unlockAchievementFailedEvent(string achievementId, string error)
	{
		
	}
	void unlockAchievementSucceededEvent(string achievementId, bool newlyUnlocked)
	{

	}
		
	void incrementAchievementFailedEvent(string achievementId, string error)
	{
		Debug.Log("incrementAchievementFailedEvent. achievementId: " + achievementId + ", error: " + error);
	}
	void incrementAchievementSucceededEvent(string achievementId, bool newlyUnlocked)
	{
		Debug.Log("incrementAchievementSucceededEvent. achievementId: " + achievementId + ", newlyUnlocked: " + newlyUnlocked);
	}
		
	void revealAchievementFailedEvent(string achievementId, string error)
	{
		Debug.Log("revealAchievementFailedEvent. achievementId: " + achievementId + ", error: " + error);
	}		
	void revealAchievementSucceededEvent(string achievementId)
	{
		Debug.Log("revealAchievementSucceededEvent: " + achievementId);
	}
		
	/// <summary>
	/// Score, achievement and quest outcomes are only logged, and nothing here retries a failed
	/// call.
	/// </summary>
	void submitScoreFailedEvent(string leaderboardId, string error)
	{
		Debug.Log("submitScoreFailedEvent. leaderboardId: " + leaderboardId + ", error: " + error);
	}
	void submitScoreSucceededEvent(string leaderboardId, Dictionary<string, object> scoreReport)
	{
		Debug.Log("submitScoreSucceededEvent");
	}
		
	void loadScoresFailedEvent(string leaderboardId, string error)
	{
		Debug.Log("loadScoresFailedEvent. leaderboardId: " + leaderboardId + ", error: " + error);
	}
	void loadScoresSucceededEvent(List<GPGScore> scores)
	{
		Debug.Log("loadScoresSucceededEvent");
	}
	void allEventsLoadedEvent(List<GPGEvent> events)
	{
		Debug.Log("allEventsLoadedEvent");
	}
	void questListLauncherAcceptedQuestEvent(GPGQuest quest)
	{
		Debug.Log("questListLauncherAcceptedQuestEvent");
	}
	void questClaimedRewardsForQuestMilestoneEvent(GPGQuestMilestone milestone)
	{
		Debug.Log("questClaimedRewardsForQuestMilestoneEvent");
	}
	void questCompletedEvent(GPGQuest quest)
	{
		Debug.Log("questCompletedEvent");
	}	
	/// <summary>
	/// The snapshot list handlers only log; Utils.logObject dumps the selected metadata and no load
	/// is started from here.
	/// </summary>
	void snapshotListUserSelectedSnapshotEvent(GPGSnapshotMetadata metadata)
	{
		Debug.Log("snapshotListUserSelectedSnapshotEvent");
		Utils.logObject(metadata);
	}
	void snapshotListUserRequestedNewSnapshotEvent()
	{
		Debug.Log("snapshotListUserRequestedNewSnapshotEvent");
	}
	void snapshotListCanceledEvent()
	{
		Debug.Log("snapshotListCanceledEvent");
	}
	/// <summary>
	/// Snapshot data is UTF-8 text of comma-separated integers whose index sets its meaning: 0
	/// mission level, 1 coins, 2–5 wagons, 6–15 characters, 16 stars, 17–21 upgrade levels, 22–24
	/// hats and 25–31 single counters. Fields past index 31 are ignored, and any missing at the end
	/// leave their values untouched.
	/// </summary>
	void loadSnapshotSucceededEvent(GPGSnapshot snapshot)
	{
		var dataAsBytes = snapshot.snapshotData;
		string Snapshot =  System.Text.Encoding.UTF8.GetString (dataAsBytes);
		Debug.Log("loadSnapshotSucceededEvent " );
		bool loadem = false; 
		string[] stats = {"","","",""};

		stats = Snapshot.Split(',');
		for(int loops = 0; loops < stats.Length; loops++ )
		{
			// Field 0 gates the whole load: loadem becomes true only when the cloud mission level
			// is at least the local one. Since it is tested only at index 0, a lower level leaves
			// every later field unapplied. A field that is not an integer makes int.Parse throw,
			// and the fields after it are not applied.
			if(loops == 0 && int.Parse(stats[loops])>=GameMemory.CurrentMissionLvl)
			{
				loadem = true;
				// League by cloud level: 30 or more calls LeagueAdvance(4), 15–29 calls 3, 5–14
				// calls 2, and below 5 calls none. For example, level 17 gives LeagueAdvance(3).
				if(int.Parse(stats[loops])>=30)
				{
					GameMemory.LeagueAdvance(4);
				}
				else if(int.Parse(stats[loops])>=15)
				{
					GameMemory.LeagueAdvance(3);
				}
				else if(int.Parse(stats[loops])>=5)
				{
					GameMemory.LeagueAdvance(2);
				}
					
				// Mission sets 0–2 are repopulated, and both CurrentMissionLvl and
				// CurrentMissionBonus take the cloud level, each also saved to PlayerPrefs.
				Missionsets.populate(0);
				Missionsets.populate(1);
				Missionsets.populate(2);
				GameMemory.CurrentMissionLvl  = int.Parse(stats[loops]);
				PlayerPrefs.SetInt("CurrentMissionLvl", int.Parse(stats[loops]));

				GameMemory.CurrentMissionBonus  = int.Parse(stats[loops]);
				PlayerPrefs.SetInt("CurrentMissionBonus", int.Parse(stats[loops]));
			}
			//set coins, wagons, carts, stars, upgrades, hats
			if(loadem)
			{
				if(loops == 1)
				{ 
					// Coins is overwritten with the cloud value even when it is lower than the
					// local one.
					GameMemory.Coins = int.Parse(stats[loops]);
					PlayerPrefs.SetInt("Coins", int.Parse(stats[loops]));
				}	
				// The index test comes first in each &&, so int.Parse runs only on the field being
				// handled. A value of exactly 1 buys the item, and any other value leaves
				// ownership as it is; for example, field 3 = "1" calls BuyWagon(2).
				if(loops == 2 && int.Parse(stats[loops])==1)
					GameMemory.BuyWagon(1);
				if(loops == 3 && int.Parse(stats[loops])==1)
					GameMemory.BuyWagon(2);
				if(loops == 4 && int.Parse(stats[loops])==1)
					GameMemory.BuyWagon(3);
				if(loops == 5 && int.Parse(stats[loops])==1)
					GameMemory.BuyWagon(4);
				
				// Fields 6–15 buy characters 1–10, which is the index minus 5.
				if(loops == 6 && int.Parse(stats[loops])==1)
					GameMemory.BuyChar(1);
				if(loops == 7 && int.Parse(stats[loops])==1)
					GameMemory.BuyChar(2);
				if(loops == 8 && int.Parse(stats[loops])==1)
					GameMemory.BuyChar(3);
				if(loops == 9 && int.Parse(stats[loops])==1)
					GameMemory.BuyChar(4);
				if(loops == 10 && int.Parse(stats[loops])==1)
					GameMemory.BuyChar(5);
				if(loops == 11 && int.Parse(stats[loops])==1)
					GameMemory.BuyChar(6);
				if(loops == 12 && int.Parse(stats[loops])==1)
					GameMemory.BuyChar(7);
				if(loops == 13 && int.Parse(stats[loops])==1)
					GameMemory.BuyChar(8);
				if(loops == 14 && int.Parse(stats[loops])==1)
					GameMemory.BuyChar(9);
				if(loops == 15 && int.Parse(stats[loops])==1)
					GameMemory.BuyChar(10);


				if(loops == 16)
				{
					// Stars are overwritten, like coins, without comparing to the local count.
					GameMemory.CurrentStars = int.Parse(stats[loops]);
					PlayerPrefs.SetInt("CurrentStars", int.Parse(stats[loops]));
				}
				
				// Upgrade levels (17–21) and hats (22–24) only ever rise. A cloud 3 against a
				// local 5 keeps 5, while a cloud 6 replaces it and is saved.
				if(loops == 17 && int.Parse(stats[loops])>GameMemory.CashCowUpgradeLevel)
				{
					GameMemory.CashCowUpgradeLevel = int.Parse(stats[loops]);
					PlayerPrefs.SetInt("CashCowUpgradeLevel", int.Parse(stats[loops]));
				}	
				if(loops == 18 && int.Parse(stats[loops])>GameMemory.ExplosionCowUpgradeLevel)
				{
					GameMemory.ExplosionCowUpgradeLevel = int.Parse(stats[loops]);
					PlayerPrefs.SetInt("ExplosionCowUpgradeLevel", int.Parse(stats[loops]));
				}
				if(loops == 19 && int.Parse(stats[loops])>GameMemory.RocketCowUpgradeLevel)
				{
					GameMemory.RocketCowUpgradeLevel = int.Parse(stats[loops]);
					PlayerPrefs.SetInt("RocketCowUpgradeLevel", int.Parse(stats[loops]));
				}
				if(loops == 20 && int.Parse(stats[loops])>GameMemory.PiggyBankUpgradeLevel)
				{
					GameMemory.PiggyBankUpgradeLevel = int.Parse(stats[loops]);
					PlayerPrefs.SetInt("PiggyBankUpgradeLevel", int.Parse(stats[loops]));
				}
				if(loops == 21 && int.Parse(stats[loops])>GameMemory.SpeedUpgradeLevel)
				{
					GameMemory.SpeedUpgradeLevel = int.Parse(stats[loops]);
					PlayerPrefs.SetInt("SpeedUpgradeLevel", int.Parse(stats[loops]));
				}
				
				
				if(loops == 22 && int.Parse(stats[loops])>GameMemory.LadyHatCollected)
				{
					GameMemory.LadyHatCollected = int.Parse(stats[loops]);
					PlayerPrefs.SetInt("LadyHatCollected", int.Parse(stats[loops]));
				}	
				if(loops == 23 && int.Parse(stats[loops])>GameMemory.SoldierHatCollected)
				{
					GameMemory.SoldierHatCollected = int.Parse(stats[loops]);
					PlayerPrefs.SetInt("SoldierHatCollected", int.Parse(stats[loops]));
				}
				if(loops == 24 && int.Parse(stats[loops])>GameMemory.PirateHatCollected)
				{
					GameMemory.PirateHatCollected = int.Parse(stats[loops]);
					PlayerPrefs.SetInt("PirateHatCollected", int.Parse(stats[loops]));
				}
		
				
				// Fields 25–31 are overwritten unconditionally and saved under the pref of the
				// same name.
				if(loops == 25)
				{
					GameMemory.MetalAway = int.Parse(stats[loops]); 
					PlayerPrefs.SetInt("MetalAway", int.Parse(stats[loops]));
				}
				if(loops == 26)
				{ 
					GameMemory.PowerAmmo = int.Parse(stats[loops]);
					PlayerPrefs.SetInt("PowerAmmo", int.Parse(stats[loops]));
				}
				if(loops == 27)
				{
					GameMemory.BallPouch = int.Parse(stats[loops]);
					PlayerPrefs.SetInt("BallPouch", int.Parse(stats[loops]));
				
					// Runs right after BallPouch has been stored from the cloud field.
					GameMemory.ConvertCloudSaveACToGems();
				}
				if(loops == 28)
				{
					GameMemory.GottenBALGold = int.Parse(stats[loops]);
					PlayerPrefs.SetInt("GottenBALGold", int.Parse(stats[loops]));
				}
				if(loops == 29)
				{
					GameMemory.GottenACLGold = int.Parse(stats[loops]);
					PlayerPrefs.SetInt("GottenACLGold", int.Parse(stats[loops]));
				}
				if(loops == 30)
				{
					GameMemory.HasFacebookGold = int.Parse(stats[loops]);
					PlayerPrefs.SetInt("HasFacebookGold", int.Parse(stats[loops]));
				}
				if(loops == 31)
				{
					GameMemory.BugsDetected = int.Parse(stats[loops]);
					PlayerPrefs.SetInt("BugsDetected", int.Parse(stats[loops]));
				}
			}	
		}
	}

	/// <summary>
	/// A failed load changes no GameMemory or PlayerPrefs values; only the error is logged.
	/// </summary>
	void loadSnapshotFailedEvent(string error)
	{
		Debug.Log("loadSnapshotFailedEvent: " + error);
	}
	void saveSnapshotSucceededEvent()
	{
		Debug.Log("saveSnapshotSucceededEvent");
	}	
	void saveSnapshotFailedEvent(string error)
	{
		Debug.Log("saveSnapshotFailedEvent: " + error);
	}
}
