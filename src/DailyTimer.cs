using UnityEngine;
using System;
using Prime31;

// The friends ladder's day, from the device clock, remembered in the prefs ("DailyTimerDay", as
// yyyymmdd). On a new day (checked at the start and every CheckEverySeconds while the game runs)
// the bacon sends start again: nobody has been sent bacon today, and FriendList reloads every
// friend's score (LoadScoresAgain) and shows every friend's send-bacon button again
// (ResetBaconSends). FriendList clears ResetBaconSends when that load is done; LoadScoresAgain
// then goes back to false until the next day.
public class DailyTimer : MonoBehaviour {

	public static bool LoadScoresAgain;
	public static bool ResetBaconSends;

	public float CheckEverySeconds = 60f;

	void Start()
	{
		CheckDay();
		InvokeRepeating("CheckDay", CheckEverySeconds, CheckEverySeconds);
	}

	void Update()
	{
		if (LoadScoresAgain && !ResetBaconSends)
			LoadScoresAgain = false;
	}

	void CheckDay()
	{
		// Uses the device's local time, so changing the clock or time zone changes the day.
		DateTime Now = DateTime.Now;
		// Month and day fill the last four digits, so every change of day gives a different
		// number.
		int Today = Now.Year * 10000 + Now.Month * 100 + Now.Day;
		if (P31Prefs.getInt("DailyTimerDay") == Today)
			return;
		P31Prefs.setInt("DailyTimerDay", Today);
		// The sent list is emptied in memory and in the prefs, so a restart also sees no bacon
		// sent today.
		GameMemory.SentBaconTo = string.Empty;
		P31Prefs.setString("SentBaconTo", GameMemory.SentBaconTo);
		LoadScoresAgain = true;
		ResetBaconSends = true;
	}
}
