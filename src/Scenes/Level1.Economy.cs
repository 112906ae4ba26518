/*
 * Fills in the economy half of Level1's scene. BuildShopAndGarages finds GUIMaster on Camera and
 * Prices on GameCentral, sets the costs and the gem numbers, then builds the shop, the store, the
 * piggy bank and both garages in that order. It relies on BuildMenus having already made Camera
 * and stored the panels on GUIMaster. Most parts come from Parts, which makes one child per field
 * name and stores either the child or a new component into that public field, so every name passed
 * must match a field exactly.
 */
using UnityEngine;

// Level 1, the economy: the gold shop, the gems-or-gold store with its conversions and billing's price labels,
// the piggy bank (BreakPig) and the sheep and vehicle garages.
public static partial class Level1 {

	/// <summary>
	/// These are parallel arrays of 11 entries each and both go to the sheep garage unchanged, so
	/// the third name lines up with "An extra shot".
	/// </summary>
	static readonly string[] CharNames = { "Fluffy", "Daisy", "Clara Cupcake", "Lambton", "Wool Greatzky", "Thor Thunderfluff",
		"Lady Dufflewool", "Sgt. McFluff", "Blackhat Billy", "Abralamb", "Shadowhoof" };
	static readonly string[] CharDescriptions = { "Extra gold from cash cows", "A free piggy bank now and then", "An extra shot",
		"Gold for toppled blocks", "A bonus for toppled blocks", "More gold from the plow", "A free power shot now and then",
		"Rocket cows explode", "Golden piggies", "Free at rank 10", "A ninja star" };
	static readonly string[] WagonNames = { "Old Lucky", "Farmland Express", "Red Bandit", "Blockhunter Mk1", "Juggernaut" };

	static partial void BuildShopAndGarages()
	{
		// GameObject.Find only returns active objects, so Camera from BuildMenus and an object
		// named GameCentral must already exist and be active.
		GUIMaster gui = GameObject.Find("Camera").GetComponent<GUIMaster>();
		Prices prices = GameObject.Find("GameCentral").GetComponent<Prices>();
		prices.GirlCost = 1500;
		prices.CupCakeCost = 3000;
		prices.ConstructCost = 6000;
		prices.WoolskyCost = 12000;
		prices.VikingCost = 25000;
		prices.TrainCost = 5000;
		prices.CarCost = 15000;
		prices.TankCost = 30000;

		// The gems in each gem pack; what each conversion takes in gems and gives in gold, zappers or power shots.
		gui.Tier1GemPack = 25;
		gui.Tier2GemPack = 120;
		gui.Tier3GemPack = 250;
		gui.Tier4GemPack = 550;
		gui.Tier5GemPack = 1500;
		// Gold conversions grow better by tier: tier 1 trades 10 gems for 1000 gold (100 per gem),
		// while tier 5 trades 300 for 40000 (about 133 per gem).
		gui.Tier1GemValue = 10;
		gui.Tier1GoldValue = 1000;
		gui.Tier2GemValue = 30;
		gui.Tier2GoldValue = 3300;
		gui.Tier3GemValue = 60;
		gui.Tier3GoldValue = 7000;
		gui.Tier4GemValue = 120;
		gui.Tier4GoldValue = 15000;
		gui.Tier5GemValue = 300;
		gui.Tier5GoldValue = 40000;
		// Each chained assignment gives zappers and power shots the same terms. Tier 2, for
		// example, is 12 gems for 5 of either, and only three such tiers are set.
		gui.Tier1GemZapValue = gui.Tier1GemPowerValue = 3;
		gui.Tier1ZapValue = gui.Tier1PowerValue = 1;
		gui.Tier2GemZapValue = gui.Tier2GemPowerValue = 12;
		gui.Tier2ZapValue = gui.Tier2PowerValue = 5;
		gui.Tier3GemZapValue = gui.Tier3GemPowerValue = 30;
		gui.Tier3ZapValue = gui.Tier3PowerValue = 15;

		// BuildStore reads the tier values back for its labels, so they are set above first; the
		// last three builders take panels that BuildMenus already stored on GUIMaster.
		BuildShop(gui);
		BuildStore(gui);
		BuildPiggyBank(gui.PiggyBankPanel);
		BuildSheepGarage(gui.SheepPanel);
		BuildVehicleGarage(gui.WagonPanel);
	}

