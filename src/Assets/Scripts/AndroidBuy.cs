/*
 * Sets up Google Play billing when started, then handles the billing plugin's events for as long
 * as the component is enabled. When billing is reported as supported, BillingIsSupported is set
 * and the menu is asked to refresh its prices. An inventory answer puts every product id into
 * Value and copies each known product's price text into its static string. It also grants again
 * the kept purchases whose id is gdd2014 or adremove2014, or starts with ul. A successful purchase
 * goes through Grant, saves the whole game and stops the menu's purchase timer; a failure only
 * logs and stops that timer.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

// Google Play billing on "PreItemLoad": starts billing, keeps the store's prices and grants what was bought.
public class AndroidBuy : MonoBehaviour {

	public const string PublicKey = "BILLING_PUBLIC_KEY_PLACEHOLDER";

	public GUIMaster MasterMenu;
	public int[] AmmoCratesPerTier = { 1, 3, 5 };

	/// <summary>
	/// Becomes true once the plugin reports that billing is supported, and stays false if that
	/// event never comes.
	/// </summary>
	public static bool BillingIsSupported;
	public static bool QuerySucceeded;
	public static bool Await;
	/// <summary>
	/// Holds the product ids from the latest inventory answer. The string fields beside it hold
	/// each known product's price text and stay null until an answer lists that product.
	/// </summary>
	public static List<string> Value = new List<string>();
	public static string GDD, AR, SB1, IGAC, IGAC2T, IGAC3T, IGGEMST1, IGGEMST2, IGGEMST3, IGGEMST4, IGGEMST5, ULABRA2015, ULSHAD2015, ULJUGG2015;

	/// <summary>
	/// Each handler added here is removed in OnDisable, so a disabled object gets no billing events
	/// and enabling it again does not subscribe a handler twice.
	/// </summary>
	void OnEnable()
	{
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
	}

	void OnDisable()
	{
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
	}

	/// <summary>
	/// Unity runs Start after OnEnable, so the handlers are in place before billing can answer.
	/// </summary>
	void Start()
	{
		GameMemory.EnableANDBilling();
	}

	void billingSupportedEvent()
	{
		BillingIsSupported = true;
		MasterMenu.SetPriceAgain();
	}

	void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		QuerySucceeded = true;
		// A fresh list on every answer, so ids from an earlier query do not pile up.
		Value = new List<string>();
		foreach (GoogleSkuInfo sku in skus)
		{
			Value.Add(sku.productId);
			// Ids not named here get no price field but are still listed in Value.
			switch (sku.productId)
			{
				case "gdd2014": GDD = sku.price; break;
				case "adremove2014": AR = sku.price; break;
				case "sb12014": SB1 = sku.price; break;
				case "igac2014": IGAC = sku.price; break;
				case "igac2t2014": IGAC2T = sku.price; break;
				case "igac3t2014": IGAC3T = sku.price; break;
				case "gemtier1ba": IGGEMST1 = sku.price; break;
				case "gemtier2ba": IGGEMST2 = sku.price; break;
				case "gemtier3ba": IGGEMST3 = sku.price; break;
				case "gemtier4ba": IGGEMST4 = sku.price; break;
				case "gemtier5ba": IGGEMST5 = sku.price; break;
				case "ulabra2015": ULABRA2015 = sku.price; break;
				case "ulshad2015": ULSHAD2015 = sku.price; break;
				case "uljugg2015": ULJUGG2015 = sku.price; break;
			}
		}
		// What was bought before (restore purchases): the lasting ones come back.
		foreach (GooglePurchase purchase in purchases)
			if (purchase.productId == "gdd2014" || purchase.productId == "adremove2014" || purchase.productId.StartsWith("ul"))
				Grant(purchase.productId);
		// The answer to restore purchases: the spinner it started stops.
		if (Await)
			MasterMenu.StopPurchaseTimer();
	}

	/// <summary>
	/// Grant runs before SaveTheGame so the granted values go into the full save.
	/// </summary>
	void purchaseSucceededEvent(GooglePurchase purchase)
	{
		Grant(purchase.productId);
		GameMemory.SaveTheGame();
		MasterMenu.StopPurchaseTimer();
	}

	/// <summary>
	/// Nothing is granted; only the error text is logged.
	/// </summary>
	void purchaseFailedEvent(string error, int response)
	{
		Debug.Log("Purchase failed: " + error);
		MasterMenu.StopPurchaseTimer();
	}

	/// <summary>
	/// Unknown ids change nothing. gdd2014 sets the coin multiplier that GameMemory.GetCoinNoSound
	/// applies, e.g. 10 gold becomes 20. The igac ids add AmmoCratesPerTier[0], [1] or [2] crates,
	/// so igac2t2014 adds 3 with the default {1, 3, 5}. sb12014 calls FoundBug, BuyMetalAway and
	/// BuyPowerAmmo with the menu's tier-1 values, and the ul ids unlock sheep 9, sheep 10 or wagon
	/// 4.
	/// </summary>
	void Grant(string productId)
	{
		switch (productId)
		{
			case "gdd2014": GameMemory.GoldDoubleBought = 2; break;
			case "adremove2014": GameMemory.AdBoughtAway = 1; break;
			case "sb12014":
				GameMemory.StartPack1Boubht = 1;
				GameMemory.FoundBug(MasterMenu.Tier1GemPack);
				GameMemory.BuyMetalAway(MasterMenu.Tier1ZapValue);
				GameMemory.BuyPowerAmmo(MasterMenu.Tier1PowerValue);
				break;
			case "igac2014": GameMemory.BallPouch += AmmoCratesPerTier[0]; break;
			case "igac2t2014": GameMemory.BallPouch += AmmoCratesPerTier[1]; break;
			case "igac3t2014": GameMemory.BallPouch += AmmoCratesPerTier[2]; break;
			case "igz2014": GameMemory.BuyMetalAway(MasterMenu.Tier1ZapValue); break;
			case "igz2014t2": GameMemory.BuyMetalAway(MasterMenu.Tier2ZapValue); break;
			case "igz2014t3": GameMemory.BuyMetalAway(MasterMenu.Tier3ZapValue); break;
			case "igps": GameMemory.BuyPowerAmmo(MasterMenu.Tier1PowerValue); break;
			case "igps2t": GameMemory.BuyPowerAmmo(MasterMenu.Tier2PowerValue); break;
			case "igps3t": GameMemory.BuyPowerAmmo(MasterMenu.Tier3PowerValue); break;
			case "gemtier1ba": GameMemory.FoundBug(MasterMenu.Tier1GemPack); break;
			case "gemtier2ba": GameMemory.FoundBug(MasterMenu.Tier2GemPack); break;
			case "gemtier3ba": GameMemory.FoundBug(MasterMenu.Tier3GemPack); break;
			case "gemtier4ba": GameMemory.FoundBug(MasterMenu.Tier4GemPack); break;
			case "gemtier5ba": GameMemory.FoundBug(MasterMenu.Tier5GemPack); break;
			case "ulabra2015": GameMemory.BuyChar(9); break;
			case "ulshad2015": GameMemory.BuyChar(10); break;
			case "uljugg2015": GameMemory.BuyWagon(4); break;
		}
	}
}
