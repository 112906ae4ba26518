// Stand-in for Prime31's Play Game Services plug-in (PlayGameServices, GPGManager and its events,
// the GPG* result classes): signing in succeeds on a later frame; once signed in, achievements and
// scores report success (a newly unlocked achievement shows its banner, printed); snapshots are kept
// by name in memory and loaded back. The licence check always fails. Every answer comes through
// GPGManager's events on a later frame. The player signs out in Play Games' own screens: the
// "GPGManager" object the level holds gets the message userSignedOut.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		/// <summary>
		/// Every sign-in reports this one fixed player id, where the real service reports the id of
		/// whoever signed in.
		/// </summary>
		const string PlayerId = "g01000000000000000001";
		const string NotSignedIn = "The player is not signed in";

		static bool signedIn;
		static bool licenceChecked;
		static readonly HashSet<string> unlocked = new HashSet<string>();
		// Snapshots by name, as saved.
		static readonly Dictionary<string, byte[]> snapshots = new Dictionary<string, byte[]>();

		static PlayGameServices()
		{
			Engine.OnReset(() =>
			{
				signedIn = licenceChecked = false;
				unlocked.Clear();
				snapshots.Clear();
			});
		}

		public static void authenticate() { SignIn(); }

		public static void attemptSilentAuthentication() { SignIn(); }

		static void SignIn()
		{
			// Sign-in always succeeds on the next frame here, so authenticationFailedEvent is
			// never raised, unlike the real plug-in, whose sign-in can fail.
			Engine.Later(() =>
			{
				if (!licenceChecked)
				{
					licenceChecked = true;
					GPGManager.LicenseCheckFailed();
				}
				signedIn = true;
				GPGManager.AuthenticationSucceeded(PlayerId);
			});
		}

		public static void unlockAchievement(string achId, bool showsCompletionNotification)
		{
			Engine.Later(() =>
			{
				if (!signedIn)
				{
					GPGManager.UnlockAchievementFailed(achId, NotSignedIn);
					return;
				}
				bool newlyUnlocked = unlocked.Add(achId);
				if (newlyUnlocked && showsCompletionNotification) Debug.Log("Play Games: achievement unlocked " + achId);
				GPGManager.UnlockAchievementSucceeded(achId, newlyUnlocked);
			});
		}

		public static void incrementAchievement(string achievementId, int numSteps)
		{
			Engine.Later(() =>
			{
				// numSteps is ignored and the achievement is never reported as newly unlocked,
				// whereas the real service adds the steps and unlocks the achievement once all of
				// them are reached.
				if (signedIn) GPGManager.IncrementAchievementSucceeded(achievementId, false);
				else GPGManager.IncrementAchievementFailed(achievementId, NotSignedIn);
			});
		}

		public static void submitScore(string leaderboardId, long score, string scoreTag)
		{
			Engine.Later(() =>
			{
				if (signedIn) GPGManager.SubmitScoreSucceeded(leaderboardId, new Dictionary<string, object> { { "leaderboardId", leaderboardId }, { "score", score } });
				else GPGManager.SubmitScoreFailed(leaderboardId, NotSignedIn);
			});
		}

		internal static void SignedOut() { signedIn = false; }

		/// <summary>
		/// This only prints a line, where the real call opens Play Games' achievements screen.
		/// </summary>
		public static void showAchievements() { Debug.Log("Play Games: the achievements screen"); }

		public static void showLeaderboard(string leaderboardId) { Debug.Log("Play Games: the leaderboard screen of " + leaderboardId); }

		public static void saveSnapshot(string snapshotName, bool createIfMissing, byte[] data, string description)
		{
			Engine.Later(() =>
			{
				if (signedIn && (createIfMissing || snapshots.ContainsKey(snapshotName)))
				{
					// The save is kept only in memory until Engine.Reset, and the description is
					// ignored, unlike the real service, which stores the snapshot and its
					// description in the player's cloud save.
					snapshots[snapshotName] = (byte[])data.Clone();
					GPGManager.SaveSnapshotSucceeded();
				}
				else GPGManager.SaveSnapshotFailed(signedIn ? "No snapshot named " + snapshotName : NotSignedIn);
			});
		}

		public static void loadSnapshot(string snapshotName)
		{
			Engine.Later(() =>
			{
				byte[] data;
				if (!signedIn) GPGManager.LoadSnapshotFailed(NotSignedIn);
				else if (snapshots.TryGetValue(snapshotName, out data)) GPGManager.LoadSnapshotSucceeded(new GPGSnapshot { snapshotData = (byte[])data.Clone() });
				else GPGManager.LoadSnapshotFailed("No snapshot named " + snapshotName);
			});
		}
	}

	public class GPGManager : MonoBehaviour
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;
		public static event Action licenseCheckFailedEvent;
		public static event Action<string> profileImageLoadedAtPathEvent;
		public static event Action<string> finishedSharingEvent;
		public static event Action<GPGPlayerInfo, string> loadPlayerCompletedEvent;
		public static event Action userSignedOutEvent;
		public static event Action<string> reloadDataForKeyFailedEvent;
		public static event Action<string> reloadDataForKeySucceededEvent;
		public static event Action<GPGSnapshotMetadata> snapshotListUserSelectedSnapshotEvent;
		public static event Action snapshotListUserRequestedNewSnapshotEvent;
		public static event Action snapshotListCanceledEvent;
		public static event Action<GPGSnapshot> loadSnapshotSucceededEvent;
		public static event Action<string> loadSnapshotFailedEvent;
		public static event Action saveSnapshotSucceededEvent;
		public static event Action<string> saveSnapshotFailedEvent;
		public static event Action<string, string> unlockAchievementFailedEvent;
		public static event Action<string, bool> unlockAchievementSucceededEvent;
		public static event Action<string, string> incrementAchievementFailedEvent;
		public static event Action<string, bool> incrementAchievementSucceededEvent;
		public static event Action<string, string> revealAchievementFailedEvent;
		public static event Action<string> revealAchievementSucceededEvent;
		public static event Action<string, string> submitScoreFailedEvent;
		public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;
		public static event Action<string, string> loadScoresFailedEvent;
		public static event Action<List<GPGScore>> loadScoresSucceededEvent;
		public static event Action<List<GPGEvent>> allEventsLoadedEvent;
		public static event Action<GPGQuest> questListLauncherAcceptedQuestEvent;
		public static event Action<GPGQuestMilestone> questClaimedRewardsForQuestMilestoneEvent;
		public static event Action<GPGQuest> questCompletedEvent;

		// The phone's Play Games side: the player signed out in Play Games' own screens (the host's "tap GPGManager userSignedOut").
		void userSignedOut()
		{
			PlayGameServices.SignedOut();
			if (userSignedOutEvent != null) userSignedOutEvent();
		}

		internal static void AuthenticationSucceeded(string playerId) { if (authenticationSucceededEvent != null) authenticationSucceededEvent(playerId); }
		internal static void LicenseCheckFailed() { if (licenseCheckFailedEvent != null) licenseCheckFailedEvent(); }
		internal static void UnlockAchievementSucceeded(string id, bool newlyUnlocked) { if (unlockAchievementSucceededEvent != null) unlockAchievementSucceededEvent(id, newlyUnlocked); }
		internal static void UnlockAchievementFailed(string id, string error) { if (unlockAchievementFailedEvent != null) unlockAchievementFailedEvent(id, error); }
		internal static void IncrementAchievementSucceeded(string id, bool newlyUnlocked) { if (incrementAchievementSucceededEvent != null) incrementAchievementSucceededEvent(id, newlyUnlocked); }
		internal static void IncrementAchievementFailed(string id, string error) { if (incrementAchievementFailedEvent != null) incrementAchievementFailedEvent(id, error); }
		internal static void SubmitScoreSucceeded(string id, Dictionary<string, object> report) { if (submitScoreSucceededEvent != null) submitScoreSucceededEvent(id, report); }
		internal static void SubmitScoreFailed(string id, string error) { if (submitScoreFailedEvent != null) submitScoreFailedEvent(id, error); }
		internal static void LoadSnapshotSucceeded(GPGSnapshot snapshot) { if (loadSnapshotSucceededEvent != null) loadSnapshotSucceededEvent(snapshot); }
		internal static void LoadSnapshotFailed(string error) { if (loadSnapshotFailedEvent != null) loadSnapshotFailedEvent(error); }
		internal static void SaveSnapshotSucceeded() { if (saveSnapshotSucceededEvent != null) saveSnapshotSucceededEvent(); }
		internal static void SaveSnapshotFailed(string error) { if (saveSnapshotFailedEvent != null) saveSnapshotFailedEvent(error); }
	}

	public class GPGSnapshot
	{
		public byte[] snapshotData;
	}

	public class GPGSnapshotMetadata
	{
	}

	public class GPGPlayerInfo
	{
	}

	public class GPGScore
	{
	}

	public class GPGEvent
	{
	}

	public class GPGQuest
	{
	}

	public class GPGQuestMilestone
	{
	}
}