	static void BuildShop(GUIMaster gui)
	{
		gui.ShopSpring = SceneParts.Child(gui.ShopPanel, "ShopScroll").AddComponent<SpringPanel>();
		GameObject scroll = gui.ShopSpring.gameObject;
		// Pre-purchase parts start shown and post-purchase ones hidden, and the price label sits
		// inside the pre-purchase part so it hides with it.
		Parts(gui, scroll, true, "ShopStarterPrePurchase", "MetalZappersOwned", "PowerShotsOwned");
		Parts(gui, scroll, false, "ShopStarterPostPurchase");
		Parts(gui, gui.ShopStarterPrePurchase, true, "ShopStarterPrice");
		Upgrade(gui, scroll, "CashCow", "CC", "ULCashCow", "CCProgress");
		Upgrade(gui, scroll, "BombCow", "BC", "ULBombCow", "BCProgress");
		Upgrade(gui, scroll, "RocketCow", "RC", "ULRocketCow", "RCProgress");
		Upgrade(gui, scroll, "Speed", "SC", "UISpeedLabel", "SpeedCProgress");
		Upgrade(gui, scroll, "Piggy", "PC", "UIPiggyLabel", "PiggyCProgress");
	}

	// An upgrade's row: its progress bar, then the next level's price, or MAXED.
	static void Upgrade(GUIMaster gui, GameObject scroll, string name, string prefix, string price, string progress)
	{
		GameObject row = SceneParts.Child(scroll, name + "Upgrade");
		GameObject[] parts = Parts(gui, row, true, progress, prefix + "Unmaxed");
		// parts[0] is the progress child. This needs the progress field to be of a UISprite type
		// so that Parts added one; otherwise GetComponent returns null and the assignment throws.
		parts[0].GetComponent<UISprite>().spriteName = "Shop_Progress";
		Parts(gui, parts[1], true, price);
		// The maxed part starts hidden with a fixed MAXED label, while the unmaxed part with its
		// price starts shown.
		Parts(gui, row, false, prefix + "Maxed")[0].AddComponent<UILabel>().text = "MAXED";
	}

	// The gems-or-gold chooser with its gem packs and gold conversions, the store, the purchase spinner, and the
	// in-game item buttons a zapper or power shot conversion refreshes.
	static void BuildStore(GUIMaster gui)
	{
		// The coin doubler and the ad remover each get a shown pre-buy part holding its price
		// label and a hidden post-buy part.
		Parts(gui, gui.GOSChoseGameObject, true, "GOSPreBuyCoinDoubler", "GOSPreBuyAdRemove");
		Parts(gui, gui.GOSChoseGameObject, false, "GOSPostBuyCoinDoubler", "GOSPostBuyAdRemove");
		Parts(gui, gui.GOSPreBuyCoinDoubler, true, "GOSCoinDoubler");
		Parts(gui, gui.GOSPreBuyAdRemove, true, "GOSAdRemove");
		Parts(gui, gui.GOGGemsGameObject, true, "BuyTier1Coins", "BuyTier2Coins", "BuyTier3Coins", "BuyTier4Coins", "BuyTier5Coins",
			"BuyTier1AmmoCrate", "BuyTier2AmmoCrate", "BuyTier3AmmoCrate");
		// Get reads each tier's fields by name, so ConvertTier1 shows "10 → 1000" and ConvertTier5
		// shows "300 → 40000".
		for (int i = 1; i <= 5; i++)
			SceneParts.Label(gui.GOGGoldGameObject, "ConvertTier" + i, Get<int>(gui, "Tier" + i + "GemValue") + " → " + Get<int>(gui, "Tier" + i + "GoldValue"));

		gui.StoreSpring = SceneParts.Child(gui.StorePanel, "StoreScroll").AddComponent<SpringPanel>();
		GameObject store = gui.StoreSpring.gameObject;
		// Each store offer has a shown pre-purchase part and a hidden post-purchase part, with its
		// buy label inside the pre-purchase one.
		Parts(gui, store, true, "StoreAdRemovePrePurchase", "StoreCoinDoublerPrePurchase", "StoreStarterBundlePrePurchase");
		Parts(gui, store, false, "StoreAdRemovePostPurchase", "StoreCoinDoublerPostPurchase", "StoreStarterBundlePostPurchase");
		Parts(gui, gui.StoreAdRemovePrePurchase, true, "StoreAdRemoverLabel");
		Parts(gui, gui.StoreCoinDoublerPrePurchase, true, "StoreBuyCoinDoublerLabel");
		Parts(gui, gui.StoreStarterBundlePrePurchase, true, "StoreBuyStarterBundle");
		Parts(gui, gui.EyeBlasterOffer, true, "CoinDoublerPriceLabel");
		SceneParts.Sprite(gui.PurchaseTimer, "Spinner", "Loading_Spinner");
	}

