// Stand-in for Prime31's Google In-App Billing plug-in (GoogleIAB, GoogleIABManager and its events):
// no money moves here. Product details (each product's own price) can be queried; every purchase fails as not paid, unless a
// test has called GoogleIAB.PayNextPurchase() first. Answers come on a later frame (a purchase half a
// second later).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class GoogleIAB
	{
		const int NotPaidResponse = 1; // the store's "user cancelled": nobody paid

		// The store's catalogue: each product the game sells and its price, in kroner as the game's store names them.
		static readonly Dictionary<string, string> Catalogue = new Dictionary<string, string> {
			{ "gemtier1ba", "7 kr" }, { "gemtier2ba", "32 kr" }, { "gemtier3ba", "65 kr" }, { "gemtier4ba", "128 kr" }, { "gemtier5ba", "329 kr" },
			{ "sb12014", "15 kr" }, { "gdd2014", "25 kr" }, { "adremove2014", "19 kr" },
			{ "igac2014", "10 kr" }, { "igac2t2014", "26 kr" }, { "igac3t2014", "39 kr" },
			{ "igz2014", "9 kr" }, { "igz2014t2", "22 kr" }, { "igz2014t3", "35 kr" },
			{ "igps", "8 kr" }, { "igps2t", "20 kr" }, { "igps3t", "33 kr" },
			{ "sgpp2014", "12 kr" }, { "mgpp2014", "29 kr" }, { "bgpp2014", "59 kr" }, { "pgpp2014", "99 kr" }, { "oggp2014", "199 kr" },
			{ "ulabra2015", "16 kr" }, { "ulshad2015", "17 kr" }, { "uljugg2015", "45 kr" }
		};

		static bool payNext;
		static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

		static GoogleIAB()
		{
			Engine.OnReset(() => { payNext = false; owned.Clear(); });
		}

		/// <summary>Starts billing: the store answers that billing is supported.</summary>
		public static void init(string publicKey)
		{
			Engine.Later(() => GoogleIABManager.BillingSupported());
		}

		/// <summary>Test hook: the next purchase is paid and succeeds; nothing else ever pays.</summary>
		public static void PayNextPurchase() { payNext = true; }

		public static void queryInventory(string[] skus)
		{
			List<GoogleSkuInfo> details = new List<GoogleSkuInfo>();
			// A sku ending in "b" is the same product's second listing; the store lists only what it sells.
			string price;
			foreach (string sku in skus)
				if (Catalogue.TryGetValue(sku.TrimEnd('b'), out price))
					details.Add(new GoogleSkuInfo(sku, sku, price));
			List<GooglePurchase> purchases = owned.FindAll(p => Array.IndexOf(skus, p.productId) >= 0);
			Engine.Later(() => GoogleIABManager.QueryInventorySucceeded(purchases, details));
		}

		public static void purchaseProduct(string sku)
		{
			bool paid = payNext;
			payNext = false;
			// The store's purchase dialog is up for half a second before it answers.
			AfterFrames(30, () =>
			{
				if (!paid)
				{
					GoogleIABManager.PurchaseFailed("Purchase of " + sku + " was not paid", NotPaidResponse);
					return;
				}
				GooglePurchase purchase = new GooglePurchase(sku, "GPA.standin-" + (owned.Count + 1));
				owned.Add(purchase);
				GoogleIABManager.PurchaseSucceeded(purchase);
			});
		}

		static void AfterFrames(int frames, Action answer)
		{
			Engine.Later(() => { if (frames <= 1) answer(); else AfterFrames(frames - 1, answer); });
		}
	}

	public class GoogleIABManager : MonoBehaviour
	{
		static GoogleIABManager()
		{
			Engine.OnReset(() => { billingSupportedEvent = null; queryInventorySucceededEvent = null; purchaseSucceededEvent = null; purchaseFailedEvent = null; });
		}

		public static event Action billingSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;

		internal static void BillingSupported()
		{
			if (billingSupportedEvent != null) billingSupportedEvent();
		}

		internal static void QueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
		{
			if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
		}

		internal static void PurchaseSucceeded(GooglePurchase purchase)
		{
			if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
		}

		internal static void PurchaseFailed(string error, int response)
		{
			if (purchaseFailedEvent != null) purchaseFailedEvent(error, response);
		}
	}

	/// <summary>A product's details as the store lists them.</summary>
	public class GoogleSkuInfo
	{
		internal GoogleSkuInfo(string productId, string title, string price)
		{
			this.productId = productId;
			this.title = title;
			this.price = price;
		}

		public string productId { get; private set; }
		public string title { get; private set; }
		public string price { get; private set; }

		public override string ToString() { return productId + " " + price; }
	}

	/// <summary>A paid purchase.</summary>
	public class GooglePurchase
	{
		internal GooglePurchase(string productId, string orderId)
		{
			this.productId = productId;
			this.orderId = orderId;
		}

		public string productId { get; private set; }
		public string orderId { get; private set; }

		public override string ToString() { return productId + " " + orderId; }
	}
}
