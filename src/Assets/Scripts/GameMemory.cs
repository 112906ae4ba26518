using UnityEngine;
using System;

public class GameMemory : MonoBehaviour {

	// The first day of the 400-day daily schedule.
	static readonly DateTime DailyScheduleStart = new DateTime(2016, 1, 1);

	public static bool IsConnectedTime;
	public static int CurrentDailyDay;

	public void retryGetTime()
	{
		int DaysSinceStart = (int)(DateTime.Now.Date - DailyScheduleStart).TotalDays;
		CurrentDailyDay = DaysSinceStart % 400;
		IsConnectedTime = true;
	}
}