	// BreakPig on the piggy bank panel: the piggy to hit (before), the reward shown (after) and PiggyBank's loot table.
	static void BuildPiggyBank(GameObject panel)
	{
		// BreakPig goes on the panel itself and needs one hit; the fields filled below are
		// BreakPig's, not GUIMaster's.
		BreakPig pig = panel.AddComponent<BreakPig>();
		pig.AmountOfHits = 1;
		pig.PigChances = SceneParts.Child(panel, "PigChances");
		pig.PigChances.AddComponent<PiggyBank>();
		pig.BGColored = SceneParts.Sprite(panel, "BGColored", "Piggy_BG");
		Parts(pig, panel, false, "PrePanel", "PostPanel", "EndClick", "DailyTextObj", "AlreadyCompletedLabeL");
		// These start active but sit inside PrePanel, which was just made hidden, so they show
		// only once PrePanel is switched on.
		Parts(pig, pig.PrePanel, true, "PiggyTitle", "PigObj", "PigButton", "PreText1", "PreText2", "PreItem", "PreItemPos");
		pig.PigObj.AddComponent<MeshRenderer>();
		pig.Normal = new Material("Piggy");
		pig.Golden = new Material("PiggyGolden");
		SceneParts.LocalizedLabels(pig, "TextPig", "TokenAdd", "DailyTextLabel");
		// LocalizedLabels makes the labels first. They are then moved under PostPanel and
		// DailyTextObj so they show and hide with them, which needs those parents from the Parts
		// call above.
		pig.TextPig.transform.parent = pig.PostPanel.transform;
		pig.TokenAdd.transform.parent = pig.PostPanel.transform;
		pig.DailyTextLabel.transform.parent = pig.DailyTextObj.transform;
		Parts(pig, pig.PostPanel, true, "PostText1", "PostText2", "PostItem", "PostItemPos");
		// One hidden reward object per outcome inside PostPanel; each name must be a BreakPig
		// field.
		Parts(pig, pig.PostPanel, false, "TinyGoldObj", "SmallGoldObj", "MediumGoldObj", "LargeGoldObj", "VLargerGoldObj", "ZapperObj",
			"AmmoCrateObj", "PowerAmmoObj", "PirateHatObj", "SoldierHatObj", "LadyHatObj", "FarmerReward", "NinjaReward", "jugganautReward");
		pig.PSystems = new ParticleSystem[] {
			SceneParts.Child(panel, "PigBreak").AddComponent<ParticleSystem>(),
			SceneParts.Child(panel, "GoldenPigBreak").AddComponent<ParticleSystem>() };
	}

	// PanelSelecedChar on the sheep garage: for each sheep its model, perk and selected mark, the buy/select button and what it costs.
	static void BuildSheepGarage(GameObject panel)
	{
		PanelSelecedChar garage = panel.AddComponent<PanelSelecedChar>();
		GameObject scroll = garage.UPanelDrag = SceneParts.Child(panel, "SheepScroll");
		garage.SPtween = scroll.AddComponent<SpringPanel>();
		garage.MuPanel = scroll.AddComponent<UIPanel>();
		GameObject models = SceneParts.Child(panel, "Sheep3D");
		GameObject perks = SceneParts.Child(panel, "Perks");
		// All three arrays are sized by SheepNames, so index i is the same sheep's model, perk
		// sprite and selected mark.
		garage.SheepToShow = new GameObject[SheepNames.Length];
		garage.PerkToShow = new GameObject[SheepNames.Length];
		garage.flysets = new GameObject[SheepNames.Length];
		for (int i = 0; i < SheepNames.Length; i++)
		{
			GameObject sheep = garage.SheepToShow[i] = SceneParts.Child(models, SheepNames[i], false);
			// Each model gets an Animation with a clip named Idle, added under that same name and
			// listed as the only entry of SheepAliveAnim's AnimList.
			AnimationClip idle = new AnimationClip("Idle", 2f);
			sheep.AddComponent<Animation>().AddClip(idle, idle.name);
			sheep.AddComponent<SheepAliveAnim>().AnimList = new AnimationClip[] { idle };
			garage.PerkToShow[i] = SceneParts.Sprite(perks, "Perk" + SheepNames[i], "Perk_" + SheepNames[i]).gameObject;
			garage.PerkToShow[i].SetActive(false);
			garage.flysets[i] = SceneParts.Sprite(scroll, "Flyset" + SheepNames[i], "Flyset").gameObject;
			garage.flysets[i].SetActive(false);
		}
		garage.CharNames = CharNames;
		garage.CharDescriptions = CharDescriptions;
		SceneParts.LocalizedLabels(garage, "CharName", "SelectLabel", "FreeAtLvl", "FBTrans");
		garage.FBTrans.gameObject.SetActive(false);
		// Button, CoinToShow and PiggyToShow get sprite names next, so their fields must be
		// UISprite-typed for Parts to have added one.
		Parts(garage, panel, true, "CharDescription", "Button", "CoinToShow", "PiggyToShow", "CoinCost", "TokenCost", "TokenCostTxt", "TokenTxt1",
			"TokenTxt2", "TokenUnlockTxt", "SelectButton", "PriceUnlock", "PrickUnlockText", "UnlockBut", "GemUnlock", "Cam3D");
		Parts(garage, garage.CoinCost, true, "CoinCostTxt");
		garage.Button.spriteName = "Button_Buy";
		garage.CoinToShow.spriteName = "Coin";
		garage.PiggyToShow.spriteName = "Piggy";
		// TokenCost, like PrickUnlockText below, receives the child itself, so its component is
		// added separately.
		garage.TokenCost.AddComponent<UISprite>();
		garage.TokenTxt1.gameObject.AddComponent<I2.Loc.Localize>().Term = "Menu/SheepGarage/Hats found";
		garage.TokenTxt2.gameObject.AddComponent<I2.Loc.Localize>().Term = "Menu/SheepGarage/Hats from piggies";
		garage.TokenUnlockTxt.gameObject.AddComponent<I2.Loc.Localize>().Term = "Menu/SheepGarage/Hats unlock";
		garage.PrickUnlockText.AddComponent<UILabel>();
		Parts(garage, panel, false, "C1B", "C2B", "C3B", "C4B", "C5B", "C6B", "C7B", "C8B", "C9B", "C10B", "C11B", "NewCharBought");
		garage.NewCharBounce = garage.NewCharBought.AddComponent<TweenScale>();
	}

