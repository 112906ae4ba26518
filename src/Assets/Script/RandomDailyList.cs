using UnityEngine;

// The 400 daily challenges: the level module and the vehicle of each day (FillDailyList draws them in the editor).
public class RandomDailyList : MonoBehaviour {

	public enum WagonChosenDaily { oldlucky, farmland, redbandit, blockhunter, juggernaut };

	/// <summary>
	/// One day's entry: the level module to load and the wagon the player drives that day.
	/// </summary>
	[System.Serializable] public class DailyEntry {
		public int ModuleChosenForThisDay;
		public WagonChosenDaily WagonChosenToPlay;
	};

	public DailyEntry[] EntriesForDailies = new DailyEntry[400];
}
