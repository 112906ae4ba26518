/*
 * Runs the shop and options screens of GUIMaster. Players spend gems on gold, zappers or power
 * shots in fixed tiers, and a Google Play purchase is started when they have too few gems. The
 * file also fills price labels from the billing inventory and toggles sound, push notices and
 * language. Each conversion method compares GameMemory.BugsDetected with a tier cost; on success
 * it grants the item and logs a Flurry event, otherwise HasTooFewGems picks a gem pack to buy. The
 * purchase helpers here share AndroidBuy.Await, which they set before calling purchaseProduct and
 * which StopPurchaseTimer clears, so none of them starts a second request while one is pending.
 * Prices arrive in two steps: SetPriceAgain queries the inventory, and PriceToLabel copies the
 * cached strings 2.5 seconds later.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using I2.Loc;

public partial class GUIMaster : MonoBehaviour {

    /// <summary>
    /// When BugsDetected covers Tier1GemValue, passes that cost to FixBugs, grants Tier1GoldValue
    /// through FreeCoin and adds the cost to GMBugsFixed. Otherwise it logs the shortfall and sends
    /// the cost to HasTooFewGems, which starts a gem pack purchase. For example, with 12 gems and a
    /// cost of 10 the first branch runs; with 8 gems the second branch runs. The other tier methods
    /// below have the same shape with their own cost and reward fields.
    /// </summary>
    public void ConvertTier1() {
        // The test is >=, so a balance exactly equal to the cost is enough and the conversion can
        // spend down to zero.
        if (GameMemory.BugsDetected >= Tier1GemValue) {
            GameMemory.FixBugs(Tier1GemValue);
            GameMemory.FreeCoin(Tier1GoldValue);
            // GMBugsFixed keeps a running total of gems spent on conversions, apart from the
            // balance itself.
            GameMemory.GMBugsFixed += Tier1GemValue; 
            var flurryParams = new Dictionary<string, string>();
            // Current Gems is read after FixBugs and FreeCoin have run, so the event records the
            // balance as it stands after the conversion.
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 1");
            Prime31.FlurryAnalytics.logEvent("Convert Gems to Gold", flurryParams);
        } else if(GameMemory.BugsDetected < Tier1GemValue) {
            // The failure event adds Gems Needed, holding the tier cost, so the logs show what the
            // player was trying to afford.
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 1");
            flurryParams.Add("Gems Needed", Tier1GemValue.ToString());
            Prime31.FlurryAnalytics.logEvent("Cant afford Convert Gems to Gold", flurryParams);
            // HasTooFewGems subtracts the player's gems from this cost to decide which pack to
            // offer.
            HasTooFewGems(Tier1GemValue);
        }
    }

    /// <summary>
    /// Same flow as ConvertTier1, using Tier2GemValue as the cost and Tier2GoldValue as the reward.
    /// </summary>
    public void ConvertTier2() {
        if (GameMemory.BugsDetected >= Tier2GemValue) {
            GameMemory.FixBugs(Tier2GemValue);
            GameMemory.FreeCoin(Tier2GoldValue);
            GameMemory.GMBugsFixed += Tier2GemValue;
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 2");
            Prime31.FlurryAnalytics.logEvent("Convert Gems to Gold", flurryParams);
        } else if (GameMemory.BugsDetected < Tier2GemValue) {
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 2");
            flurryParams.Add("Gems Needed", Tier2GemValue.ToString());
            Prime31.FlurryAnalytics.logEvent("Cant afford Convert Gems to Gold", flurryParams);
            HasTooFewGems(Tier2GemValue);
        }
    }

    /// <summary>
    /// Same flow as ConvertTier1, using the tier 3 cost and gold fields.
    /// </summary>
    public void ConvertTier3() {
        if (GameMemory.BugsDetected >= Tier3GemValue) {
            GameMemory.FixBugs(Tier3GemValue);
            GameMemory.FreeCoin(Tier3GoldValue);
            GameMemory.GMBugsFixed += Tier3GemValue;
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 3");
            Prime31.FlurryAnalytics.logEvent("Convert Gems to Gold", flurryParams);
        } else if (GameMemory.BugsDetected < Tier3GemValue) {
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 3");
            flurryParams.Add("Gems Needed", Tier3GemValue.ToString());
            Prime31.FlurryAnalytics.logEvent("Cant afford Convert Gems to Gold", flurryParams);
            HasTooFewGems(Tier3GemValue);
        }
    }

    /// <summary>
    /// Same flow as ConvertTier1, using the tier 4 cost and gold fields.
    /// </summary>
    public void ConvertTier4() {
        if (GameMemory.BugsDetected >= Tier4GemValue) {
            GameMemory.FixBugs(Tier4GemValue);
            GameMemory.FreeCoin(Tier4GoldValue);
            GameMemory.GMBugsFixed += Tier4GemValue;
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 4");
            Prime31.FlurryAnalytics.logEvent("Convert Gems to Gold", flurryParams);
        } else if (GameMemory.BugsDetected < Tier4GemValue) {
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 4");
            flurryParams.Add("Gems Needed", Tier4GemValue.ToString());
            Prime31.FlurryAnalytics.logEvent("Cant afford Convert Gems to Gold", flurryParams);
            HasTooFewGems(Tier4GemValue);
        }
    }

    /// <summary>
    /// Same flow as ConvertTier1, using the tier 5 cost and gold fields.
    /// </summary>
    public void ConvertTier5() {
        if (GameMemory.BugsDetected >= Tier5GemValue) {
            GameMemory.FixBugs(Tier5GemValue);
            GameMemory.FreeCoin(Tier5GoldValue);
            GameMemory.GMBugsFixed += Tier5GemValue;
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 5");
            Prime31.FlurryAnalytics.logEvent("Convert Gems to Gold", flurryParams);
        } else if (GameMemory.BugsDetected < Tier5GemValue) {
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 5");
            flurryParams.Add("Gems Needed", Tier5GemValue.ToString());
            Prime31.FlurryAnalytics.logEvent("Cant afford Convert Gems to Gold", flurryParams);
            HasTooFewGems(Tier5GemValue);
        }
    }

    /// <summary>
    /// Gem to zapper conversion. On success it passes Tier1ZapValue to BuyMetalAway, resets the
    /// zapper cooldown and hands the name "Zapper" and the count to GiftAReward. Its Flurry events
    /// use the Zappers names, so they can be told apart from gold conversions even though both log
    /// the same tier labels.
    /// </summary>
    public void ConvertTier1Zap() {
        if (GameMemory.BugsDetected >= Tier1GemZapValue) {
            GameMemory.FixBugs(Tier1GemZapValue);
            GameMemory.BuyMetalAway(Tier1ZapValue);
            GameMemory.GMBugsFixed += Tier1GemZapValue;
            ResetCoolDownZapper();
            GiftAReward("Zapper", Tier1ZapValue);
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 1");
            Prime31.FlurryAnalytics.logEvent("Convert Gems to Zappers", flurryParams);
        } else if (GameMemory.BugsDetected < Tier1GemZapValue) {
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 1");
            flurryParams.Add("Gems Needed", Tier1GemZapValue.ToString());
            Prime31.FlurryAnalytics.logEvent("Cant afford Convert Gems to Zappers", flurryParams);
            HasTooFewGems(Tier1GemZapValue);
        }
    }

    /// <summary>
    /// Same as ConvertTier1Zap with Tier2GemZapValue as the cost and Tier2ZapValue as the count.
    /// </summary>
    public void ConvertTier2Zap() {
        if (GameMemory.BugsDetected >= Tier2GemZapValue) {
            GameMemory.FixBugs(Tier2GemZapValue);
            GameMemory.BuyMetalAway(Tier2ZapValue);
            GameMemory.GMBugsFixed += Tier2GemZapValue;
            ResetCoolDownZapper();
            GiftAReward("Zapper", Tier2ZapValue);
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 2");
            Prime31.FlurryAnalytics.logEvent("Convert Gems to Zappers", flurryParams);
        } else if (GameMemory.BugsDetected < Tier2GemZapValue) {
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 2");
            flurryParams.Add("Gems Needed", Tier2GemZapValue.ToString());
            Prime31.FlurryAnalytics.logEvent("Cant afford Convert Gems to Zappers", flurryParams);
            HasTooFewGems(Tier2GemZapValue);
        }
    }

    /// <summary>
    /// Same as ConvertTier1Zap with the tier 3 cost and count fields.
    /// </summary>
    public void ConvertTier3Zap() {
        if (GameMemory.BugsDetected >= Tier3GemZapValue) {
            GameMemory.FixBugs(Tier3GemZapValue);
            GameMemory.BuyMetalAway(Tier3ZapValue);
            GameMemory.GMBugsFixed += Tier3GemZapValue;
            ResetCoolDownZapper();
            GiftAReward("Zapper", Tier3ZapValue);
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 3");
            Prime31.FlurryAnalytics.logEvent("Convert Gems to Zappers", flurryParams);
        } else if (GameMemory.BugsDetected < Tier3GemZapValue) {
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 3");
            flurryParams.Add("Gems Needed", Tier3GemZapValue.ToString());
            Prime31.FlurryAnalytics.logEvent("Cant afford Convert Gems to Zappers", flurryParams);
            HasTooFewGems(Tier3GemZapValue);
        }
    }

    /// <summary>
    /// Gem to power shot conversion. On success it passes Tier1PowerValue to BuyPowerAmmo, resets
    /// the power shot cooldown and gives GiftAReward the name "Powershot". The failure path matches
    /// the other conversions.
    /// </summary>
    public void ConvertTier1Power() {
        if (GameMemory.BugsDetected >= Tier1GemPowerValue) {
            GameMemory.FixBugs(Tier1GemPowerValue);
            GameMemory.BuyPowerAmmo(Tier1PowerValue);
            GameMemory.GMBugsFixed += Tier1GemPowerValue;
            ResetCoolDownPowerShot();
            GiftAReward("Powershot", Tier1PowerValue);
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 1");
            Prime31.FlurryAnalytics.logEvent("Convert Gems to PowerShots", flurryParams);
        } else if (GameMemory.BugsDetected < Tier1GemPowerValue) {
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 1");
            flurryParams.Add("Gems Needed", Tier1GemPowerValue.ToString());
            Prime31.FlurryAnalytics.logEvent("Cant afford Convert Gems to PowerShots", flurryParams);
            HasTooFewGems(Tier1GemPowerValue);
        }
    }

    /// <summary>
    /// Same as ConvertTier1Power with the tier 2 cost and count fields.
    /// </summary>
    public void ConvertTier2Power() {
        if (GameMemory.BugsDetected >= Tier2GemPowerValue) {
            GameMemory.FixBugs(Tier2GemPowerValue);
            GameMemory.BuyPowerAmmo(Tier2PowerValue);
            GameMemory.GMBugsFixed += Tier2GemPowerValue;
            ResetCoolDownPowerShot();
            GiftAReward("Powershot", Tier2PowerValue);
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 2");
            Prime31.FlurryAnalytics.logEvent("Convert Gems to PowerShots", flurryParams);
        } else if (GameMemory.BugsDetected < Tier2GemPowerValue) {
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 2");
            flurryParams.Add("Gems Needed", Tier2GemPowerValue.ToString());
            Prime31.FlurryAnalytics.logEvent("Cant afford Convert Gems to PowerShots", flurryParams);
            HasTooFewGems(Tier2GemPowerValue);
        }
    }

    /// <summary>
    /// Same as ConvertTier1Power with the tier 3 cost and count fields.
    /// </summary>
    public void ConvertTier3Power() {
        if (GameMemory.BugsDetected >= Tier3GemPowerValue) {
            GameMemory.FixBugs(Tier3GemPowerValue);
            GameMemory.BuyPowerAmmo(Tier3PowerValue);
            GameMemory.GMBugsFixed += Tier3GemPowerValue;
            ResetCoolDownPowerShot();
            GiftAReward("Powershot", Tier3PowerValue);
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 3");
            Prime31.FlurryAnalytics.logEvent("Convert Gems to PowerShots", flurryParams);
        } else if (GameMemory.BugsDetected < Tier3GemPowerValue) {
            var flurryParams = new Dictionary<string, string>();
            flurryParams.Add("Current Gems", GameMemory.BugsDetected.ToString());
            flurryParams.Add("Conversion Tier", "Tier 3");
            flurryParams.Add("Gems Needed", Tier3GemPowerValue.ToString());
            Prime31.FlurryAnalytics.logEvent("Cant afford Convert Gems to PowerShots", flurryParams);
            HasTooFewGems(Tier3GemPowerValue);
        }
    }

    /// <summary>
    /// Works out the shortfall as the cost minus the balance from BugsFound(). It walks the
    /// Tier1GemPack to Tier4GemPack thresholds in order and buys the first pack whose threshold is
    /// at least the shortfall; above Tier4GemPack it buys the largest pack. For example, if
    /// Tier1GemPack were 20 and Tier2GemPack 100, a cost of 50 with 10 gems gives SUM 40, which
    /// fails the first test and buys gemtier2ba. A shortfall of zero or less falls into the first
    /// branch.
    /// </summary>
    public void HasTooFewGems(int GemsNeeded) {
		int d = GameMemory.BugsFound();
		int SUM = (GemsNeeded - d);
		if (SUM <= Tier1GemPack) {
			BoughtCoinSEVEN();
		}
		else if (SUM <= Tier2GemPack) {
			BoughtCoinTHIRTYTWO();
		}
		else if (SUM <= Tier3GemPack) {
			BoughtCoinSIXTYFOUR();
		}
		else if (SUM <= Tier4GemPack) {
			BoughtCoinHOUNDREDTWENTYEIGHT();
		}
		else if (SUM > Tier4GemPack) {
			BoughtCoinTHREETWENTYNINE();
		}
	}

	/// <summary>
	/// If no purchase is pending, shows the purchase timer, sets AndroidBuy.Await and asks Google
	/// Play billing for gemtier1ba. The gem pack helpers below differ only in the product id and
	/// the feedback string.
	/// </summary>
	private void BoughtCoinSEVEN() {
		if (!AndroidBuy.Await) {
			StartPurchaseTimer();
			// The flag is set before the request and cleared only in StopPurchaseTimer, so
			// repeated taps cannot start overlapping purchases.
			AndroidBuy.Await = true;
			Prime31.GoogleIAB.purchaseProduct ("gemtier1ba");
		}
		// StoreFeedback sits outside the guard, so it runs even when a purchase was already
		// pending and no new request was made.
		StoreFeedback ("7 kr");
	}

	/// <summary>
	/// Gem pack helper for gemtier2ba, same guard and feedback pattern.
	/// </summary>
	private void BoughtCoinTHIRTYTWO() {
		if (!AndroidBuy.Await) {
			StartPurchaseTimer();
			AndroidBuy.Await = true;
			Prime31.GoogleIAB.purchaseProduct ("gemtier2ba");
		}
		StoreFeedback ("32 kr");
	}

	/// <summary>
	/// Gem pack helper for gemtier3ba, same guard and feedback pattern.
	/// </summary>
	private void BoughtCoinSIXTYFOUR() {
		if (!AndroidBuy.Await) {
			StartPurchaseTimer();
			AndroidBuy.Await = true;
			Prime31.GoogleIAB.purchaseProduct ("gemtier3ba");
		}
		StoreFeedback ("65 kr");
	}

	/// <summary>
	/// Gem pack helper for gemtier4ba, same guard and feedback pattern.
	/// </summary>
	private void BoughtCoinHOUNDREDTWENTYEIGHT() {
		if (!AndroidBuy.Await) {
			StartPurchaseTimer();
			AndroidBuy.Await = true;
			Prime31.GoogleIAB.purchaseProduct ("gemtier4ba");
		}
		StoreFeedback ("128 kr");
	}

	/// <summary>
	/// Largest gem pack helper for gemtier5ba, chosen when the shortfall exceeds every lower
	/// threshold.
	/// </summary>
	private void BoughtCoinTHREETWENTYNINE() {
		if (!AndroidBuy.Await) {
			StartPurchaseTimer();
			AndroidBuy.Await = true;
			Prime31.GoogleIAB.purchaseProduct ("gemtier5ba");
		}
		StoreFeedback ("329 kr");
	}

	/// <summary>
	/// Guarded purchase of the igac2014 product, reporting the tag AC1 through StoreFeedback.
	/// </summary>
	private void BuyBallPouch() {
		if (!AndroidBuy.Await) {
			StartPurchaseTimer();
			AndroidBuy.Await = true;
			Prime31.GoogleIAB.purchaseProduct ("igac2014");
		}
		StoreFeedback ("AC1");
	}

	/// <summary>
	/// Guarded purchase of igac2t2014 with feedback tag AC2.
	/// </summary>
	private void BuyBallPouchT2() {
		if (!AndroidBuy.Await) {
			StartPurchaseTimer();
			AndroidBuy.Await = true;
			Prime31.GoogleIAB.purchaseProduct ("igac2t2014");
		}
		StoreFeedback ("AC2");
	}

	/// <summary>
	/// Guarded purchase of igac3t2014 with feedback tag AC3.
	/// </summary>
	private void BuyBallPouchT3() {
		if (!AndroidBuy.Await) {
			StartPurchaseTimer();
			AndroidBuy.Await = true;
			Prime31.GoogleIAB.purchaseProduct ("igac3t2014");
		}
		StoreFeedback ("AC3");
	}

	/// <summary>
	/// Guarded purchase of igz2014. Unlike the helpers above it makes no StoreFeedback call.
	/// </summary>
	private void BoughtMetalZapper() {
		if (!AndroidBuy.Await) {
			StartPurchaseTimer();
			AndroidBuy.Await = true;
			Prime31.GoogleIAB.purchaseProduct ("igz2014");
		}
	}
	
	/// <summary>
	/// Guarded purchase of igz2014t2, no feedback call.
	/// </summary>
	private void BoughtMetalZapperT2() {
		if (!AndroidBuy.Await) {
			StartPurchaseTimer();
			AndroidBuy.Await = true;
			Prime31.GoogleIAB.purchaseProduct ("igz2014t2");
		}
	}
	
	/// <summary>
	/// Guarded purchase of igz2014t3, no feedback call.
	/// </summary>
	private void BoughtMetalZapperT3() {
		if (!AndroidBuy.Await) {
			StartPurchaseTimer();
			AndroidBuy.Await = true;
			Prime31.GoogleIAB.purchaseProduct ("igz2014t3");
		}
	}

	/// <summary>
	/// Guarded purchase of igps, no feedback call.
	/// </summary>
	private void BoughtCoinPowerShot() {
		if (!AndroidBuy.Await) {
			StartPurchaseTimer();
			AndroidBuy.Await = true;
			Prime31.GoogleIAB.purchaseProduct ("igps");
		}
	}
	
	/// <summary>
	/// Guarded purchase of igps2t, no feedback call.
	/// </summary>
	private void BoughtCoinPowerShotT2() {
		if (!AndroidBuy.Await) {
			StartPurchaseTimer();
			AndroidBuy.Await = true;
			Prime31.GoogleIAB.purchaseProduct ("igps2t");
		}
	}
	
	/// <summary>
	/// Guarded purchase of igps3t, no feedback call.
	/// </summary>
	private void BoughtCoinPowerShotT3() {
		if (!AndroidBuy.Await) {
			StartPurchaseTimer();
			AndroidBuy.Await = true;
			Prime31.GoogleIAB.purchaseProduct ("igps3t");
		}
	}

    //Tab Panel
    public void GemOrGoldStore() {
        // When AndroidBuy.Value holds more than two entries, the cached price strings are copied
        // into every store label. Otherwise SetPriceAgain requeries the inventory and fills the
        // labels later through PriceToLabel.
        if (AndroidBuy.Value != null && AndroidBuy.Value.Count > 2) {
            // AR feeds two labels and GDD feeds three, so a change to either string shows up in
            // several places.
            ShopStarterPrice.text = AndroidBuy.SB1;
            StoreAdRemoverLabel.text = AndroidBuy.AR;
			GOSCoinDoubler.text = AndroidBuy.GDD;
			GOSAdRemove.text = AndroidBuy.AR;
            StoreBuyCoinDoublerLabel.text = AndroidBuy.GDD;
            CoinDoublerPriceLabel.text = AndroidBuy.GDD; //TaBPanel Piggy
            StoreBuyStarterBundle.text = AndroidBuy.SB1;
            BuyTier1Coins.text = AndroidBuy.IGGEMST1;
            BuyTier2Coins.text = AndroidBuy.IGGEMST2;
            BuyTier3Coins.text = AndroidBuy.IGGEMST3;
            BuyTier4Coins.text = AndroidBuy.IGGEMST4;
            BuyTier5Coins.text = AndroidBuy.IGGEMST5;
            BuyTier1AmmoCrate.text = AndroidBuy.IGAC;
            BuyTier2AmmoCrate.text = AndroidBuy.IGAC2T;
            BuyTier3AmmoCrate.text = AndroidBuy.IGAC3T;
        }
        // This test is the exact complement of the one above, so exactly one of the two price
        // paths runs.
        if (AndroidBuy.Value == null || AndroidBuy.Value.Count <= 2) {
            SetPriceAgain();
        }
        // A GoldDoubleBought value of 1 shows the pre-buy coin doubler object and refreshes its
        // price; any other value shows the post-buy object.
        if(GameMemory.GoldDoubleBought == 1) {
            GOSPreBuyCoinDoubler.SetActive(true);
            GOSPostBuyCoinDoubler.SetActive(false);
            GOSCoinDoubler.text = AndroidBuy.GDD;
        } else {
            GOSPreBuyCoinDoubler.SetActive(false);
            GOSPostBuyCoinDoubler.SetActive(true);
        }
        // An AdBoughtAway value of 0 shows the pre-buy ad remover with its price; any other value
        // shows the post-buy object.
        if(GameMemory.AdBoughtAway == 0) {
            GOSPreBuyAdRemove.SetActive(true);
            GOSPostBuyAdRemove.SetActive(false);
			GOSAdRemove.text = AndroidBuy.AR;
        } else {
            GOSPreBuyAdRemove.SetActive(false);
            GOSPostBuyAdRemove.SetActive(true);
        }
    }
    

    //Tab Panel
    public void GOGGemsChosen() {
        // Same label refresh as the start of GemOrGoldStore, but it leaves the pre-buy and
        // post-buy objects unchanged.
        if (AndroidBuy.Value != null && AndroidBuy.Value.Count > 2) {
            ShopStarterPrice.text = AndroidBuy.SB1;
            StoreAdRemoverLabel.text = AndroidBuy.AR;
			GOSCoinDoubler.text = AndroidBuy.GDD;
			GOSAdRemove.text = AndroidBuy.AR;
            StoreBuyCoinDoublerLabel.text = AndroidBuy.GDD;
            CoinDoublerPriceLabel.text = AndroidBuy.GDD; //TaBPanel Piggy
            StoreBuyStarterBundle.text = AndroidBuy.SB1;
            BuyTier1Coins.text = AndroidBuy.IGGEMST1;
            BuyTier2Coins.text = AndroidBuy.IGGEMST2;
            BuyTier3Coins.text = AndroidBuy.IGGEMST3;
            BuyTier4Coins.text = AndroidBuy.IGGEMST4;
            BuyTier5Coins.text = AndroidBuy.IGGEMST5;
            BuyTier1AmmoCrate.text = AndroidBuy.IGAC;
            BuyTier2AmmoCrate.text = AndroidBuy.IGAC2T;
            BuyTier3AmmoCrate.text = AndroidBuy.IGAC3T;
        }
        if (AndroidBuy.Value == null || AndroidBuy.Value.Count <= 2) {
            SetPriceAgain();
        }
    }

    public void PriceToLabel() {
        // Runs through Invoke 2.5 seconds after SetPriceAgain. If QuerySucceeded is set it copies
        // the cached prices, otherwise it writes a dash into the price labels.
        if (AndroidBuy.QuerySucceeded) {
            ShopStarterPrice.text = AndroidBuy.SB1;
            StoreAdRemoverLabel.text = AndroidBuy.AR;
            GOSCoinDoubler.text = AndroidBuy.GDD;
            GOSAdRemove.text = AndroidBuy.AR;
            StoreBuyCoinDoublerLabel.text = AndroidBuy.GDD;
            CoinDoublerPriceLabel.text = AndroidBuy.GDD; //TaBPanel Piggy
            StoreBuyStarterBundle.text = AndroidBuy.SB1;
            BuyTier1Coins.text = AndroidBuy.IGGEMST1;
            BuyTier2Coins.text = AndroidBuy.IGGEMST2;
            BuyTier3Coins.text = AndroidBuy.IGGEMST3;
            BuyTier4Coins.text = AndroidBuy.IGGEMST4;
            BuyTier5Coins.text = AndroidBuy.IGGEMST5;
            BuyTier1AmmoCrate.text = AndroidBuy.IGAC;
            BuyTier2AmmoCrate.text = AndroidBuy.IGAC2T;
            BuyTier3AmmoCrate.text = AndroidBuy.IGAC3T;
        }
        else {
            // In this branch CoinDoublerPriceLabel is not written, so it keeps whatever text it
            // had.
            GOSCoinDoubler.text = "-";
            GOSAdRemove.text = "-";
            StoreAdRemoverLabel.text = "-";
            ShopStarterPrice.text = "-";
            StoreBuyCoinDoublerLabel.text = "-";
            StoreBuyStarterBundle.text = "-";
            BuyTier1Coins.text = "-";
            BuyTier2Coins.text = "-";
            BuyTier3Coins.text = "-";
            BuyTier4Coins.text = "-";
            BuyTier5Coins.text = "-";
            BuyTier1AmmoCrate.text = "-";
            BuyTier2AmmoCrate.text = "-";
            BuyTier3AmmoCrate.text = "-";
        }
    }

    public void SetPriceAgain() {
        // Only these SKUs are passed to queryInventory, so they are the products whose details the
        // query asks for.
        var skus = new string[] 
        {
            "gdd2014",
			"adremove2014",
            "bgpp2014",
            "mgpp2014",
            "oggp2014",
            "pgpp2014",
            "sgpp2014",
			"sb12014",
			"igac2014",
			"igac2t2014",
			"igac3t2014",
			"igz2014",
			"igz2014t2",
			"igz2014t3",
			"igps",
			"igps2t",
			"igps3t",
            "ulabra2015",
            "ulshad2015",
            "uljugg2015",
            "gemtier1ba",
            "gemtier2ba",
            "gemtier3ba",
            "gemtier4ba",
            "gemtier5ba"
        };

        // Both branches schedule PriceToLabel by method name, so renaming that method would break
        // the call without a compile error. Without billing support, EnableANDBilling runs instead
        // of the query, and the labels show dashes unless QuerySucceeded is true by the time
        // PriceToLabel runs.
        if (AndroidBuy.BillingIsSupported) {
            Prime31.GoogleIAB.queryInventory(skus);
            Invoke("PriceToLabel", 2.5f);
        } else if(!AndroidBuy.BillingIsSupported) {
            GameMemory.EnableANDBilling();
            Invoke("PriceToLabel", 2.5f);
        }
    }

    /// <summary>
    /// Same pack choice as HasTooFewGems, but it reads Coins from P31Prefs and uses fixed
    /// thresholds of 5000, 25000, 60000 and 350000. For example, needing 30000 with 2000 coins
    /// gives SUM 28000, which is above 25000 and at most 60000, so gemtier3ba is bought.
    /// </summary>
    public void HasTooFewCoins(int CoinsNeeded) {
        int d = Prime31.P31Prefs.getInt("Coins");
        int SUM = (CoinsNeeded - d);
        if(SUM <= 5000) {
            BoughtCoinSEVEN();
        } else if(SUM <= 25000) {
            BoughtCoinTHIRTYTWO();
        } else if(SUM <= 60000) {
            BoughtCoinSIXTYFOUR();
        } else if(SUM <= 350000) {
            BoughtCoinHOUNDREDTWENTYEIGHT();
        } else if(SUM > 350000) {
            BoughtCoinTHREETWENTYNINE();
        }
    }

    /// <summary>
    /// Disables the 3D camera and shows the timer object while a purchase is pending;
    /// StopPurchaseTimer undoes both.
    /// </summary>
    public void StartPurchaseTimer() {
        CameraFor3D.enabled = false;
        PurchaseTimer.SetActive(true);
    }

    /// <summary>
    /// Lets EndTimerNormal count down again and clears AndroidBuy.Await so a new purchase can
    /// start. The 3D camera comes back only if EyeBlasterOffer is not active, so an open offer
    /// keeps it off.
    /// </summary>
    public void StopPurchaseTimer() {
        if (!EndTimerNormal.CanCountDown) {
            EndTimerNormal.CanCountDown = true;
        }
        AndroidBuy.Await = false;
        if(!EyeBlasterOffer.activeSelf) {
            CameraFor3D.enabled = true;
        }
        PurchaseTimer.SetActive(false);
    }

    /// <summary>
    /// When opened from the menu shop (not in game and the shop panel active), sets IsShopPiggy and
    /// disables the shop menu before showing the piggy bank panel. Otherwise it only shows the
    /// panel.
    /// </summary>
    public void OpenPiggyBank(bool isGold) {
        if (!CurrentlyIngame && ShopPanel.activeSelf) {
            IsShopPiggy = true;
            DisableMenu(Menus.Shop);
        }
        PiggyBankPanel.SetActive(true);
    }

    /// <summary>
    /// Posts GameMemory.MEID as the field user and hands the pending WWW to the BaconFetchReturn
    /// coroutine, which handles the reply.
    /// </summary>
    public void ClaimPiggyBank() {
        WWWForm form = new WWWForm();
        form.AddField("user", GameMemory.MEID);
        WWW www = new WWW("http://games.example/BaconFetch.php", form);
        StartCoroutine(BaconFetchReturn(www));
    }

    /// <summary>
    /// While AudioWorkAroundInGame is false, a call only sets it to true; later calls flip sound
    /// with SOUNDTOGGLE. SOUNDSTATE is then read back to set the wing sprite and the toggle's
    /// startsActive, so the UI follows the stored state rather than the tap.
    /// </summary>
    public void ToggleMusicInGame() { //MusicOnOffInGame
        if (AudioWorkAroundInGame) {
            GameMemory.SOUNDTOGGLE();
            if (GameMemory.SOUNDSTATE == 1) {
                Prime31.FlurryAnalytics.logEvent("Audio Turned On", false);
                Music.PlayMenuMusic();
                // Alpha is forced to 1 only when turning sound on; the off branch disables the
                // sprite and leaves alpha as it was.
                FlyWingMusicInGame.alpha = 1;
                FlyWingMusicInGame.enabled = true;
                MusicOnOffInGame.startsActive = true;
            }
            else {
                Prime31.FlurryAnalytics.logEvent("Audio Turned Off", false);
                FlyWingMusicInGame.enabled = false;
                MusicOnOffInGame.startsActive = false;
            }
        }
        AudioWorkAroundInGame = true;
    }
    /// <summary>
    /// Menu version of ToggleMusicInGame, gated by AudioWorkAround and updating FlyWingMusic and
    /// MusicOnOff.
    /// </summary>
    public void ToggleMusic() { //MusicOnOff
        if (AudioWorkAround) {
            GameMemory.SOUNDTOGGLE();
            if (GameMemory.SOUNDSTATE == 1) {
                FlyWingMusic.alpha = 1;
                Prime31.FlurryAnalytics.logEvent("Audio Turned On", false);
                Music.PlayMenuMusic();
                FlyWingMusic.enabled = true;
                MusicOnOff.startsActive = true;
            }
            else {
                Prime31.FlurryAnalytics.logEvent("Audio Turned Off", false);
                FlyWingMusic.enabled = false;
                MusicOnOff.startsActive = false;
            }
        }
        AudioWorkAround = true;
    }
    /// <summary>
    /// Same pattern for push notices. PushWorkAround gates the first call,
    /// GameMemoryController.PUSHNOTICE flips the setting, and PUSHNOTIFICATION is read back to set
    /// the sprite and toggle.
    /// </summary>
    public void TogglePush() { //PushToggle
        if (PushWorkAround) {
            GameMemoryController.PUSHNOTICE();
            if (GameMemory.PUSHNOTIFICATION == 1) {
                Prime31.FlurryAnalytics.logEvent("Push Turned On", false);
                FlyWingPush.enabled = true;
                DailyPushOnOff.startsActive = true;
            }
            else {
                Prime31.FlurryAnalytics.logEvent("Push Turned Off", false);
                FlyWingPush.enabled = false;
                DailyPushOnOff.startsActive = false;
            }
        }
        PushWorkAround = true;
    }

    /// <summary>
    /// Hides the standard options panel and shows the about panel; AboutUsClose reverses both.
    /// </summary>
    public void AboutUsOpen() {
        StandardOptionsPanel.SetActive(false);
        AboutUsPanel.SetActive(true);
    }

    public void AboutUsClose() {
        StandardOptionsPanel.SetActive(true);
        AboutUsPanel.SetActive(false);
    }

    /// <summary>
    /// Sets every language button back to Panel_white so the caller can then mark a single one
    /// green.
    /// </summary>
    private void ResetLangButs() {
        EnglishLangButton.spriteName = "Panel_white";
        DanishLangButton.spriteName = "Panel_white";
        DeutchLangButton.spriteName = "Panel_white";
        SpanishLangButton.spriteName = "Panel_white";
        FrenchLangButton.spriteName = "Panel_white";
        GreekLangButton.spriteName = "Panel_white";
        ItaliLangButton.spriteName = "Panel_white";
        PortuLangButton.spriteName = "Panel_white";
        ChineseLangButton.spriteName = "Panel_white";
        HebrewLangButton.spriteName = "Panel_white";
        RussianLangButton.spriteName = "Panel_white";
        TaiwanLangButton.spriteName = "Panel_white";
    }

    /// <summary>
    /// Clears both value and savedAs on the input field so an earlier voucher entry does not appear
    /// again when the panel opens.
    /// </summary>
    public void VoucherPanelOpen() {
        VoucherInputField.value = string.Empty;
        VoucherInputField.savedAs = string.Empty;
        StandardOptionsPanel.SetActive(false);
        VoucherSend.SetActive(true);
        VoucherInputLabel.gameObject.SetActive(true);
    }

    public void VoucherPanelClose() {
        StandardOptionsPanel.SetActive(true);
        VoucherSend.SetActive(false);
    }

    /// <summary>
    /// Logs the current language, swaps the options panel for the language panel, and resets the
    /// buttons. It then marks the button whose exact language name matches CurrentLanguage; a name
    /// that matches none leaves every button white.
    /// </summary>
    public void LanguagesOpen() {
        var lang = new Dictionary<string, string>();
        lang.Add("Language", LocalizationManager.CurrentLanguage);
        Prime31.FlurryAnalytics.logEvent("Current Language", lang);
        StandardOptionsPanel.SetActive(false);
        LanguagesPanel.SetActive(true);
        ResetLangButs();
        // The Taiwan check is a separate if, outside the else-if chain below, and the chain has no
        // Taiwan entry.
        if (LocalizationManager.CurrentLanguage.Equals("Taiwan (Taiwan)")) {
            TaiwanLangButton.spriteName = "Panel_green_down";
        }
        if (LocalizationManager.CurrentLanguage.Equals("English (United States)")) {
            EnglishLangButton.spriteName = "Panel_green_down";
        } else if (LocalizationManager.CurrentLanguage.Equals("Danish")) {
            DanishLangButton.spriteName = "Panel_green_down";
        } else if (LocalizationManager.CurrentLanguage.Equals("German (Standard)")) {
            DeutchLangButton.spriteName = "Panel_green_down";
        } else if (LocalizationManager.CurrentLanguage.Equals("Spanish (Spain)")) {
            SpanishLangButton.spriteName = "Panel_green_down";
        } else if (LocalizationManager.CurrentLanguage.Equals("French (Standard)")) {
            FrenchLangButton.spriteName = "Panel_green_down";
        } else if (LocalizationManager.CurrentLanguage.Equals("Greek")) {
            GreekLangButton.spriteName = "Panel_green_down";
        } else if (LocalizationManager.CurrentLanguage.Equals("Italian (Standard)")) {
            ItaliLangButton.spriteName = "Panel_green_down";
        } else if (LocalizationManager.CurrentLanguage.Equals("Portuguese (Brazil)")) {
            PortuLangButton.spriteName = "Panel_green_down";
        } else if (LocalizationManager.CurrentLanguage.Equals("Chinese (Chinese)")) {
            ChineseLangButton.spriteName = "Panel_green_down";
        }else if (LocalizationManager.CurrentLanguage.Equals("Hebrew")) {
            HebrewLangButton.spriteName = "Panel_green_down";
        }else if (LocalizationManager.CurrentLanguage.Equals("Russian (Russia)")) {
            RussianLangButton.spriteName = "Panel_green_down";
        }
    }

    public void LanguagesClose() {
        StandardOptionsPanel.SetActive(true);
        LanguagesPanel.SetActive(false);
    }

    /// <summary>
    /// Acts only if HasLanguage reports Danish. It sets CurrentLanguage, saves it under
    /// CurrentLanguage in P31Prefs and logs the event after the assignment, so the log records the
    /// new language.
    /// </summary>
    public void SetLangDanish() {
        if (LocalizationManager.HasLanguage("Danish", true)) {
            ResetLangButs();
            DanishLangButton.spriteName = "Panel_green_down";

            LocalizationManager.CurrentLanguage = "Danish";
            Prime31.P31Prefs.setString("CurrentLanguage", "Danish");
            var lang = new Dictionary<string, string>();
            lang.Add("Language", LocalizationManager.CurrentLanguage);
            Prime31.FlurryAnalytics.logEvent("Set Language", lang);
        }
    }
}