	// PanelSelecedTest on the vehicle garage: each vehicle's model with a seat for the chosen sheep, its info panel and selected mark.
	static void BuildVehicleGarage(GameObject panel)
	{
		PanelSelecedTest garage = panel.AddComponent<PanelSelecedTest>();
		GameObject scroll = garage.UPanelDrag = SceneParts.Child(panel, "WagonScroll");
		garage.SPtween = scroll.AddComponent<SpringPanel>();
		GameObject models = SceneParts.Child(panel, "Vehicles3D");
		garage.WagonToShow = new GameObject[VehicleNames.Length];
		garage.WagonToShowCharHolder = new GameObject[VehicleNames.Length];
		garage.WagonPanels = new GameObject[VehicleNames.Length];
		garage.flysets = new GameObject[VehicleNames.Length];
		for (int i = 0; i < VehicleNames.Length; i++)
		{
			garage.WagonToShow[i] = SceneParts.Child(models, VehicleNames[i], false);
			garage.WagonToShowCharHolder[i] = SceneParts.Child(garage.WagonToShow[i], "Seat");
			garage.WagonPanels[i] = SceneParts.Child(panel, "Info" + VehicleNames[i], false);
			garage.flysets[i] = SceneParts.Sprite(scroll, "Flyset" + VehicleNames[i], "Flyset").gameObject;
			garage.flysets[i].SetActive(false);
		}
		garage.WagonNames = WagonNames;
		SceneParts.LocalizedLabels(garage, "WagonDescription", "Selected", "FreeAtLvl", "FBTrans");
		garage.FBTrans.gameObject.SetActive(false);
		Parts(garage, panel, true, "WagonCost", "CoinToShow", "Button", "SelectBut", "PriceUnlock", "PrickUnlockText", "UnlockBut", "GemUnlock", "Cam3D");
		garage.Button.spriteName = "Button_Buy";
		garage.CoinToShow.spriteName = "Coin";
		// PriceUnlock is a GameObject field here, so its UILabel is added by hand.
		garage.PriceUnlock.AddComponent<UILabel>();
		Parts(garage, panel, false, "C1B", "C2B", "C3B", "C4B", "NewCarBought");
		garage.NewCarBounce = garage.NewCarBought.AddComponent<TweenScale>();
	}

	// Children of parent named after the owner's fields, each holding the field's component (for a GameObject field, the child itself).
	static GameObject[] Parts(Component owner, GameObject parent, bool active, params string[] fields)
	{
		GameObject[] made = new GameObject[fields.Length];
		for (int i = 0; i < fields.Length; i++)
		{
			// GetField searches public fields only; an unknown name gives null, and the SetValue
			// below then throws.
			System.Reflection.FieldInfo info = owner.GetType().GetField(fields[i]);
			GameObject go = made[i] = SceneParts.Child(parent, fields[i], active);
			// A GameObject field gets the child. Any other field type is added as a component, so
			// it must be a Component type, and the new component is what gets stored.
			info.SetValue(owner, info.FieldType == typeof(GameObject) ? (object)go : go.AddComponent(info.FieldType));
		}
		return made;
	}
}
