/*
 * Checks the menu stack in GUIMaster: each open handler shows its panel, and CloseLastOpenMenu
 * removes it and empties ListOfMenusOpened. Nested store pages close one level at a time.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Looked up on each use, so it follows the camera of whichever scene is loaded.
	/// </summary>
	static GUIMaster Gui { get { return Play.Find("Camera").GetComponent<GUIMaster>(); } }

	[Theory]
	[InlineData("OpenShop", "ShopPanel", true)]
	[InlineData("OpenStore", "GemsOrGoldStore", false)]
	[InlineData("OpenSheep", "SheepPanel", true)]
	[InlineData("OpenWagon", "WagonPanel", true)]
	[InlineData("OpenFriends", "FriendsPanel", true)]
	[InlineData("OpenOptions", "OptionsPanel", true)]
	[InlineData("OpenRating", "RatePanel", false)]
	[InlineData("OpenAdventure", "AdventurePanel", true)]
	[InlineData("OpenDaily", "DailyPanel", true)]
	[InlineData("OpenFreeGold", "FreeGoldPanel", true)]
	[InlineData("OpenBreifing", "BreifingPanel", true)]
	public void EachMenuShowsItsPanelAndBackClosesIt(string handler, string panel, bool hidesMainMenu)
	{
		Play.Fresh(1);
		GameMemory.TUTORIALENABLED = 0;
		Play.Find("Camera").SendMessage(handler);
		Engine.Run(0.5f);
		Play.Find(panel);
		// The store and rating panels open over the main menu, so LetsPlay stays; the other listed
		// panels hide it.
		Assert.Equal(hidesMainMenu, GameObject.Find("LetsPlay") == null);
		Play.Find("Camera").SendMessage("CloseLastOpenMenu");
		Engine.Run(0.5f);
		Assert.Null(GameObject.Find(panel));
		Play.Find("LetsPlay");
		Assert.Empty(Gui.ListOfMenusOpened);
	}

	[Fact]
	public void TheStoresGemsAndGoldPagesOpenInsideTheChooser()
	{
		Play.Fresh(1);
		Gui.MenuOpen(GUIMaster.Menus.GOGChoser);
		Gui.MenuOpen(GUIMaster.Menus.GOGGems);
		Play.Find("GOGGems");
		// The gems page replaces the chooser; one close brings the chooser back and a second
		// closes the whole store.
		Assert.Null(GameObject.Find("GOSChoser"));
		Gui.CloseLastOpenMenu();
		Play.Find("GOSChoser");
		Gui.CloseLastOpenMenu();
		Assert.Null(GameObject.Find("GemsOrGoldStore"));
	}

	[Fact]
	public void AReminderBadgeShowsAfterSessionsWithoutOpeningTheMenu()
	{
		Play.Fresh(1);
		Play.Load(1);
		Play.Load(1);
		// After Play.Fresh and two more loads without opening the shop, its reminder badge shows;
		// opening the shop clears it, and it stays gone after the next load.
		Play.Find("ShopReminder");
		Play.Find("Camera").SendMessage("OpenShop");
		Assert.Null(GameObject.Find("ShopReminder"));
		Play.Load(1);
		Assert.Null(GameObject.Find("ShopReminder"));
	}
}
