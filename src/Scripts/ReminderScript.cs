using UnityEngine;
using Prime31;

// The reminder badges on the main menu's Shop, Sheep, Wagon and Friends buttons. Each start of the
// game counts one more session since each of those menus was last opened (kept in the prefs under
// the counter's own name); a menu's badge shows once its count reaches SessionsBeforeReminder.
// Opening the menu (GUIMaster.MenuOpen) hides the badge and starts its count again.
public class ReminderScript : MonoBehaviour {

	public static int AmountOfSessionsSinceShop, AmountOfSessionsSinceSheep, AmountOfSessionsSinceWagon, AmountOfSessionsSinceFriends;

	public GUIMaster MasterMenu;
	public int SessionsBeforeReminder = 3;

	void Start()
	{
		AmountOfSessionsSinceShop = CountSession("AmountOfSessionsSinceShop");
		AmountOfSessionsSinceSheep = CountSession("AmountOfSessionsSinceSheep");
		AmountOfSessionsSinceWagon = CountSession("AmountOfSessionsSinceWagon");
		AmountOfSessionsSinceFriends = CountSession("AmountOfSessionsSinceFriends");
		MasterMenu.ShopReminder.SetActive(AmountOfSessionsSinceShop >= SessionsBeforeReminder);
		MasterMenu.SheepReminder.SetActive(AmountOfSessionsSinceSheep >= SessionsBeforeReminder);
		MasterMenu.WagonReminder.SetActive(AmountOfSessionsSinceWagon >= SessionsBeforeReminder);
		MasterMenu.FriendReminders.SetActive(AmountOfSessionsSinceFriends >= SessionsBeforeReminder);
	}

	static int CountSession(string Key)
	{
		int Sessions = P31Prefs.getInt(Key) + 1;
		P31Prefs.setInt(Key, Sessions);
		return Sessions;
	}

	// The menu saved under Key was opened after Sessions sessions: its count starts again from 0.
	public static void RefreshStartUpTimer(int Sessions, string Key)
	{
		if (Sessions == 0)
			return;
		switch (Key)
		{
		case "AmountOfSessionsSinceShop":
			AmountOfSessionsSinceShop = 0;
			break;
		case "AmountOfSessionsSinceSheep":
			AmountOfSessionsSinceSheep = 0;
			break;
		case "AmountOfSessionsSinceWagon":
			AmountOfSessionsSinceWagon = 0;
			break;
		case "AmountOfSessionsSinceFriends":
			AmountOfSessionsSinceFriends = 0;
			break;
		}
		P31Prefs.setInt(Key, 0);
	}
}
