/*
 * Grants in-game rewards from two sources: a voucher server reply and a finished video ad.
 * VoucherReturn waits for the web request and parses the reply text into reward names and amounts.
 * It applies each reward through GameMemory, saves the persisted ones with P31Prefs, and then
 * opens the piggy bank gift panel, a success panel or a failure panel. HandleShowResult passes
 * only finished ads to GiveRewardFinished, which picks the reward from whichever AdWatchedFor flag
 * is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;

public partial class GUIMaster : MonoBehaviour
{
	public enum Menus
	{
		Shop,
		Store,
		Sheep,
		Wagon,
		Friends,
		Adventure,
		Daily,
		Options,
		Breifing,
		MissionsOnly,
		FreeGold,
		Rating,
		EndGame,
		EndGameDaily,
		OptionsInGame,
		OpenStockZapper,
		OpenStockPower,
		RankUp,
		GOGChoser,
		GOGGems,
		GOGGold,
		MainMenu,
		InGame,
		PauseMenu,
		AboutUs,
		StandardOptions,
		Languages,
		Rate,
		Briefing,
		RankStage,
		Gos,
		PauseToQuit,
		PiggyBank
	}

	public struct MissionParameters
	{
		public int ProgressAmout;
		public float ProgressProcent;
		public int AmountNeeded;
		public int StarsGiven;
		public bool Completed;
		public string MissionHeader;
		public string MissionDescription;

	}

	/// <summary>
	/// Expects reply text of the form names:amounts, with each side comma separated and matched by
	/// position; e.g. "Gold,Gems:100,5" gives 100 to the gold branch and 5 to the gems branch.
	/// </summary>
	IEnumerator VoucherReturn(WWW ReturnForm)
	{
		yield return ReturnForm;
		if (ReturnForm.error != null)
		{
			VoucherInputField.value = string.Empty;
			StopPurchaseTimer();
			VoucherInputLabel.gameObject.SetActive(true);
			VoucherRewardFailed();
		}
		else
		{
			if (ReturnForm.error == null)
			{
				VoucherInputField.value = string.Empty;
				StopPurchaseTimer();
				VoucherInputLabel.gameObject.SetActive(true);
				string ReturnedInfo = ReturnForm.text;
				bool RewardPiggyScene = true;
				// Empty text, or text without a colon, goes to VoucherRewardFailed.
				if (ReturnedInfo.Length > 0 && ReturnedInfo.Contains(":"))
				{
					string[] ReturnSplit = new string[0];
					ReturnSplit = ReturnedInfo.Split (new char[] {':'});

					string[] RewardSplit = new string[0];
					// ReturnSplit[0] holds the reward names and ReturnSplit[1] the amounts; any
					// text after a second colon is ignored.
					RewardSplit = ReturnSplit [0].Split (new char[] {','});
					string[] AmountSplit = new string[0];
					AmountSplit = ReturnSplit [1].Split (new char[] {','});
					int splitCounter = 0;

					Dictionary<string, string> parameters = new Dictionary<string, string> ();
					parameters.Add ("Reward Text", ReturnedInfo);
					FlurryAnalytics.logEvent ("Voucher Reward Claimed", parameters);

					// With a single reward, each branch opens its own panel: the piggy bank gift
					// for the four currency and item names, the success panel for the rest. With
					// two or more, those per-item panels are suppressed and one success panel
					// opens after the loop.
					if (RewardSplit.Length > 1)
					{
						RewardPiggyScene = false;
					}

					foreach (string Rewarded in RewardSplit)
					{
						// This parse runs before the name is matched, so every name needs an
						// int-parsable amount at the same index of AmountSplit, even "Train",
						// whose branch ignores the amount.
						int AmountParsed = int.Parse (AmountSplit [splitCounter]);
						if (Rewarded.Equals ("Gold"))
						{
							if (RewardPiggyScene)
								GiftAReward ("Gold", AmountParsed);
							GameMemory.FreeCoin (AmountParsed);
						} else if (Rewarded.Equals ("Gems"))
						{
							if (RewardPiggyScene)
								GiftAReward ("Gems", AmountParsed);
							GameMemory.FoundBug (AmountParsed);
						} else if (Rewarded.Equals ("Zapper"))
						{
							if (RewardPiggyScene)
								GiftAReward ("Zapper", AmountParsed);
							GameMemory.BuyMetalAway (AmountParsed);
						} else if (Rewarded.Equals ("Powershot"))
						{
							if (RewardPiggyScene)
								GiftAReward ("Powershot", AmountParsed);
							GameMemory.BuyPowerAmmo (AmountParsed);
						} else if (Rewarded.Equals ("Rank"))
						{
							// Maps the amount to a league step: 30 and up calls LeagueAdvance(4),
							// 15 to 29 calls 3, 5 to 14 calls 2, and below 5 leaves the league
							// unchanged; e.g. 20 calls LeagueAdvance(3).
							if (AmountParsed >= 30)
							{
								GameMemory.LeagueAdvance (4);
							} else if (AmountParsed >= 15)
							{
								GameMemory.LeagueAdvance (3);
							} else if (AmountParsed >= 5)
							{
								GameMemory.LeagueAdvance (2);
							}

							// Mission sets 0 to 2 are repopulated after the league change, then
							// mission level and bonus are both set to the raw amount and saved.
							Missionsets.populate (0);
							Missionsets.populate (1);
							Missionsets.populate (2);

							GameMemory.CurrentMissionLvl = AmountParsed;
							GameMemory.CurrentMissionBonus = AmountParsed;

							P31Prefs.setInt ("CurrentMissionLvl", GameMemory.CurrentMissionLvl);
							P31Prefs.setInt ("CurrentMissionBonus", GameMemory.CurrentMissionBonus);

							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						} else if (Rewarded.Equals ("Train"))
						{
							// Wagon and character rewards use a fixed index per name and ignore
							// the amount.
							GameMemory.BuyWagon (1);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						// From here the checks are separate ifs rather than else-ifs, but every
						// name is distinct, so at most one branch matches per item; a name that
						// matches nothing changes nothing while splitCounter still advances.
						if (Rewarded.Equals ("RedBandit"))
						{
							GameMemory.BuyWagon (2);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("Tank"))
						{
							GameMemory.BuyWagon (3);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("Jugganaut"))
						{
							GameMemory.BuyWagon (4);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("Girl"))
						{
							GameMemory.BuyChar (1);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("Cupcake"))
						{
							GameMemory.BuyChar (2);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("Lambton"))
						{
							GameMemory.BuyChar (3);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("Woolsky"))
						{
							GameMemory.BuyChar (4);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("Thunderfluff"))
						{
							GameMemory.BuyChar (5);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("Lady"))
						{
							GameMemory.BuyChar (6);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("Soldier"))
						{
							GameMemory.BuyChar (7);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("Pirate"))
						{
							GameMemory.BuyChar (8);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("Farmer"))
						{
							GameMemory.BuyChar (9);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("Ninja"))
						{
							GameMemory.BuyChar (10);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("Stars"))
						{
							// Stars replaces the stored count instead of adding to it.
							GameMemory.CurrentStars = AmountParsed;
							P31Prefs.setInt ("CurrentStars", AmountParsed);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						// Upgrade and hat levels only move upward because the amount must exceed
						// the stored level; e.g. "CashCow" with 2 when the level is already 3
						// changes nothing and opens no panel.
						if (Rewarded.Equals ("CashCow") && AmountParsed > GameMemory.CashCowUpgradeLevel)
						{
							GameMemory.CashCowUpgradeLevel = AmountParsed;
							P31Prefs.setInt ("CashCowUpgradeLevel", AmountParsed);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("BombCow") && AmountParsed > GameMemory.ExplosionCowUpgradeLevel)
						{
							GameMemory.ExplosionCowUpgradeLevel = AmountParsed;
							P31Prefs.setInt ("ExplosionCowUpgradeLevel", AmountParsed);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("RockCow") && AmountParsed > GameMemory.RocketCowUpgradeLevel)
						{
							GameMemory.RocketCowUpgradeLevel = AmountParsed;
							P31Prefs.setInt ("RocketCowUpgradeLevel", AmountParsed);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("PiggyLvl") && AmountParsed > GameMemory.PiggyBankUpgradeLevel)
						{
							GameMemory.PiggyBankUpgradeLevel = AmountParsed;
							P31Prefs.setInt ("PiggyBankUpgradeLevel", AmountParsed);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("SpeedLvl") && AmountParsed > GameMemory.SpeedUpgradeLevel)
						{
							GameMemory.SpeedUpgradeLevel = AmountParsed;
							P31Prefs.setInt ("SpeedUpgradeLevel", AmountParsed);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("Ladyhat") && AmountParsed > GameMemory.LadyHatCollected)
						{
							GameMemory.LadyHatCollected = AmountParsed;
							P31Prefs.setInt ("LadyHatCollected", AmountParsed);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("Soldierhat") && AmountParsed > GameMemory.SoldierHatCollected)
						{
							GameMemory.SoldierHatCollected = AmountParsed;
							P31Prefs.setInt ("SoldierHatCollected", AmountParsed);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						if (Rewarded.Equals ("PirateHat") && AmountParsed > GameMemory.PirateHatCollected)
						{
							GameMemory.PirateHatCollected = AmountParsed;
							P31Prefs.setInt ("PirateHatCollected", AmountParsed);
							if (RewardPiggyScene)
								OpenVoucherRewardSuccess ();
						}
						// Sets and saves AdBoughtAway and swaps the store's ad-removal panels;
						// this branch opens no panel of its own.
						if (Rewarded.Equals ("ReklameFjerner"))
						{
							GameMemory.AdBoughtAway = 1;
							P31Prefs.setInt ("AdBoughtAway", GameMemory.AdBoughtAway);
							StoreAdRemovePrePurchase.SetActive (false);
							StoreAdRemovePostPurchase.SetActive (true);
						}
						splitCounter++;
					}
					// With several rewards, the success panel opens once here, after every item
					// has been applied.
					if (!RewardPiggyScene)
						OpenVoucherRewardSuccess ();
				} else
				{
					VoucherRewardFailed ();
				}
			}
		}
	}

	/// <summary>
	/// Writes the gift name and amount into BreakPig's fields and sets GiftedReward before
	/// activating the piggy bank panel.
	/// </summary>
	public void GiftAReward(string Thing, int Amount)
	{
		BreakPig.GiftedReward = true;
		BreakPig.AmountGifted = Amount;
		BreakPig.GiftGifted = Thing;
		PiggyBankPanel.SetActive (true);
	}

	/// <summary>
	/// Deletes every saved pref, sets DisableTutorial and reloads the active scene.
	/// </summary>
	public void ResetProgress()
	{
		P31Prefs.removeAll ();
		GameMemoryController.DisableTutorial = true;
		Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// Only a finished video grants a reward; a skipped or failed video just logs and leaves the
	/// AdWatchedFor flags unchanged.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			GiveRewardFinished ();
			break;
		case ShowResult.Skipped:
			Debug.Log ("Video was skipped.");
			break;
		case ShowResult.Failed:
			Debug.Log ("Video failed to show.");
			break;

		}
	}

	/// <summary>
	/// Checks the flags in the order crates, coins, extra ammo, daily, so only the first set flag
	/// is rewarded; all four are cleared at the end so none carries over to the next finished ad.
	/// </summary>
	private void GiveRewardFinished()
	{
		if (AdWatchedForAmmoCrates)
		{
			// When ShowRewardVid is 1, it is reset to 0 and saved, the free supply button is
			// hidden and the crate opens with true; otherwise the crate opens with false and the
			// piggy bank shows its waiting object.
			if (GameMemory.ShowRewardVid == 1)
			{
				GameMemory.ShowRewardVid = 0;
				P31Prefs.setInt ("ShowRewardVid", GameMemory.ShowRewardVid);
				FreeSupplyVideoButton.SetActive (false);
				PiggyBankOn.SetActive (true);
				PiggyBankWait.SetActive (false);
				OpenVideoCrate (true);
			} else
			{
				OpenVideoCrate (false);
				PiggyBankOn.SetActive (false);
				PiggyBankWait.SetActive (true);
			}
			AdWatchedForAmmoCrates = false;
		} else if (AdWatchedForCoins)
		{
			AdWatchedForCoins = false;
			GameMemory.FreeCoin (200);
		} else if (AdWatchedForExtraAmmo)
		{
			AdWatchedForExtraAmmo = false;
			// StartGame runs first, then one shot is added and the shots label is refreshed.
			StartGame ();
			Movement.ShotsAvailable++;
			ShotsLeftLabel.text = Movement.ShotsAvailable.ToString();
		} else if (AdWatchedForExtraAmmoDaily)
		{
			AdWatchedForExtraAmmoDaily = false;
			ResumeDaily ();
		}

		if (AdWatchedForExtraAmmo)
			StartGame ();

		AdWatchedForAmmoCrates = false;
		AdWatchedForExtraAmmoDaily = false;
		AdWatchedForCoins = false;
		AdWatchedForExtraAmmo = false;
	}
}
