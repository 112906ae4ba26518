using Prime31;
using UnityEngine;
using Xunit;

public class EconomyTests
{
	/// <summary>
	/// Found again on each use, so after Play.Load it is the reloaded level's Camera.
	/// </summary>
	static GUIMaster Gui { get { return Play.Find("Camera").GetComponent<GUIMaster>(); } }
	/// <summary>
	/// The loot table is the PiggyBank reached through the piggy panel's BreakPig. Tests overwrite
	/// its chances to force a single outcome.
	/// </summary>
	static PiggyBank LootTable { get { return Gui.PiggyBankPanel.GetComponent<BreakPig>().PigChances.GetComponent<PiggyBank>(); } }

	// A new install, in English, on this machine's network.
	static void Start()
	{
		Play.Fresh(1);
		// English is set because tests compare label text such as "MAXED" and "1 x Metal Zapper".
		I2.Loc.LocalizationManager.CurrentLanguage = "English (United States)";
	}

	static void Tap(string obj, string handler)
	{
		// Runs one frame after the message, so work the handler leaves for the next frame is done
		// before the test checks.
		Play.Find(obj).SendMessage(handler);
		Engine.Frame();
	}

	// A purchase: the store's dialog answers half a second later.
	static void Buy(string obj, string handler)
	{
		Play.Find(obj).SendMessage(handler);
		Engine.Run(0.6f);
	}

	static string Text(string name) { return Play.Find(name).GetComponent<UILabel>().text; }

	static string Rider(GameObject seat)
	{
		// Returns on its first pass: the seat's first child is the sheep riding it, and null means
		// the seat is empty.
		foreach (Transform sheep in seat.transform)
			return sheep.name;
		return null;
	}

	// Breaks the open piggy and closes it once the reward is counted.
	static string BreakThePiggy()
	{
		Tap("PiggyBankPanel", "HitPig");
		// Three seconds cover the break and the counting-up of the reward before TextPig is read.
		Engine.Run(3f);
		string reward = Text("TextPig");
		Tap("PiggyBankPanel", "CheckIfPig");
		Assert.Null(GameObject.Find("PiggyBankPanel"));
		return reward;
	}

	[Fact]
	public void TheGoldShopSellsAPowerShotAZapperAndUpgradesAtPricesFromPrices()
	{
		Start();
		GameMemory.Coins = 2000;
		Tap("Camera", "OpenShop");
		Tap("Camera", "BuyPowerShot");
		Tap("Camera", "BuyMetalZapper");
		Tap("Camera", "UpgradeRocketCow");
		// 2000 gold minus 300 for the power shot, 300 for the zapper and 500 for the rocket cow
		// upgrade leaves 900. The reload check below expects the same 900.
		Assert.Equal(2000 - 300 - 300 - 500, GameMemory.ReadCoin());
		Assert.Equal("1", Text("PowerShotsOwned"));
		Assert.Equal("1", Text("MetalZappersOwned"));
		Assert.Equal("1000", Text("ULRocketCow"));
		// The progress bar's x scale after one level is compared to three decimal places.
		Assert.Equal(0.163f, Gui.RCProgress.transform.localScale.x, 3);
		Play.Load(1);
		Assert.Equal(new[] { 900, 1, 1, 1 }, new[] { GameMemory.Coins, GameMemory.PowerAmmo, GameMemory.MetalAway, GameMemory.RocketCowUpgradeLevel });
	}

	[Theory]
	[InlineData("BuyPowerShot")]
	[InlineData("BuyPiggybank")]
	[InlineData("UpgradeSpeed")]
	public void WithTooLittleGoldTheShopOpensTheGemsOrGoldChooser(string handler)
	{
		Start();
		// 299 gold is one short of the 300 a power shot costs above, and far short of the 1000 the
		// shop piggy takes in a later test. So each handler opens the chooser and charges nothing.
		GameMemory.Coins = 299;
		Tap("Camera", "OpenShop");
		Tap("Camera", handler);
		Play.Find("GOSChoser");
		Assert.Equal(299, GameMemory.ReadCoin());
		Assert.Null(GameObject.Find("PiggyBankPanel"));
	}

	[Fact]
	public void AnUpgradeAtLevelSixShowsMaxedAndCostsNothingMore()
	{
		Start();
		GameMemory.Coins = 40000;
		Tap("Camera", "OpenShop");
		// Seven taps with the level capped at 6: the seventh finds the upgrade maxed, so the six
		// paid levels cost 30500 in all.
		for (int i = 0; i < 7; i++)
			Tap("Camera", "UpgradeCashCow");
		Assert.Equal(6, GameMemory.CashCowUpgradeLevel);
		Assert.Equal(40000 - 30500, GameMemory.ReadCoin());
		Assert.Equal("MAXED", Text("CCMaxed"));
		Assert.Null(GameObject.Find("CCUnmaxed"));
		// The capped tap opens no store either.
		Assert.Null(GameObject.Find("GemsOrGoldStore"));
	}

	[Fact]
	public void GemsTurnIntoGoldAndAZapperConversionShowsItsGift()
	{
		Start();
		GameMemory.BugsDetected = 20;
		// 20 gems: tier 1 turns 10 of them into 1000 gold, and the zapper conversion then takes 3
		// of the remaining 10, leaving 7.
		Tap("Camera", "ConvertTier1");
		Assert.Equal(new[] { 10, 1000 }, new[] { GameMemory.BugsFound(), GameMemory.ReadCoin() });
		Tap("Camera", "ConvertTier1Zap");
		Assert.Equal(new[] { 7, 1 }, new[] { GameMemory.BugsFound(), GameMemory.MetalAway });
		Assert.Equal("1 x Metal Zapper", Text("TextPig"));
		Assert.Equal("1", Gui.ZapperIconCounter.text);
		Engine.Run(1f);
		Tap("PiggyBankPanel", "CheckIfPig");
		Assert.Null(GameObject.Find("PiggyBankPanel"));
		// Closing the gift panel does not credit the zapper a second time.
		Assert.Equal(1, GameMemory.MetalAway);
	}

	[Theory]
	[InlineData(0, "ConvertTier1", 25)]
	[InlineData(5, "ConvertTier2", 25)]
	[InlineData(4, "ConvertTier2", 120)]
	[InlineData(0, "ConvertTier3Power", 120)]
	[InlineData(0, "ConvertTier5", 550)]
	public void TooFewGemsBuyTheSmallestPackThatCoversTheShortfall(int gems, string handler, int pack)
	{
		Start();
		Engine.Run(0.5f);
		GameMemory.BugsDetected = gems;
		GoogleIAB.PayNextPurchase();
		Buy("Camera", handler);
		Assert.Equal(0, GameMemory.ReadCoin());
		Assert.Equal(gems + pack, GameMemory.BugsFound());
		// No purchase is left waiting on the store.
		Assert.False(AndroidBuy.Await);
	}

	[Fact]
	public void TheStoreShowsPricesAndAnUnpaidPurchaseStopsTheSpinnerWithNothingGranted()
	{
		Start();
		Engine.Run(3f);
		Tap("Camera", "OpenStore");
		Tap("Camera", "OpenGemsStore");
		Assert.Equal("7 kr", Text("BuyTier1Coins"));
		Assert.Equal("39 kr", Text("BuyTier3AmmoCrate"));
		// PayNextPurchase is never called here, so each purchase fails unpaid. The spinner must be
		// up after one frame and gone once the failure arrives.
		foreach (string buy in new[] { "BoughtCoinTHREETWENTYNINE", "BuyBallPouchT3", "BoughtMetalZapperT2", "BoughtCoinPowerShot", "BoughtStarterBundle", "BoughtCoinDoubler" })
		{
			Play.Find("Camera").SendMessage(buy);
			Engine.Frame();
			Play.Find("PurchaseTimer");
			Engine.Run(0.6f);
			Assert.Null(GameObject.Find("PurchaseTimer"));
			Assert.False(AndroidBuy.Await);
		}
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 1 }, new[] { GameMemory.BugsDetected, GameMemory.BallPouch, GameMemory.MetalAway, GameMemory.PowerAmmo, GameMemory.StartPack1Boubht, GameMemory.GoldDoubleBought });
	}

	[Fact]
	public void APaidPurchaseIsGrantedAndRestoringQueriesAgainAndStopsTheSpinner()
	{
		Start();
		Engine.Run(0.5f);
		GoogleIAB.PayNextPurchase();
		Buy("Camera", "BuyBallPouchT2");
		GoogleIAB.PayNextPurchase();
		Buy("Camera", "BoughtAdRemover");
		// The tier 2 ball pouch gives 3 pouches.
		Assert.Equal(new[] { 3, 1 }, new[] { GameMemory.BallPouch, GameMemory.AdBoughtAway });
		Assert.Null(GameObject.Find("PurchaseTimer"));
		GameMemory.AdBoughtAway = 0;
		Play.Find("Camera").SendMessage("RestoreBought");
		Play.Find("PurchaseTimer");
		Engine.Frame();
		Assert.Null(GameObject.Find("PurchaseTimer"));
		Assert.Equal(1, GameMemory.AdBoughtAway);
		Assert.False(AndroidBuy.Await);
	}

	[Fact]
	public void APiggyFromTheShopIsBrokenCreditedAndTheShopComesBack()
	{
		Start();
		GameMemory.Coins = 1000;
		Tap("Camera", "OpenShop");
		Tap("Camera", "BuyPiggybank");
		// The shop closes while the piggy is shown, and it is back once the piggy is closed
		// (PowerShotsOwned is read from it).
		Assert.Null(GameObject.Find("ShopPanel"));
		Assert.Equal("1 x Power Shot", BreakThePiggy());
		Assert.Equal(new[] { 0, 1 }, new[] { GameMemory.ReadCoin(), GameMemory.PowerAmmo });
		Assert.Equal("1", Text("PowerShotsOwned"));
	}

	[Fact]
	public void AGoldenPiggyAtRankFiftyAndABaconPiggyGiveDoubleLoot()
	{
		Start();
		// Ending a game at rank 50 with 5 stars gives a golden piggy, which pays 2 power shots and
		// spends the stars.
		GameMemory.CurrentMissionLvl = 50;
		GameMemory.CurrentStars = 5;
		Tap("Camera", "MissionCheckEndGame");
		Assert.Equal("2 x Power Shot", BreakThePiggy());
		Assert.Equal(0, GameMemory.CurrentStars);
		Tap("Camera", "OpenFriends");
		// The bacon piggy from the friends panel also pays double, 2 zappers, and the friends
		// panel is back afterwards.
		Tap("Camera", "BaconToPig");
		Assert.Equal("2 x Metal Zapper", BreakThePiggy());
		Assert.Equal(new[] { 2, 2 }, new[] { GameMemory.PowerAmmo, GameMemory.MetalAway });
		Play.Find("FriendsPanel");
	}

	[Fact]
	public void TheVideoCrateGivesGemsFirstAndAPiggyLater()
	{
		Start();
		Engine.Run(1f);
		Tap("Camera", "OpenFreeGold");
		Tap("Camera", "WatchFreeSupplyVideo");
		Engine.Run(1f);
		Assert.Equal("3 x Gems", Text("TextPig"));
		Tap("PiggyBankPanel", "CheckIfPig");
		// The second video's crate is a piggy, which is broken by hand. The totals are the first
		// crate's 3 gems and this piggy's zapper.
		Tap("Camera", "WatchFreeSupplyVideo");
		Engine.Run(0.5f);
		Assert.Equal("1 x Metal Zapper", BreakThePiggy());
		Assert.Equal(new[] { 3, 1 }, new[] { GameMemory.BugsDetected, GameMemory.MetalAway });
		Play.Find("FreeGoldPanel");
	}

	[Fact]
	public void TheDailyRewardCountsItsGoldAndReturnsToTheDailyMenu()
	{
		Start();
		GameMemory.DailyLvl = 3;
		BreakPig.DailyRewardActivate = true;
		Tap("Camera", "OpenPiggyBank");
		Engine.Run(3f);
		Assert.Equal("1000 Gold", Text("TextPig"));
		// DailyLvl 3 gives the day-3 reward of 1000 gold. It is credited on closing, and the flag
		// is cleared before the daily menu comes back.
		Assert.Equal("Day 3 complete!", Text("DailyTextLabel"));
		Tap("PiggyBankPanel", "CheckIfPig");
		Assert.Equal(1000, GameMemory.ReadCoin());
		Assert.False(BreakPig.DailyRewardActivate);
		Play.Find("DailyPanel");
	}

	[Fact]
	public void AGiftShowsWhatTheGiverCreditedWithoutCreditingItAgain()
	{
		Start();
		// The giver's credit is made here directly. The gift panel must show the 750 without
		// adding it again, so gold stays 750, not 1500.
		GameMemory.FreeCoin(750);
		Gui.GiftAReward("Gold", 750);
		Engine.Run(3f);
		Assert.Equal("750 Gold", Text("TextPig"));
		Tap("PiggyBankPanel", "CheckIfPig");
		Assert.Null(GameObject.Find("PiggyBankPanel"));
		Assert.Equal(750, GameMemory.ReadCoin());
	}

	[Fact]
	public void AGiftedGoldenPiggyAndTheRankTwentyPiggyAreGoldenAndCreditTheirGold()
	{
		Start();
		PiggyBank table = LootTable;
		// Gold only, and no very large pile, so both golden piggies pay the same 2000: 2000, then
		// 2000 + 2000 = 4000.
		table.ChanceOfItem = table.ChanceOfGem = table.ChanceOfToken = 0;
		table.ChanceOfGold = 100;
		table.CVLargeGoldPile = 0;
		GameMemory.GMPig = 7;
		Gui.GiftAReward("Gold Piggy", 1);
		Engine.Frame();
		Assert.Equal("2000 Gold", BreakThePiggy());
		Assert.Equal(2000, GameMemory.ReadCoin());
		BreakPig.RankTrackReward = true;
		GameMemory.CurrentMissionLvl = 20;
		Tap("Camera", "OpenPiggyBank");
		Assert.Equal("2000 Gold", BreakThePiggy());
		Assert.Equal(4000, GameMemory.ReadCoin());
	}

	[Fact]
	public void LaterPiggiesDrawFromPiggyBanksLootTable()
	{
		Start();
		PiggyBank table = LootTable;
		// Tokens only, with the pirate and soldier hats at 0, leaves the lady's hat as the one
		// token.
		table.ChanceOfGold = table.ChanceOfItem = table.ChanceOfGem = 0;
		table.ChanceOfToken = 100;
		table.CPirateHat = table.CSoldierHat = 0;
		GameMemory.GMPig = 7;
		Tap("Camera", "OpenPiggyBank");
		Assert.Equal("1 x Lady's Hat", BreakThePiggy());
		Assert.Equal(1, GameMemory.LadyHatCollected);
		table.ChanceOfToken = 0;
		table.ChanceOfGold = 100;
		// Gold only, and only the very large pile, which gives 1600 to 3000 gold.
		table.CTinyGoldPile = table.CSmallGoldPile = table.CMediumGoldPile = table.CLargeGoldPile = 0;
		table.CVLargeGoldPile = 100;
		Tap("Camera", "OpenPiggyBank");
		BreakThePiggy();
		Assert.InRange(GameMemory.ReadCoin(), 1600, 3000);
	}

	[Fact]
	public void TheSheepGarageBuysWithGoldAndTheNewSheepRidesTheVehicle()
	{
		Start();
		GameMemory.Coins = 2000;
		Tap("Camera", "OpenSheep");
		Tap("SheepPanel", "OnClickWTwoD");
		// The label writes thousands with a dot. 2000 − 1500 leaves 500 gold, and Daisy becomes
		// sheep 1.
		Assert.Equal("1.500", Text("CoinCostTxt"));
		Tap("SheepPanel", "Selector");
		Assert.Equal(new[] { 500, 1, 1 }, new[] { GameMemory.ReadCoin(), GameMemory.DaisyB, GameMemory.LastCharUsed });
		Assert.Equal("Selected", Text("SelectLabel"));
		Assert.Equal("SheepDaisy(Clone)", Rider(WagonChosen.CurCharHold));
		Tap("SheepPanel", "OnClickWOneD");
		// Choosing the owned first sheep costs nothing and makes it sheep 0.
		Tap("SheepPanel", "Selector");
		Assert.Equal(0, GameMemory.LastCharUsed);
		Tap("SheepPanel", "OnClickWThreeD");
		Tap("SheepPanel", "Selector");
		// The third sheep costs more than the 500 left, so the chooser opens and it stays
		// unbought.
		Play.Find("GOSChoser");
		Assert.Equal(new[] { 500, 0 }, new[] { GameMemory.ReadCoin(), GameMemory.CupCakeB });
	}

	[Fact]
	public void HatsUnlockTheirSheepAndRankOrGemsUnlockAbralamb()
	{
		Start();
		GameMemory.LadyHatCollected = 10;
		GameMemory.BugsDetected = 40;
		Tap("Camera", "OpenSheep");
		Tap("SheepPanel", "OnClickWSevenD");
		// Ten lady's hats unlock the Lady, sheep 6, for no gold.
		Tap("SheepPanel", "Selector");
		Assert.Equal(new[] { 1, 6, 0 }, new[] { GameMemory.LadyB, GameMemory.LastCharUsed, GameMemory.ReadCoin() });
		Tap("SheepPanel", "OnClickWElevenD");
		// Before rank 30 is set, choosing sheep eleven starts a store purchase. It fails unpaid,
		// so NinjaB stays 0.
		Buy("SheepPanel", "Selector");
		Assert.Equal(0, GameMemory.NinjaB);
		Assert.False(AndroidBuy.Await);
		Tap("SheepPanel", "OnClickWTenD");
		Tap("SheepPanel", "Selector");
		// The farmer costs 35 of the 40 gems, leaving 5, and becomes sheep 9.
		Assert.Equal(new[] { 1, 5, 9 }, new[] { GameMemory.FarmerB, GameMemory.BugsDetected, GameMemory.LastCharUsed });
		GameMemory.CurrentMissionLvl = 30;
		Tap("SheepPanel", "OnClickWElevenD");
		Tap("SheepPanel", "Selector");
		// At rank 30 sheep eleven unlocks with no gems spent.
		Assert.Equal(new[] { 1, 5 }, new[] { GameMemory.NinjaB, GameMemory.BugsDetected });
	}

	[Fact]
	public void BraggingOpensTheShareDialogWithTheItemsName()
	{
		Start();
		int shared = 0;
		System.Action<string> count = id => shared++;
		// The event is static, so the counter is removed in finally so it cannot count shares in
		// later tests.
		FacebookManager.shareDialogSucceededEvent += count;
		try
		{
			Tap("Camera", "OpenSheep");
			Tap("SheepPanel", "Brag");
			Engine.Run(0.2f);
			// The share text carries an {ITEM} placeholder for the item's name.
			Assert.Equal("I just unlocked Fluffy in Block Amok!", Gui.SheepPanel.GetComponent<PanelSelecedChar>().FBTrans.text.Replace("{ITEM}", "Fluffy"));
			Tap("Camera", "CloseLastOpenMenu");
			Tap("Camera", "OpenWagon");
			Tap("WagonPanel", "Brag");
			Engine.Run(0.2f);
			Assert.Equal(2, shared);
		}
		finally { FacebookManager.shareDialogSucceededEvent -= count; }
	}

	[Fact]
	public void TheVehicleGarageBuysAVehicleThatCarriesTheChosenSheep()
	{
		Start();
		GameMemory.SelectChar(4);
		// Reloading after SelectChar builds the garage with sheep 4 chosen.
		Play.Load(1);
		GameMemory.Coins = 20000;
		Tap("Camera", "OpenWagon");
		Tap("WagonPanel", "OnClickWThreeD");
		Assert.Equal("15.000", Text("WagonCost"));
		// The garage preview holds a clone of the chosen sheep's clone, hence the doubled suffix.
		// The player's vehicle holds a single clone.
		Assert.Equal("SheepWoolsky(Clone)(Clone)", Rider(Gui.WagonPanel.GetComponent<PanelSelecedTest>().WagonToShowCharHolder[2]));
		Tap("WagonPanel", "Selector");
		// 20000 − 15000 leaves 5000. The vehicle becomes vehicle 2 and replaces vehicle 0 on the
		// player.
		Assert.Equal(new[] { 5000, 1, 2 }, new[] { GameMemory.ReadCoin(), GameMemory.CarBought, GameMemory.LastWagonUsed });
		WagonChosen vehicles = Play.Find("Player").GetComponent<WagonChosen>();
		Assert.True(vehicles.Wagons[2].activeSelf && !vehicles.Wagons[0].activeSelf);
		Assert.Equal("SheepWoolsky(Clone)", Rider(vehicles.CharHolders[2]));
		Tap("WagonPanel", "OnClickWFourD");
		Tap("WagonPanel", "Selector");
		// The fourth vehicle costs more than the 5000 left, so the chooser opens.
		Play.Find("GOSChoser");
		Assert.Equal(0, GameMemory.TankBought);
	}

	[Fact]
	public void TheJuggernautComesByRankOrForEightHundredGems()
	{
		Start();
		GameMemory.BugsDetected = 799;
		Tap("Camera", "OpenWagon");
		Tap("WagonPanel", "OnClickWFiveD");
		Assert.Equal("800", Text("PriceUnlock"));
		Tap("WagonPanel", "Selector");
		// 799 gems is one short of 800, so nothing changes.
		Assert.Equal(new[] { 0, 799 }, new[] { GameMemory.JugganautBought, GameMemory.BugsDetected });
		GameMemory.BugsDetected = 800;
		Tap("WagonPanel", "Selector");
		Assert.Equal(new[] { 1, 0, 4 }, new[] { GameMemory.JugganautBought, GameMemory.BugsDetected, GameMemory.LastWagonUsed });
		// Both flags are cleared so that the rank-50 unlock can be checked: it gives the vehicle
		// with the gems still at 0.
		GameMemory.JugganautBought = GameMemory.JugganautPaid = 0;
		GameMemory.CurrentMissionLvl = 50;
		Tap("WagonPanel", "OnClickWOneD");
		Tap("WagonPanel", "Selector");
		Tap("WagonPanel", "OnClickWFiveD");
		Tap("WagonPanel", "Selector");
		Assert.Equal(new[] { 1, 0, 4 }, new[] { GameMemory.JugganautBought, GameMemory.BugsDetected, GameMemory.LastWagonUsed });
	}
}
