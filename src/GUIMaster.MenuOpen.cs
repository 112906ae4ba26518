/*
 * Opens one screen of the game's UI from a single entry point. MenuOpen records the request, then
 * branches on the Menus value and fills that screen's widgets from three sources: the static
 * GameMemory state, store prices held by AndroidBuy, and mission data returned by UpdateMissions.
 * The screen's panel is activated after that. Several branches lean on helpers from the other
 * parts of the partial class, such as CloseBackGroundMenu to hide the main-menu backdrop and
 * SetPriceAgain when no store prices are loaded. The main camera is switched off at the start of
 * every call, and some branches switch it back on. The in-game branches pause or resume play
 * through Time.timeScale, and the end-of-run branches bank coins, log analytics, reset per-run
 * counters and save.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using Prime31;
using UnityEngine;

public partial class GUIMaster : MonoBehaviour
{
	/// <summary>
	/// Called with the screen to show. A Menus value that none of the branches below tests only
	/// records the request and disables the main camera.
	/// </summary>
	public void MenuOpen(GUIMaster.Menus MenuToOpen)
	{
		// Disabled up front for every menu. Breifing, Options, OptionsInGame, Rating, a lost
		// EndGameDaily and the two stock panels turn it back on later in this same call.
		this.MovementToUse.MainCam.enabled = false;
		// Static, so other scripts can read the last requested screen. It is written before any
		// branch runs, even for values no branch handles.
		LastMenuOpened = MenuToOpen;
		// Every call appends, including a menu that is already in the list. Nothing in this method
		// removes entries, so the list grows by one per call.
		this.ListOfMenusOpened.Add(MenuToOpen);
		// Shop: hands the sessions-since-shop count to the reminder script, scrolls the panel, and
		// fills the starter pack, the consumable counts and the five upgrade rows. The panel is
		// shown last.
		if (MenuToOpen == GUIMaster.Menus.Shop)
		{
			// Passes the current sessions-since-shop count together with its pref key, then the
			// next line hides the shop reminder badge for this visit.
			ReminderScript.RefreshStartUpTimer(ReminderScript.AmountOfSessionsSinceShop, "AmountOfSessionsSinceShop");
			this.ShopReminder.SetActive(false);
			this.CloseBackGroundMenu();
			this.MovementToUse.MainCam.enabled = false;
			// Springs the scroll view to ShopSpring.target with strength 10. The target is not
			// changed here, so the shop opens at that stored position.
			SpringPanel.Begin(this.ShopSpring.gameObject, this.ShopSpring.target, 10f);
			// A value of 0 shows the starter pack offer and 1 shows its bought state. Any other
			// value leaves both objects as they already were.
			if (GameMemory.StartPack1Boubht == 0)
			{
				this.ShopStarterPostPurchase.SetActive(false);
				this.ShopStarterPrePurchase.SetActive(true);
				// The price string is copied only when the store has returned at least one
				// product. Otherwise the label keeps whatever text it had.
				if (AndroidBuy.Value.Count > 0)
				{
					this.ShopStarterPrice.text = AndroidBuy.SB1;
				}
			}
			else if (GameMemory.StartPack1Boubht == 1)
			{
				this.ShopStarterPrePurchase.SetActive(false);
				this.ShopStarterPostPurchase.SetActive(true);
			}
			// With no product list, or an empty one, prices are requested again through
			// SetPriceAgain. The labels filled above are not touched by this request.
			if (AndroidBuy.Value == null || AndroidBuy.Value.Count <= 0)
			{
				this.SetPriceAgain();
			}
			// Counts of the two consumables are shown as plain numbers straight from GameMemory.
			this.MetalZappersOwned.text = GameMemory.MetalAway.ToString();
			this.PowerShotsOwned.text = GameMemory.PowerAmmo.ToString();
			// Each of the five upgrade rows follows the same pattern. The bar's x scale is 0.163
			// per level: level 3 gives 0.489 and level 6 gives 0.978. Below level 6 the label
			// shows Prices.SCowUP at the current level. At level 6 or above the row switches to
			// its maxed objects instead.
			if (GameMemory.CashCowUpgradeLevel > -1)
			{
				this.CCProgress.transform.localScale = new Vector3(0.163f * (float)GameMemory.CashCowUpgradeLevel, 0.06f, 0f);
			}
			// The label is filled only for levels below 6. Reaching 6 replaces the row with its
			// maxed state rather than showing a price.
			if (GameMemory.CashCowUpgradeLevel < 6)
			{
				this.ULCashCow.text = Prices.SCowUP[GameMemory.CashCowUpgradeLevel].ToString();
			}
			else
			{
				this.CCUnmaxed.SetActive(false);
				this.CCMaxed.SetActive(true);
			}
			// Explosion cow row, with the same scale, price and maxed rules as the cash cow row.
			if (GameMemory.ExplosionCowUpgradeLevel > -1)
			{
				this.BCProgress.transform.localScale = new Vector3(0.163f * (float)GameMemory.ExplosionCowUpgradeLevel, 0.06f, 0f);
			}
			if (GameMemory.ExplosionCowUpgradeLevel < 6)
			{
				this.ULBombCow.text = Prices.SCowUP[GameMemory.ExplosionCowUpgradeLevel].ToString();
			}
			else
			{
				this.BCUnmaxed.SetActive(false);
				this.BCMaxed.SetActive(true);
			}
			// Rocket cow row, following the same pattern with its own bar, label and maxed
			// objects.
			if (GameMemory.RocketCowUpgradeLevel > -1)
			{
				this.RCProgress.transform.localScale = new Vector3(0.163f * (float)GameMemory.RocketCowUpgradeLevel, 0.06f, 0f);
			}
			if (GameMemory.RocketCowUpgradeLevel < 6)
			{
				this.ULRocketCow.text = Prices.SCowUP[GameMemory.RocketCowUpgradeLevel].ToString();
			}
			else
			{
				this.RCUnmaxed.SetActive(false);
				this.RCMaxed.SetActive(true);
			}
			// Speed row; its price label is UISpeedLabel and it uses the same SCowUP price table.
			if (GameMemory.SpeedUpgradeLevel > -1)
			{
				this.SpeedCProgress.transform.localScale = new Vector3(0.163f * (float)GameMemory.SpeedUpgradeLevel, 0.06f, 0f);
			}
			if (GameMemory.SpeedUpgradeLevel < 6)
			{
				this.UISpeedLabel.text = Prices.SCowUP[GameMemory.SpeedUpgradeLevel].ToString();
			}
			else
			{
				this.SCUnmaxed.SetActive(false);
				this.SCMaxed.SetActive(true);
			}
			// Piggy bank row, the last of the five; it also reads its price from SCowUP at its own
			// level.
			if (GameMemory.PiggyBankUpgradeLevel > -1)
			{
				this.PiggyCProgress.transform.localScale = new Vector3(0.163f * (float)GameMemory.PiggyBankUpgradeLevel, 0.06f, 0f);
			}
			if (GameMemory.PiggyBankUpgradeLevel < 6)
			{
				this.UIPiggyLabel.text = Prices.SCowUP[GameMemory.PiggyBankUpgradeLevel].ToString();
			}
			else
			{
				this.PCUnmaxed.SetActive(false);
				this.PCMaxed.SetActive(true);
			}
			// Activated only after every label and bar above has been set.
			this.ShopPanel.SetActive(true);
		}
		else if (MenuToOpen == GUIMaster.Menus.Breifing)
		{
			// Briefing: the pre-run screen with rank, league, stars, three mission slots and the
			// extra-ammo video offer. Unlike MissionsOnly it enables the main camera, sets the
			// league sprite and enables the start hit box.
			this.CloseBackGroundMenu();
			this.MovementToUse.MainCam.enabled = true;
			// The rank label shows CurrentMissionLvl as a plain number.
			this.RankNumberBreifing.text = GameMemory.CurrentMissionLvl.ToString();
			// Only leagues 2 to 4 set a sprite name. For any other league the sprite keeps the
			// name it already had.
			if (GameMemory.CurrentLeague == 2)
			{
				this.BreifingLeague.spriteName = "League 2";
			}
			if (GameMemory.CurrentLeague == 3)
			{
				this.BreifingLeague.spriteName = "League 3";
			}
			if (GameMemory.CurrentLeague == 4)
			{
				this.BreifingLeague.spriteName = "League 4";
			}
			// Stars 0 to 5 light that many of the five star objects, counting from the first. A
			// value outside 0 to 5 matches no case and leaves all five unchanged.
			if (GameMemory.CurrentStars == 0)
			{
				this.BreifingStar1.SetActive(false);
				this.BreifingStar2.SetActive(false);
				this.BreifingStar3.SetActive(false);
				this.BreifingStar4.SetActive(false);
				this.BreifingStar5.SetActive(false);
			}
			else if (GameMemory.CurrentStars == 1)
			{
				this.BreifingStar1.SetActive(true);
				this.BreifingStar2.SetActive(false);
				this.BreifingStar3.SetActive(false);
				this.BreifingStar4.SetActive(false);
				this.BreifingStar5.SetActive(false);
			}
			else if (GameMemory.CurrentStars == 2)
			{
				this.BreifingStar1.SetActive(true);
				this.BreifingStar2.SetActive(true);
				this.BreifingStar3.SetActive(false);
				this.BreifingStar4.SetActive(false);
				this.BreifingStar5.SetActive(false);
			}
			else if (GameMemory.CurrentStars == 3)
			{
				this.BreifingStar1.SetActive(true);
				this.BreifingStar2.SetActive(true);
				this.BreifingStar3.SetActive(true);
				this.BreifingStar4.SetActive(false);
				this.BreifingStar5.SetActive(false);
			}
			else if (GameMemory.CurrentStars == 4)
			{
				this.BreifingStar1.SetActive(true);
				this.BreifingStar2.SetActive(true);
				this.BreifingStar3.SetActive(true);
				this.BreifingStar4.SetActive(true);
				this.BreifingStar5.SetActive(false);
			}
			else if (GameMemory.CurrentStars == 5)
			{
				this.BreifingStar1.SetActive(true);
				this.BreifingStar2.SetActive(true);
				this.BreifingStar3.SetActive(true);
				this.BreifingStar4.SetActive(true);
				this.BreifingStar5.SetActive(true);
			}
			// Mission slot 0. The initial value is replaced at once by UpdateMissions, and its
			// result drives the bar, texts, completed panels and second star.
			GUIMaster.MissionParameters missionParameters = default(GUIMaster.MissionParameters);
			missionParameters = this.UpdateMissions(0);
			// Progress of 5% or less hides the bar entirely. Above that, the width is 104 pixels
			// times the fraction, truncated: 0.5 gives 52 and 0.07 gives 7.
			if (missionParameters.ProgressProcent <= 0.05f)
			{
		        this.MissionProgressBar1.gameObject.SetActive(false);
			}
			else
			{
		        this.MissionProgressBar1.gameObject.SetActive(true);
				this.MissionProgressBar1.width = (int)(104f * missionParameters.ProgressProcent);
			}
			// Header and description are passed as localization terms, not display text. The
			// Localize component on each label resolves them for the current language.
			this.MissionProgressHeader1.GetComponent<Localize>().SetTerm(missionParameters.MissionHeader, null);
			this.MissionProgressDescription1.GetComponent<Localize>().SetTerm(missionParameters.MissionDescription, null);
			// Shown as progress, a slash, then the amount needed, for example "3/10".
			this.MissionProgressCounter1.text = missionParameters.ProgressAmout + "/" + missionParameters.AmountNeeded;
			// Exactly one of the complete and incomplete panels is left active for the slot.
			if (missionParameters.Completed)
			{
				this.Mission1IncompletePanel.SetActive(false);
				this.Mission1CompletePanel.SetActive(true);
			}
			else
			{
				this.Mission1CompletePanel.SetActive(false);
				this.Mission1IncompletePanel.SetActive(true);
			}
			// Only StarsGiven equal to 2 shows the second star; any other value hides it.
			if (missionParameters.StarsGiven == 2)
			{
				this.Mission1Star2.SetActive(true);
			}
			else
			{
				this.Mission1Star2.SetActive(false);
			}
			// Mission slot 1, filled with the same rules as slot 0 into the second set of widgets.
			GUIMaster.MissionParameters missionParameters2 = default(GUIMaster.MissionParameters);
			missionParameters2 = this.UpdateMissions(1);
			if (missionParameters2.ProgressProcent <= 0.05f)
			{
		        this.MissionProgressBar2.gameObject.SetActive(false);
			}
			else
			{
		        this.MissionProgressBar2.gameObject.SetActive(true);
				this.MissionProgressBar2.width = (int)(104f * missionParameters2.ProgressProcent);
			}
			this.MissionProgressHeader2.GetComponent<Localize>().SetTerm(missionParameters2.MissionHeader, null);
			this.MissionProgressDescription2.GetComponent<Localize>().SetTerm(missionParameters2.MissionDescription, null);
			this.MissionProgressCounter2.text = missionParameters2.ProgressAmout + "/" + missionParameters2.AmountNeeded;
			if (missionParameters2.Completed)
			{
				this.Mission2IncompletePanel.SetActive(false);
				this.Mission2CompletePanel.SetActive(true);
			}
			else
			{
				this.Mission2CompletePanel.SetActive(false);
				this.Mission2IncompletePanel.SetActive(true);
			}
			if (missionParameters2.StarsGiven == 2)
			{
				this.Mission2Star2.SetActive(true);
			}
			else
			{
				this.Mission2Star2.SetActive(false);
			}
			// Mission slot 2, filled with the same rules into the third set of widgets.
			GUIMaster.MissionParameters missionParameters3 = default(GUIMaster.MissionParameters);
			missionParameters3 = this.UpdateMissions(2);
			if (missionParameters3.ProgressProcent <= 0.05f)
			{
		        this.MissionProgressBar3.gameObject.SetActive(false);
			}
			else
			{
		        this.MissionProgressBar3.gameObject.SetActive(true);
				this.MissionProgressBar3.width = (int)(104f * missionParameters3.ProgressProcent);
			}
			this.MissionProgressHeader3.GetComponent<Localize>().SetTerm(missionParameters3.MissionHeader, null);
			this.MissionProgressDescription3.GetComponent<Localize>().SetTerm(missionParameters3.MissionDescription, null);
			this.MissionProgressCounter3.text = missionParameters3.ProgressAmout + "/" + missionParameters3.AmountNeeded;
			if (missionParameters3.Completed)
			{
				this.Mission3IncompletePanel.SetActive(false);
				this.Mission3CompletePanel.SetActive(true);
			}
			else
			{
				this.Mission3CompletePanel.SetActive(false);
				this.Mission3IncompletePanel.SetActive(true);
			}
			if (missionParameters3.StarsGiven == 2)
			{
				this.Mission3Star2.SetActive(true);
			}
			else
			{
				this.Mission3Star2.SetActive(false);
			}
			// Enabled here and disabled by MissionsOnly, which otherwise shows the same briefing
			// panel and mission table.
			this.GameStarterHitBox.SetActive(true);
			// While TUTORIALENABLED is non-zero, both the close button and the video-for-ammo
			// offer are hidden.
			if (GameMemory.TUTORIALENABLED == 0)
			{
				this.BreifingCloseButton.SetActive(true);
				this.VideoForExtraAmmoPanel.SetActive(true);
			}
			else
			{
				this.BreifingCloseButton.SetActive(false);
				this.VideoForExtraAmmoPanel.SetActive(false);
			}
			// All five vehicle icons are hidden first, so at most one ends up visible.
			// LastWagonUsed 0 to 4 picks the wagon, train, car, tank or juggernaut object in that
			// order. Any other value shows none.
			this.VideoAmmoTank.SetActive(false);
			this.VideoAmmoCar.SetActive(false);
			this.VideoAmmoWagon.SetActive(false);
			this.VideoAmmoTrain.SetActive(false);
			this.VideoAmmoJugga.SetActive(false);
			if (GameMemory.LastWagonUsed == 0)
			{
				this.VideoAmmoWagon.SetActive(true);
			}
			else if (GameMemory.LastWagonUsed == 1)
			{
				this.VideoAmmoTrain.SetActive(true);
			}
			else if (GameMemory.LastWagonUsed == 2)
			{
				this.VideoAmmoCar.SetActive(true);
			}
			else if (GameMemory.LastWagonUsed == 3)
			{
				this.VideoAmmoTank.SetActive(true);
			}
			else if (GameMemory.LastWagonUsed == 4)
			{
				this.VideoAmmoJugga.SetActive(true);
			}
			this.BreifingPanel.SetActive(true);
		}
		else if (MenuToOpen == GUIMaster.Menus.MissionsOnly)
		{
			// MissionsOnly reuses the briefing panel to show only rank, stars and missions. The
			// league sprite, the camera and the backdrop are left as they are, and the start hit
			// box and video offer are hidden at the end.
			this.BreifingPanel.SetActive(true);
			this.RankNumberBreifing.text = GameMemory.CurrentMissionLvl.ToString();
			if (GameMemory.CurrentStars == 0)
			{
				this.BreifingStar1.SetActive(false);
				this.BreifingStar2.SetActive(false);
				this.BreifingStar3.SetActive(false);
				this.BreifingStar4.SetActive(false);
				this.BreifingStar5.SetActive(false);
			}
			else if (GameMemory.CurrentStars == 1)
			{
				this.BreifingStar1.SetActive(true);
				this.BreifingStar2.SetActive(false);
				this.BreifingStar3.SetActive(false);
				this.BreifingStar4.SetActive(false);
				this.BreifingStar5.SetActive(false);
			}
			else if (GameMemory.CurrentStars == 2)
			{
				this.BreifingStar1.SetActive(true);
				this.BreifingStar2.SetActive(true);
				this.BreifingStar3.SetActive(false);
				this.BreifingStar4.SetActive(false);
				this.BreifingStar5.SetActive(false);
			}
			else if (GameMemory.CurrentStars == 3)
			{
				this.BreifingStar1.SetActive(true);
				this.BreifingStar2.SetActive(true);
				this.BreifingStar3.SetActive(true);
				this.BreifingStar4.SetActive(false);
				this.BreifingStar5.SetActive(false);
			}
			else if (GameMemory.CurrentStars == 4)
			{
				this.BreifingStar1.SetActive(true);
				this.BreifingStar2.SetActive(true);
				this.BreifingStar3.SetActive(true);
				this.BreifingStar4.SetActive(true);
				this.BreifingStar5.SetActive(false);
			}
			else if (GameMemory.CurrentStars == 5)
			{
				this.BreifingStar1.SetActive(true);
				this.BreifingStar2.SetActive(true);
				this.BreifingStar3.SetActive(true);
				this.BreifingStar4.SetActive(true);
				this.BreifingStar5.SetActive(true);
			}
			// Same three-slot fill as the briefing branch, writing into the same widgets with the
			// same 104-pixel bar and 5% cut-off.
			GUIMaster.MissionParameters missionParameters4 = new GUIMaster.MissionParameters();
			missionParameters4 = this.UpdateMissions(0);
			if (missionParameters4.ProgressProcent <= 0.05f)
			{
		        this.MissionProgressBar1.gameObject.SetActive(false);
			}
			else
			{
		        this.MissionProgressBar1.gameObject.SetActive(true);
				this.MissionProgressBar1.width = (int)(104f * missionParameters4.ProgressProcent);
			}
			this.MissionProgressHeader1.GetComponent<Localize>().SetTerm(missionParameters4.MissionHeader, null);
			this.MissionProgressDescription1.GetComponent<Localize>().SetTerm(missionParameters4.MissionDescription, null);
			this.MissionProgressCounter1.text = missionParameters4.ProgressAmout + "/" + missionParameters4.AmountNeeded;
			if (missionParameters4.Completed)
			{
				this.Mission1IncompletePanel.SetActive(false);
				this.Mission1CompletePanel.SetActive(true);
			}
			else
			{
				this.Mission1CompletePanel.SetActive(false);
				this.Mission1IncompletePanel.SetActive(true);
			}
			if (missionParameters4.StarsGiven == 2)
			{
				this.Mission1Star2.SetActive(true);
			}
			else
			{
				this.Mission1Star2.SetActive(false);
			}
			GUIMaster.MissionParameters missionParameters5 = new GUIMaster.MissionParameters();
			missionParameters5 = this.UpdateMissions(1);
			if (missionParameters5.ProgressProcent <= 0.05f)
			{
		        this.MissionProgressBar2.gameObject.SetActive(false);
			}
			else
			{
		        this.MissionProgressBar2.gameObject.SetActive(true);
				this.MissionProgressBar2.width = (int)(104f * missionParameters5.ProgressProcent);
			}
			this.MissionProgressHeader2.GetComponent<Localize>().SetTerm(missionParameters5.MissionHeader, null);
			this.MissionProgressDescription2.GetComponent<Localize>().SetTerm(missionParameters5.MissionDescription, null);
			this.MissionProgressCounter2.text = missionParameters5.ProgressAmout + "/" + missionParameters5.AmountNeeded;
			if (missionParameters5.Completed)
			{
				this.Mission2IncompletePanel.SetActive(false);
				this.Mission2CompletePanel.SetActive(true);
			}
			else
			{
				this.Mission2CompletePanel.SetActive(false);
				this.Mission2IncompletePanel.SetActive(true);
			}
			if (missionParameters5.StarsGiven == 2)
			{
				this.Mission2Star2.SetActive(true);
			}
			else
			{
				this.Mission2Star2.SetActive(false);
			}
			GUIMaster.MissionParameters missionParameters6 = new GUIMaster.MissionParameters();
			missionParameters6 = this.UpdateMissions(2);
			if (missionParameters6.ProgressProcent <= 0.05f)
			{
		        this.MissionProgressBar3.gameObject.SetActive(false);
			}
			else
			{
		        this.MissionProgressBar3.gameObject.SetActive(true);
				this.MissionProgressBar3.width = (int)(104f * missionParameters6.ProgressProcent);
			}
			this.MissionProgressHeader3.GetComponent<Localize>().SetTerm(missionParameters6.MissionHeader, null);
			this.MissionProgressDescription3.GetComponent<Localize>().SetTerm(missionParameters6.MissionDescription, null);
			this.MissionProgressCounter3.text = missionParameters6.ProgressAmout + "/" + missionParameters6.AmountNeeded;
			if (missionParameters6.Completed)
			{
				this.Mission3IncompletePanel.SetActive(false);
				this.Mission3CompletePanel.SetActive(true);
			}
			else
			{
				this.Mission3CompletePanel.SetActive(false);
				this.Mission3IncompletePanel.SetActive(true);
			}
			if (missionParameters6.StarsGiven == 2)
			{
				this.Mission3Star2.SetActive(true);
			}
			else
			{
				this.Mission3Star2.SetActive(false);
			}
			// These two hidden objects are what keep this view from starting a run or offering the
			// ammo video.
			this.GameStarterHitBox.SetActive(false);
			this.VideoForExtraAmmoPanel.SetActive(false);
			this.BreifingPanel.SetActive(true);
		}
		else if (MenuToOpen == GUIMaster.Menus.GOGChoser)
		{
			// Hides the 3D camera and opens the gem-or-gold chooser, which GemOrGoldStore then
			// fills. GOGGems and GOGGold each swap the chooser for one sub-panel, and only the
			// gems path calls a setup method.
			this.CameraFor3D.gameObject.SetActive(false);
			this.GOSGameObject.SetActive(true);
			this.GOSChoseGameObject.SetActive(true);
			this.GemOrGoldStore();
		}
		else if (MenuToOpen == GUIMaster.Menus.GOGGems)
		{
			this.GOSChoseGameObject.SetActive(false);
			this.GOGGemsGameObject.SetActive(true);
			this.GOGGemsChosen();
		}
		else if (MenuToOpen == GUIMaster.Menus.GOGGold)
		{
			this.GOSChoseGameObject.SetActive(false);
			this.GOGGoldGameObject.SetActive(true);
		}
		else if (MenuToOpen == GUIMaster.Menus.Store)
		{
			this.CameraFor3D.gameObject.SetActive(false);
			// Springs the store scroll view to its stored target with strength 15.
			SpringPanel.Begin(this.StoreSpring.gameObject, this.StoreSpring.target, 15f);
			// When the store is opened from the end-game screen, the main-menu backdrop is left as
			// it is. Opened from elsewhere, the backdrop is hidden.
			if (!CurrentlyEndGameMenu)
			{
				this.CloseBackGroundMenu();
			}
			this.MovementToUse.MainCam.enabled = false;
			// A value of 1 shows the coin doubler offer and 2 shows it as owned; other values
			// leave both states unchanged. The price is copied only if at least one product is
			// loaded.
			if (GameMemory.GoldDoubleBought == 1)
			{
				this.StoreCoinDoublerPostPurchase.SetActive(false);
				this.StoreCoinDoublerPrePurchase.SetActive(true);
				if (AndroidBuy.Value.Count > 0)
				{
					this.StoreBuyCoinDoublerLabel.text = AndroidBuy.GDD;
				}
			}
			else if (GameMemory.GoldDoubleBought == 2)
			{
				this.StoreCoinDoublerPostPurchase.SetActive(true);
				this.StoreCoinDoublerPrePurchase.SetActive(false);
			}
			// Tier prices need more than two loaded products. With two or fewer, or none, prices
			// are requested again instead. The two conditions are exact opposites, so exactly one
			// of the two blocks runs.
			if (AndroidBuy.Value != null && AndroidBuy.Value.Count > 2)
			{
				this.BuyTier1Coins.text = AndroidBuy.IGGEMST1;
		        this.BuyTier2Coins.text = AndroidBuy.IGGEMST2;
		        this.BuyTier3Coins.text = AndroidBuy.IGGEMST3;
		        this.BuyTier4Coins.text = AndroidBuy.IGGEMST4;
		        this.BuyTier5Coins.text = AndroidBuy.IGGEMST5;
		        
		        this.BuyTier1AmmoCrate.text = AndroidBuy.IGAC;
		        this.BuyTier2AmmoCrate.text = AndroidBuy.IGAC2T;
		        this.BuyTier3AmmoCrate.text = AndroidBuy.IGAC3T;
			}
	    	if (AndroidBuy.Value == null || AndroidBuy.Value.Count <= 2)
			{
				this.SetPriceAgain();
			}
			this.StorePanel.SetActive(true);
		}
		else
		{
			// Locals for the Daily loop and the EndGame and EndGameDaily branches are declared
			// before the rest of the else-if chain. Only those branches assign them.
			int i;
			GUIMaster.MissionParameters missionParameters7;
			GUIMaster.MissionParameters missionParameters8;
			GUIMaster.MissionParameters missionParameters9;
			Dictionary<string, string> parameters;
			int j;
			int k;
			Dictionary<string, string> dictionary;
			if (MenuToOpen == GUIMaster.Menus.Daily)
			{
				// Hides the daily reminder and all three status sub-panels first, so exactly one
				// is turned on below: not completed, completed, or no connection.
				this.DailyReminder.SetActive(false);
				this.DailyPanel.SetActive(true);
				this.DailyCompleted.SetActive(false);
				this.DailyNoConnection.SetActive(false);
				this.DailyNotCompleted.SetActive(false);
				// Days already won, counted from zero: a DailyLvl of 3 gives 2. The value is
				// capped at 4 further down to fit the five day slots.
				this.DailyDaysWon = GameMemory.DailyLvl - 1;
				// Loads the level module chosen for the current daily day from the Resources
				// Special folder. It is handed to Placement through a static field.
				Placement.DailySingleModule = (GameObject)Resources.Load("Special/[Special]" + DailyRandomList.EntriesForDailies[GameMemory.CurrentDailyDay].ModuleChosenForThisDay);
				// The day's challenge is shown only when GameMemory has a connected time.
				// Otherwise a new time request is made and the no-connection panel is shown
				// instead.
				if (GameMemory.IsConnectedTime)
				{
					if (GameMemory.DailyCompleted == 0)
					{
						this.WagonAmmo.SetActive(false);
						this.WagonPic.SetActive(false);
						this.TrainAmmo.SetActive(false);
						this.TrainPic.SetActive(false);
						this.CarAmmo.SetActive(false);
						this.CarPic.SetActive(false);
						this.TankAmmo.SetActive(false);
						this.TankPic.SetActive(false);
						this.JuggaAmmo.SetActive(false);
						this.JuggaPic.SetActive(false);
						if (Placement.ReadDailyWagon() == RandomDailyList.WagonChosenDaily.oldlucky)
						{
							this.WagonAmmo.SetActive(true);
							this.WagonPic.SetActive(true);
						}
						else if (Placement.ReadDailyWagon() == RandomDailyList.WagonChosenDaily.farmland)
						{
							this.TrainAmmo.SetActive(true);
							this.TrainPic.SetActive(true);
						}
						else if (Placement.ReadDailyWagon() == RandomDailyList.WagonChosenDaily.redbandit)
						{
							this.CarAmmo.SetActive(true);
							this.CarPic.SetActive(true);
						}
						else if (Placement.ReadDailyWagon() == RandomDailyList.WagonChosenDaily.blockhunter)
						{
							this.TankAmmo.SetActive(true);
							this.TankPic.SetActive(true);
						}
						else if (Placement.ReadDailyWagon() == RandomDailyList.WagonChosenDaily.juggernaut)
						{
							this.JuggaAmmo.SetActive(true);
							this.JuggaPic.SetActive(true);
						}
						this.AmountOfDailyShots.text = Placement.ReadDaily().ToString();
						this.DailyNotCompleted.SetActive(true);
					}
					else
					{
						this.DailyCompleted.SetActive(true);
					}
				}
				else
				{
					GameMemoryController.retryGetTime();
					this.DailyNoConnection.SetActive(true);
				}
				// Caps the index at the last of the five slots, so a DailyLvl of 7 is drawn like a
				// DailyLvl of 5.
				if (this.DailyDaysWon > 4)
				{
					this.DailyDaysWon = 4;
				}
				// The day strip is drawn only when DailyDaysWon is -1 or more. A DailyLvl below 0
				// skips it and leaves the previous colours and labels in place.
				if (this.DailyDaysWon >= -1)
				{
					// Each of the five slots takes its colour, label and fly-wing from the first
					// rule that matches. Example with DailyLvl 3, so two days won: if today is not
					// done, slots 0 to 2 are won, slot 3 is Today and slot 4 is a future day. Once
					// today is done, slot 2 reads Daily Completed and slots 3 and 4 are future
					// days.
					for (i = 0; i < 5; i++)
					{
						if (i == this.DailyDaysWon && GameMemory.DailyCompleted == 1)
						{
							this.DailyFlywing[i].SetActive(true);
							this.DailyDaySprites[i].color = this.ColorWon;
							this.DailyDayLabels[i].GetComponent<Localize>().SetTerm("Menu/DailyPuzzle/Daily Completed");
						}
						else if (i == this.DailyDaysWon + 1 && GameMemory.DailyCompleted == 0 || (i == 4 && this.DailyDaysWon == 4 && GameMemory.DailyCompleted == 0))
						{
							this.DailyFlywing[i].SetActive(false);
							this.DailyDayLabels[i].GetComponent<Localize>().SetTerm("Menu/DailyPuzzle/Today");
							this.DailyDaySprites[i].color = this.ColorThisDay;
						}
						else if (i == this.DailyDaysWon + 1 && GameMemory.DailyCompleted == 1)
						{
							this.DailyFlywing[i].SetActive(false);
							this.DailyDaySprites[i].color = this.ColorNextDay;
							// i + 1 is the 1-based day number that picks the matching Daily DayN
							// term.
							if (i + 1 == 1)
							{
								this.DailyDayLabels[i].GetComponent<Localize>().SetTerm("Menu/DailyPuzzle/Daily Day1");
							}
							else if (i + 1 == 2)
							{
								this.DailyDayLabels[i].GetComponent<Localize>().SetTerm("Menu/DailyPuzzle/Daily Day2");
							}
							else if (i + 1 == 3)
							{
								this.DailyDayLabels[i].GetComponent<Localize>().SetTerm("Menu/DailyPuzzle/Daily Day3");
							}
							else if (i + 1 == 4)
							{
								this.DailyDayLabels[i].GetComponent<Localize>().SetTerm("Menu/DailyPuzzle/Daily Day4");
							}
							else if (i + 1 == 5)
							{
								this.DailyDayLabels[i].GetComponent<Localize>().SetTerm("Menu/DailyPuzzle/Daily Day5");
							}
						}
						else if (i <= this.DailyDaysWon)
						{
							this.DailyFlywing[i].SetActive(true);
							if (i + 1 == 1)
							{
								this.DailyDayLabels[i].GetComponent<Localize>().SetTerm("Menu/DailyPuzzle/Daily Day1");
							}
							else if (i + 1 == 2)
							{
								this.DailyDayLabels[i].GetComponent<Localize>().SetTerm("Menu/DailyPuzzle/Daily Day2");
							}
							else if (i + 1 == 3)
							{
								this.DailyDayLabels[i].GetComponent<Localize>().SetTerm("Menu/DailyPuzzle/Daily Day3");
							}
							else if (i + 1 == 4)
							{
								this.DailyDayLabels[i].GetComponent<Localize>().SetTerm("Menu/DailyPuzzle/Daily Day4");
							}
							else if (i + 1 == 5)
							{
								this.DailyDayLabels[i].GetComponent<Localize>().SetTerm("Menu/DailyPuzzle/Daily Day5");
							}
							this.DailyDaySprites[i].color = this.ColorWon;
						}
						else if (i > this.DailyDaysWon)
						{
							this.DailyFlywing[i].SetActive(false);
							this.DailyDaySprites[i].color = this.ColorNextDay;
							if (i + 1 == 1)
							{
								this.DailyDayLabels[i].GetComponent<Localize>().SetTerm("Menu/DailyPuzzle/Daily Day1");
							}
							else if (i + 1 == 2)
							{
								this.DailyDayLabels[i].GetComponent<Localize>().SetTerm("Menu/DailyPuzzle/Daily Day2");
							}
							else if (i + 1 == 3)
							{
								this.DailyDayLabels[i].GetComponent<Localize>().SetTerm("Menu/DailyPuzzle/Daily Day3");
							}
							else if (i + 1 == 4)
							{
								this.DailyDayLabels[i].GetComponent<Localize>().SetTerm("Menu/DailyPuzzle/Daily Day4");
							}
							else if (i + 1 == 5)
							{
								this.DailyDayLabels[i].GetComponent<Localize>().SetTerm("Menu/DailyPuzzle/Daily Day5");
							}
						}
					}
				}
				// The panel was already activated at the top of the branch. The backdrop is hidden
				// and the main camera stays off.
				this.DailyPanel.SetActive(true);
				this.CloseBackGroundMenu();
				this.MovementToUse.MainCam.enabled = false;
			}
			else if (MenuToOpen == GUIMaster.Menus.Adventure)
			{
				// Adventure: sets the league sprite for leagues 2 to 4 and the stars, then scrolls
				// the map to the current rank.
				if (GameMemory.CurrentLeague == 2)
				{
					this.AdventureLeague.spriteName = "League 2";
				}
				if (GameMemory.CurrentLeague == 3)
				{
					this.AdventureLeague.spriteName = "League 3";
				}
				if (GameMemory.CurrentLeague == 4)
				{
					this.AdventureLeague.spriteName = "League 4";
				}
				if (GameMemory.CurrentStars == 0)
				{
					this.AdventureStar1.SetActive(false);
					this.AdventureStar2.SetActive(false);
					this.AdventureStar3.SetActive(false);
					this.AdventureStar4.SetActive(false);
					this.AdventureStar5.SetActive(false);
				}
				else if (GameMemory.CurrentStars == 1)
				{
					this.AdventureStar1.SetActive(true);
					this.AdventureStar2.SetActive(false);
					this.AdventureStar3.SetActive(false);
					this.AdventureStar4.SetActive(false);
					this.AdventureStar5.SetActive(false);
				}
				else if (GameMemory.CurrentStars == 2)
				{
					this.AdventureStar1.SetActive(true);
					this.AdventureStar2.SetActive(true);
					this.AdventureStar3.SetActive(false);
					this.AdventureStar4.SetActive(false);
					this.AdventureStar5.SetActive(false);
				}
				else if (GameMemory.CurrentStars == 3)
				{
					this.AdventureStar1.SetActive(true);
					this.AdventureStar2.SetActive(true);
					this.AdventureStar3.SetActive(true);
					this.AdventureStar4.SetActive(false);
					this.AdventureStar5.SetActive(false);
				}
				else if (GameMemory.CurrentStars == 4)
				{
					this.AdventureStar1.SetActive(true);
					this.AdventureStar2.SetActive(true);
					this.AdventureStar3.SetActive(true);
					this.AdventureStar4.SetActive(true);
					this.AdventureStar5.SetActive(false);
				}
				else if (GameMemory.CurrentStars == 5)
				{
					this.AdventureStar1.SetActive(true);
					this.AdventureStar2.SetActive(true);
					this.AdventureStar3.SetActive(true);
					this.AdventureStar4.SetActive(true);
					this.AdventureStar5.SetActive(true);
				}
				// The rank label shows CurrentMissionLvl as a plain number.
				this.AdventureRankNumber.text = GameMemory.CurrentMissionLvl.ToString();
				// The friends list is requested from the Facebook Graph API only when the player
				// has allowed Facebook and the session is valid. The reply goes to
				// completionHandler.
				if (GameMemory.HasFaceBookAllowed == 1 && FacebookAndroid.isSessionValid())
				{
					Facebook.instance.graphRequest("v2.0/me/friends?fields=installed,name,picture", HTTPVerb.GET, new Action<string, object>(this.completionHandler));
				}
				this.AdventurePanel.SetActive(true);
				// The map x offset starts at 207 and moves 17.5 left per rank: level 10 gives
				// 49.5. Up to level 48 (-615.5) that value is used. From level 49 (-633) on, the
				// offset is held at -618.59.
				if (207f + (GameMemory.CurrentMissionLvl - 1) * -17.5f > -620f)
				{
					this.AdventureSpring.target = new Vector3(207f + (GameMemory.CurrentMissionLvl - 1) * -17.5f, 31f, 0f);
				}
				else
				{
					this.AdventureSpring.target = new Vector3(-618.59f, 31f, 0f);
				}
				// Scrolls the map to the target with strength 15.
				SpringPanel.Begin(this.AdventureSpring.gameObject, this.AdventureSpring.target, 15f);
				this.CloseBackGroundMenu();
				this.MovementToUse.MainCam.enabled = false;
			}
			else if (MenuToOpen == GUIMaster.Menus.Sheep)
			{
				// Sheep: uses the same reminder-count and badge pattern as the shop, then shows
				// its panel over a hidden backdrop.
				ReminderScript.RefreshStartUpTimer(ReminderScript.AmountOfSessionsSinceSheep, "AmountOfSessionsSinceSheep");
				this.SheepReminder.SetActive(false);
				this.SheepPanel.SetActive(true);
				this.CloseBackGroundMenu();
				this.MovementToUse.MainCam.enabled = false;
			}
			else if (MenuToOpen == GUIMaster.Menus.Wagon)
			{
				// Wagon: the same reminder pattern, with its own pref key and badge.
				ReminderScript.RefreshStartUpTimer(ReminderScript.AmountOfSessionsSinceWagon, "AmountOfSessionsSinceWagon");
				this.WagonReminder.SetActive(false);
				this.WagonPanel.SetActive(true);
				this.CloseBackGroundMenu();
				this.MovementToUse.MainCam.enabled = false;
			}
			else if (MenuToOpen == GUIMaster.Menus.RankUp)
			{
				// Only shows the rank-up overlay. Panels and the backdrop are not changed, and the
				// main camera stays off.
				this.GameRankUp.SetActive(true);
			}
			else if (MenuToOpen == GUIMaster.Menus.Friends)
			{
				// Friends: hands over the reminder count and hides the badge and loading overlay,
				// then picks one of four connection states.
				ReminderScript.RefreshStartUpTimer(ReminderScript.AmountOfSessionsSinceFriends, "AmountOfSessionsSinceFriends");
				this.FriendReminders.SetActive(false);
				this.FriendsLoadingToFB.SetActive(false);
				// Checked in this order: offline with no connection test running, then an invalid
				// Facebook session, then a valid session with Facebook allowed, then a valid
				// session without permission.
				if (!Loads.HasInternet && !CurrentlyTestingConnection)
				{
					this.WeWantYouFB.SetActive(false);
					this.NoFBConnection.SetActive(true);
					this.PostSignedOnFB.SetActive(false);
					this.PreSignedOnFB.SetActive(true);
					this.BaconBeforeFB.SetActive(true);
					this.BaconCollected.SetActive(false);
					this.BaconNoYetCollected.SetActive(false);
					// Starts a connection check. While CurrentlyTestingConnection is set, this
					// offline branch is skipped and the session checks below decide.
					this.TestIfConnection("JustCheck");
				}
				else if (!FacebookAndroid.isSessionValid())
				{
					this.WeWantYouFB.SetActive(true);
					this.NoFBConnection.SetActive(false);
					this.PostSignedOnFB.SetActive(false);
					this.PreSignedOnFB.SetActive(true);
					this.BaconBeforeFB.SetActive(true);
					this.BaconCollected.SetActive(false);
					this.BaconNoYetCollected.SetActive(false);
					// An invalid session clears the Facebook permission both in memory and in
					// saved prefs. When a valid session later exists, the last branch here applies
					// until permission is set to 1 again.
					GameMemory.HasFaceBookAllowed = 0;
					P31Prefs.setInt("HasFaceBookAllowed", 0);
				}
				else if ((GameMemory.HasFaceBookAllowed == 1 && FacebookAndroid.isSessionValid()) || (FacebookAndroid.isSessionValid() && Loads.HasInternet && GameMemory.HasFaceBookAllowed == 1))
				{
					// Adds the player to the friends list if missing. An ID of five characters or
					// fewer is treated as not yet known, and the player's own info is requested
					// again instead.
					if (!FriendsScript.IDlist.Contains(GameMemory.MEID))
					{
						if (GameMemory.MEID.Length > 5)
						{
							FriendsScript.AddFriend(GameMemory.MENAME, GameMemory.MEID, GameMemory.BestScore, GameMemory.MePICLink, null, null);
						}
						else
						{
							FacebookListner.GetMyInfoAgain();
						}
					}
					// DailyBaconPig 0 shows the bacon counter as "n / 3", for example "2 / 3", and
					// calls ClaimPiggyBank. Any other value shows the collected state.
					if (GameMemory.DailyBaconPig == 0)
					{
						this.BaconBeforeFB.SetActive(false);
						this.BaconCounter.text = GameMemory.AmountOfBacon.ToString() + " / 3";
						this.BaconNoYetCollected.SetActive(true);
						this.BaconCollected.SetActive(false);
						this.ClaimPiggyBank();
					}
					else
					{
						this.BaconBeforeFB.SetActive(false);
						this.BaconNoYetCollected.SetActive(false);
						this.BaconCollected.SetActive(true);
					}
					// Requests the friends list on every Friends visit in this branch;
					// completionHandler receives the reply.
					Facebook.instance.graphRequest("v2.0/me/friends?fields=installed,name,picture", HTTPVerb.GET, new Action<string, object>(this.completionHandler));
					this.NoFBConnection.SetActive(false);
					this.PreSignedOnFB.SetActive(false);
				}
				else if (GameMemory.HasFaceBookAllowed != 1)
				{
					this.WeWantYouFB.SetActive(true);
					this.BaconBeforeFB.SetActive(true);
					this.BaconCollected.SetActive(false);
					this.BaconNoYetCollected.SetActive(false);
					this.ScoreIfAlone.text = GameMemory.BestScore.ToString();
					this.PostSignedOnFB.SetActive(false);
					this.NoFBConnection.SetActive(false);
					this.PreSignedOnFB.SetActive(true);
				}
				// Shown for every state above. The main camera stays off from the start of the
				// call.
				this.FriendsPanel.SetActive(true);
				this.CloseBackGroundMenu();
			}
			else if (MenuToOpen == GUIMaster.Menus.Options)
			{
				// Options: the slider shows the saved sensitivity minus 0.5, so a saved 1.2 puts
				// the slider at 0.7.
				this.MovementToUse.MainCam.enabled = true;
				this.GameSlider.value = P31Prefs.getFloat("SavedSensitivity") - 0.5f;
				// A stored sensitivity of zero or below falls back to 1. The slider above still
				// uses the raw stored value.
				CurrentSensitivity = P31Prefs.getFloat("SavedSensitivity");
				if (CurrentSensitivity <= 0f)
				{
					CurrentSensitivity = 1f;
				}
				// SOUNDSTATE 1 shows the music fly-wing and makes the toggle start on; any other
				// value counts as off. Push notifications follow the same rule with
				// PUSHNOTIFICATION.
				if (GameMemory.SOUNDSTATE == 1)
				{
					this.FlyWingMusic.enabled = true;
					this.FlyWingMusic.alpha = 1f;
					this.MusicOnOff.startsActive = true;
				}
				else
				{
					this.FlyWingMusic.enabled = false;
					this.FlyWingMusic.alpha = 0f;
					this.MusicOnOff.startsActive = false;
				}
				if (GameMemory.PUSHNOTIFICATION == 1)
				{
					this.FlyWingPush.enabled = true;
					this.DailyPushOnOff.startsActive = true;
				}
				else
				{
					this.FlyWingPush.enabled = false;
					this.DailyPushOnOff.startsActive = false;
				}
				this.OptionsPanel.SetActive(true);
				this.CloseBackGroundMenu();
			}
			else if (MenuToOpen == GUIMaster.Menus.OptionsInGame)
			{
				// If tutorial step SG10 is on screen, opening the pause menu calls SucceedClick to
				// complete it.
				if (Tutorial.SG10.activeSelf)
				{
					Tutorial.SucceedClick();
				}
				// A sheep that is out or on screen is sent away at once before the menu appears.
				if (TalkingSheep.SheepOut || TalkingSheep.SheepOn)
				{
					TalkingSheep.SendSheepAwayInstantly();
				}
				this.MovementToUse.MainCam.enabled = true;
				this.InGameHUD.SetActive(false);
				this.GameOptions.SetActive(true);
		        this.RankNumberInGameOptions.text = GameMemory.CurrentMissionLvl.ToString();
		        // SetTerm must run before Replace so that the {STAGE_NUMBER} placeholder is
		        // present in the localized text. The stage shown is CurrentRound + 1, so round 0
		        // reads as stage 1.
		        this.StageNumberInGameOptions.GetComponent<Localize>().SetTerm("Menu/Paused/Stage Number");
		        this.StageNumberInGameOptions.text = this.StageNumberInGameOptions.text.Replace("{STAGE_NUMBER}", (GameMemory.CurrentRound + 1).ToString());
				if (GameMemory.CurrentLeague == 2)
				{
					this.OptionsLeague.spriteName = "League 2";
				}
				if (GameMemory.CurrentLeague == 3)
				{
					this.OptionsLeague.spriteName = "League 3";
				}
				if (GameMemory.CurrentLeague == 4)
				{
					this.OptionsLeague.spriteName = "League 4";
				}
				// All five in-game stars are hidden first, then the first CurrentStars of them are
				// shown. A value of 0, or one above 5, leaves all five hidden.
				this.InGameStar1.SetActive(false);
				this.InGameStar2.SetActive(false);
				this.InGameStar3.SetActive(false);
				this.InGameStar4.SetActive(false);
				this.InGameStar5.SetActive(false);
				if (GameMemory.CurrentStars == 1)
				{
					this.InGameStar1.SetActive(true);
				}
				else if (GameMemory.CurrentStars == 2)
				{
					this.InGameStar1.SetActive(true);
					this.InGameStar2.SetActive(true);
				}
				else if (GameMemory.CurrentStars == 3)
				{
					this.InGameStar1.SetActive(true);
					this.InGameStar2.SetActive(true);
					this.InGameStar3.SetActive(true);
				}
				else if (GameMemory.CurrentStars == 4)
				{
					this.InGameStar1.SetActive(true);
					this.InGameStar2.SetActive(true);
					this.InGameStar3.SetActive(true);
					this.InGameStar4.SetActive(true);
				}
				else if (GameMemory.CurrentStars == 5)
				{
					this.InGameStar1.SetActive(true);
					this.InGameStar2.SetActive(true);
					this.InGameStar3.SetActive(true);
					this.InGameStar4.SetActive(true);
					this.InGameStar5.SetActive(true);
				}
				// Same mission fill as the briefing, on the in-game widgets, with the same
				// 104-pixel bar.
				GUIMaster.MissionParameters missionParameters13 = new GUIMaster.MissionParameters();
				missionParameters13 = this.UpdateMissions(0);
				if (missionParameters13.ProgressProcent <= 0.05f)
				{
					this.MissionProgressBar1InGame.gameObject.SetActive(false);
				}
				else
				{
					this.MissionProgressBar1InGame.gameObject.SetActive(true);
					this.MissionProgressBar1InGame.width = (int)(104f * missionParameters13.ProgressProcent);
				}
				this.MissionProgressHeader1InGame.GetComponent<Localize>().SetTerm(missionParameters13.MissionHeader, null);
				this.MissionProgressDescription1InGame.GetComponent<Localize>().SetTerm(missionParameters13.MissionDescription, null);
				this.MissionProgressCounter1InGame.text = missionParameters13.ProgressAmout + "/" + missionParameters13.AmountNeeded;
				if (missionParameters13.Completed)
				{
					this.Mission1IncompletePanelInGame.SetActive(false);
					this.Mission1CompletePanelInGame.SetActive(true);
				}
				else
				{
					this.Mission1CompletePanelInGame.SetActive(false);
					this.Mission1IncompletePanelInGame.SetActive(true);
				}
				if (missionParameters13.StarsGiven == 2)
				{
					this.Mission1Star2InGame.SetActive(true);
				}
				else
				{
					this.Mission1Star2InGame.SetActive(false);
				}
				GUIMaster.MissionParameters missionParameters14 = new GUIMaster.MissionParameters();
				missionParameters14 = this.UpdateMissions(1);
				if (missionParameters14.ProgressProcent <= 0.05f)
				{
					this.MissionProgressBar2InGame.gameObject.SetActive(false);
				}
				else
				{
					this.MissionProgressBar2InGame.gameObject.SetActive(true);
					this.MissionProgressBar2InGame.width = (int)(104f * missionParameters14.ProgressProcent);
				}
				this.MissionProgressHeader2InGame.GetComponent<Localize>().SetTerm(missionParameters14.MissionHeader, null);
				this.MissionProgressDescription2InGame.GetComponent<Localize>().SetTerm(missionParameters14.MissionDescription, null);
				this.MissionProgressCounter2InGame.text = missionParameters14.ProgressAmout + "/" + missionParameters14.AmountNeeded;
				if (missionParameters14.Completed)
				{
					this.Mission2IncompletePanelInGame.SetActive(false);
					this.Mission2CompletePanelInGame.SetActive(true);
				}
				else
				{
					this.Mission2CompletePanelInGame.SetActive(false);
					this.Mission2IncompletePanelInGame.SetActive(true);
				}
				if (missionParameters14.StarsGiven == 2)
				{
					this.Mission2Star2InGame.SetActive(true);
				}
				else
				{
					this.Mission2Star2InGame.SetActive(false);
				}
				GUIMaster.MissionParameters missionParameters15 = new GUIMaster.MissionParameters();
				missionParameters15 = this.UpdateMissions(2);
				if (missionParameters15.ProgressProcent <= 0.05f)
				{
					this.MissionProgressBar3InGame.gameObject.SetActive(false);
				}
				else
				{
					this.MissionProgressBar3InGame.gameObject.SetActive(true);
					this.MissionProgressBar3InGame.width = (int)(104f * missionParameters15.ProgressProcent);
				}
				this.MissionProgressHeader3InGame.GetComponent<Localize>().SetTerm(missionParameters15.MissionHeader, null);
				this.MissionProgressDescription3InGame.GetComponent<Localize>().SetTerm(missionParameters15.MissionDescription, null);
				this.MissionProgressCounter3InGame.text = missionParameters15.ProgressAmout + "/" + missionParameters15.AmountNeeded;
				if (missionParameters15.Completed)
				{
					this.Mission3IncompletePanelInGame.SetActive(false);
					this.Mission3CompletePanelInGame.SetActive(true);
				}
				else
				{
					this.Mission3CompletePanelInGame.SetActive(false);
					this.Mission3IncompletePanelInGame.SetActive(true);
				}
				if (missionParameters15.StarsGiven == 2)
				{
					this.Mission3Star2InGame.SetActive(true);
				}
				else
				{
					this.Mission3Star2InGame.SetActive(false);
				}
				// The in-game music toggle follows SOUNDSTATE the same way the main Options toggle
				// does.
				if (GameMemory.SOUNDSTATE == 1)
				{
					this.FlyWingMusicInGame.alpha = 1f;
					this.FlyWingMusicInGame.enabled = true;
					this.MusicOnOffInGame.startsActive = true;
				}
				else
				{
					this.FlyWingMusicInGame.alpha = 0f;
					this.FlyWingMusicInGame.enabled = false;
					this.MusicOnOffInGame.startsActive = false;
				}
				this.GameOptions.SetActive(true);
				// Time.timeScale 0 freezes time-scaled updates and physics while the pause menu is
				// open. This method does not restore it.
				Time.timeScale = 0f;
			}
			else if (MenuToOpen == GUIMaster.Menus.FreeGold)
			{
				// For each of the two pages, having liked it or having already received its gold
				// shows the post-like state.
				if (GameMemory.ACFBLiked == 1 || GameMemory.GottenACLGold == 1)
				{
					this.PreALLCAPSFBLike.SetActive(false);
					this.PostALLCAPSFBLike.SetActive(true);
				}
				else
				{
					this.PostALLCAPSFBLike.SetActive(false);
					this.PreALLCAPSFBLike.SetActive(true);
				}
				if (GameMemory.BAFBLiked == 1 || GameMemory.GottenBALGold == 1)
				{
					this.PreBlockAmokFBLike.SetActive(false);
					this.PostBlockAmokFBLike.SetActive(true);
				}
				else
				{
					this.PreBlockAmokFBLike.SetActive(true);
					this.PostBlockAmokFBLike.SetActive(false);
				}
				this.FreeGoldPanel.SetActive(true);
				this.CloseBackGroundMenu();
				this.MovementToUse.MainCam.enabled = false;
			}
			else if (MenuToOpen == GUIMaster.Menus.Rating)
			{
				// HasShownRate goes from 0 to 1 the first time and is saved, so later openings
				// leave it alone.
				this.RatePanel.SetActive(true);
				if (GameMemory.HasShownRate == 0)
				{
					GameMemory.HasShownRate = 1;
					P31Prefs.setInt("HasShownRate", GameMemory.HasShownRate);
				}
				this.MovementToUse.MainCam.enabled = true;
			}
			else if (MenuToOpen == GUIMaster.Menus.EndGame)
			{
				// Banks this round's cow coins without a sound. It then logs gold earned since
				// game start and the stage reached, and only after that zeroes the round's coin
				// counters.
				GameMemory.GetCoinNoSound(GameMemory.CowCoinsInCurrentRound);
				parameters = new Dictionary<string, string>
				{
					{
						"Gold Earned",
						GameMemory.CoinsSinceGameStarted.ToString()
					},
					{
						"Stage Reached",
						GameMemory.CurrentRound.ToString()
					}
				};
				FlurryAnalytics.logEvent("Gold Earned in Play Session", parameters);
				GameMemory.CoinsInCurrentRound = 0;
				GameMemory.CowCoinsInCurrentRound = 0;
				// At mission level 1 the tutorial overlay is prepared and SetTutNext is set. The
				// mission table further down consumes that flag.
				if (GameMemory.CurrentMissionLvl == 1)
				{
					this.TuturialEndGame.SetActive(true);
					this.TutEndMish1.SetActive(true);
					this.TutEndMish2.SetActive(true);
					this.TutEndMish3.SetActive(true);
					this.SetTutNext = true;
				}
				this.GameStageClear.SetActive(false);
				this.GameStageClearPerfect.SetActive(false);
				Placement.LevelPlaying = false;
				// With Facebook allowed and a valid session, the share button replaces connect,
				// the player is added to the friends list if missing, and friends are requested.
				if ((GameMemory.HasFaceBookAllowed == 1 && FacebookAndroid.isSessionValid()) || (FacebookAndroid.isSessionValid() && Loads.HasInternet && GameMemory.HasFaceBookAllowed == 1))
				{
					this.EndGameConnect.SetActive(false);
					this.EndGameShare.SetActive(true);
					if (!FriendsScript.IDlist.Contains(GameMemory.MEID))
					{
						if (GameMemory.MEID.Length > 5)
						{
							FriendsScript.AddFriend(GameMemory.MENAME, GameMemory.MEID, GameMemory.BestScore, GameMemory.MePICLink, null, null);
						}
						else
						{
							FacebookListner.GetMyInfoAgain();
						}
					}
					Facebook.instance.graphRequest("v2.0/me/friends?fields=installed,name,picture", HTTPVerb.GET, new Action<string, object>(this.completionHandler));
				}
				// Only GoldDoubleBought 2 switches the doubler to its active look. Otherwise both
				// objects keep their current state.
				if (GameMemory.GoldDoubleBought == 2)
				{
					this.CoinDoublerNotActivated.SetActive(false);
					this.CoinDoublerActivated.SetActive(true);
				}
				if (Tutorial.SG10.activeSelf)
				{
					Tutorial.SucceedClick();
				}
				if (TalkingSheep.SheepOut || TalkingSheep.SheepOn)
				{
					TalkingSheep.SendSheepAwayInstantly();
				}
				// With piggy shots pending, time is resumed and the piggy bank opens instead of
				// the results screen. Everything in the else block is skipped on this call,
				// including the mission table, the run reset and the save.
				if (Placement.PiggyShot > 0)
				{
					this.InGameHUD.SetActive(false);
					Time.timeScale = 1f;
					CheckingBlocks.PigOn = true;
					this.OpenPiggyBank(false);
				}
				else
				{
					this.InGameHUD.SetActive(false);
					// Hides every end-game sheep and wagon model, then shows the one at
					// LastCharUsed or LastWagonUsed. Each index must fall within its array.
					for (j = 0; j < this.SheepsToShowEndGame.Length; j++)
					{
						this.SheepsToShowEndGame[j].SetActive(false);
					}
					if (this.SheepsToShowEndGame.Length > 0)
					{
						this.SheepsToShowEndGame[GameMemory.LastCharUsed].SetActive(true);
					}
					for (k = 0; k < this.WagonsToShowEndGame.Length; k++)
					{
						this.WagonsToShowEndGame[k].SetActive(false);
					}
					if (this.WagonsToShowEndGame.Length > 0)
					{
						this.WagonsToShowEndGame[GameMemory.LastWagonUsed].SetActive(true);
					}
					// These static flags mark that play has ended. The Store branch reads
					// CurrentlyEndGameMenu to keep the backdrop visible.
					CurrentlyIngame = false;
					CurrentlyEndGameMenu = true;
					this.MissionCheckEndGame();
					// Sets Placement's static blast value before triggering the block explosion.
					Placement.blockbangstatic = 0.015f;
					this.GameMemoryController.GetComponent<Placement>().ExplodeBlocks();
					this.GameOver.SetActive(true);
					this.InGameHUD.SetActive(false);
					this.ScoreCountUP.StartScoreCount();
					this.RankNumberGameOver.text = GameMemory.CurrentMissionLvl.ToString();
					this.StageNumberEndGame.GetComponent<Localize>().SetTerm("Menu/Endgame/You reached stage");
					// Same SetTerm-then-Replace order as the pause menu. The score multiplier
					// shown equals CurrentMissionLvl.
					this.StageNumberEndGame.text = this.StageNumberEndGame.text.Replace("{STAGE_NUMBER}", (GameMemory.CurrentRound + 1).ToString());
					this.ScoreMultiplierEndGame.GetComponent<Localize>().SetTerm("Menu/Endgame/Score Multiplier");
					this.ScoreMultiplierEndGame.text = this.ScoreMultiplierEndGame.text.Replace("{SCORE_MULTIPLIER}", GameMemory.CurrentMissionLvl.ToString());
					this.GameOverStar1.SetActive(false);
					this.GameOverStar2.SetActive(false);
					this.GameOverStar3.SetActive(false);
					this.GameOverStar4.SetActive(false);
					this.GameOverStar5.SetActive(false);
					ReadyToClickAgain = true;
					if (GameMemory.CurrentLeague == 2)
					{
						this.LeagueSpriteEndGame.spriteName = "League 2";
					}
					if (GameMemory.CurrentLeague == 3)
					{
						this.LeagueSpriteEndGame.spriteName = "League 3";
					}
					if (GameMemory.CurrentLeague == 4)
					{
						this.LeagueSpriteEndGame.spriteName = "League 4";
					}
					// Stars are cleared above, so only the first CurrentStars of them become
					// visible.
					if (GameMemory.CurrentStars == 1)
					{
						this.GameOverStar1.SetActive(true);
					}
					else if (GameMemory.CurrentStars == 2)
					{
						this.GameOverStar1.SetActive(true);
						this.GameOverStar2.SetActive(true);
					}
					else if (GameMemory.CurrentStars == 3)
					{
						this.GameOverStar1.SetActive(true);
						this.GameOverStar2.SetActive(true);
						this.GameOverStar3.SetActive(true);
					}
					else if (GameMemory.CurrentStars == 4)
					{
						this.GameOverStar1.SetActive(true);
						this.GameOverStar2.SetActive(true);
						this.GameOverStar3.SetActive(true);
						this.GameOverStar4.SetActive(true);
					}
					else if (GameMemory.CurrentStars == 5)
					{
						this.GameOverStar1.SetActive(true);
						this.GameOverStar2.SetActive(true);
						this.GameOverStar3.SetActive(true);
						this.GameOverStar4.SetActive(true);
						this.GameOverStar5.SetActive(true);
					}
					// Results-screen slots use a 73-pixel bar, so a progress of 0.5 gives 36. A
					// completed mission shows the claim button for 2 stars when StarsGiven is 2,
					// otherwise the 1-star one. An incomplete mission always shows star 1, and
					// shows star 2 only for StarsGiven 2.
					missionParameters7 = new GUIMaster.MissionParameters();
					missionParameters7 = this.UpdateMissions(0);
					if (missionParameters7.ProgressProcent <= 0.05f)
					{
						this.MissionProgressBar1GameOver.gameObject.SetActive(false);
					}
					else
					{
						this.MissionProgressBar1GameOver.gameObject.SetActive(true);
						this.MissionProgressBar1GameOver.width = (int)(73f * missionParameters7.ProgressProcent);
					}
					this.MissionProgressHeader1GameOver.GetComponent<Localize>().SetTerm(missionParameters7.MissionHeader, null);
					this.MissionProgressDescription1GameOver.GetComponent<Localize>().SetTerm(missionParameters7.MissionDescription, null);
					this.MissionProgressCounter1GameOver.text = missionParameters7.ProgressAmout + "/" + missionParameters7.AmountNeeded;
					if (missionParameters7.Completed)
					{
						if (missionParameters7.StarsGiven == 2)
						{
							this.Claim1StarMission1.SetActive(false);
							this.Claim2StarMission1.SetActive(true);
						}
						else
						{
							this.Claim2StarMission1.SetActive(false);
							this.Claim1StarMission1.SetActive(true);
						}
						this.Mission1IncompletePanelGameOver.SetActive(false);
						this.Mission1CompletePanelGameOver.SetActive(true);
					}
					else
					{
						if (missionParameters7.StarsGiven == 2)
						{
							this.Mission1Star1GameOver.SetActive(true);
							this.Mission1Star2GameOver.SetActive(true);
						}
						else
						{
							this.Mission1Star1GameOver.SetActive(true);
							this.Mission1Star2GameOver.SetActive(false);
						}
						this.Mission1CompletePanelGameOver.SetActive(false);
						this.Mission1IncompletePanelGameOver.SetActive(true);
					}
					// The skip price is the base skip cost times the current mission bonus times
					// the mission's stars. Values of 10, 2 and 2 would read 40.
					this.PriceMissionSkip1.text = (Prices.Sskipmissioncost * GameMemory.CurrentMissionBonus * missionParameters7.StarsGiven).ToString();
					missionParameters8 = new GUIMaster.MissionParameters();
					missionParameters8 = this.UpdateMissions(1);
					if (missionParameters8.ProgressProcent <= 0.05f)
					{
						this.MissionProgressBar2GameOver.gameObject.SetActive(false);
					}
					else
					{
						this.MissionProgressBar2GameOver.gameObject.SetActive(true);
						this.MissionProgressBar2GameOver.width = (int)(73f * missionParameters8.ProgressProcent);
					}
					this.MissionProgressHeader2GameOver.GetComponent<Localize>().SetTerm(missionParameters8.MissionHeader, null);
					this.MissionProgressDescription2GameOver.GetComponent<Localize>().SetTerm(missionParameters8.MissionDescription, null);
					this.MissionProgressCounter2GameOver.text = missionParameters8.ProgressAmout + "/" + missionParameters8.AmountNeeded;
					if (missionParameters8.Completed)
					{
						if (missionParameters8.StarsGiven == 2)
						{
							this.Claim1StarMission2.SetActive(false);
							this.Claim2StarMission2.SetActive(true);
						}
						else
						{
							this.Claim1StarMission2.SetActive(true);
							this.Claim2StarMission2.SetActive(false);
						}
						this.Mission2IncompletePanelGameOver.SetActive(false);
						this.Mission2CompletePanelGameOver.SetActive(true);
					}
					else
					{
						if (missionParameters8.StarsGiven == 2)
						{
							this.Mission2Star2GameOver.SetActive(true);
							this.Mission2Star1GameOver.SetActive(true);
						}
						else
						{
							this.Mission2Star2GameOver.SetActive(false);
							this.Mission2Star1GameOver.SetActive(true);
						}
						this.Mission2CompletePanelGameOver.SetActive(false);
						this.Mission2IncompletePanelGameOver.SetActive(true);
					}
					this.PriceMissionSkip2.text = (Prices.Sskipmissioncost * GameMemory.CurrentMissionBonus * missionParameters8.StarsGiven).ToString();
					missionParameters9 = new GUIMaster.MissionParameters();
					missionParameters9 = this.UpdateMissions(2);
					if (missionParameters9.ProgressProcent <= 0.05f)
					{
						this.MissionProgressBar3GameOver.gameObject.SetActive(false);
					}
					else
					{
						this.MissionProgressBar3GameOver.gameObject.SetActive(true);
						this.MissionProgressBar3GameOver.width = (int)(73f * missionParameters9.ProgressProcent);
					}
					this.MissionProgressHeader3GameOver.GetComponent<Localize>().SetTerm(missionParameters9.MissionHeader, null);
					this.MissionProgressDescription3GameOver.GetComponent<Localize>().SetTerm(missionParameters9.MissionDescription, null);
					this.MissionProgressCounter3GameOver.text = missionParameters9.ProgressAmout + "/" + missionParameters9.AmountNeeded;
					if (missionParameters9.Completed)
					{
						if (missionParameters9.StarsGiven == 2)
						{
							this.Claim1StarMission3.SetActive(false);
							this.Claim2StarMission3.SetActive(true);
						}
						else
						{
							this.Claim2StarMission3.SetActive(false);
							this.Claim1StarMission3.SetActive(true);
						}
						this.Mission3IncompletePanelGameOver.SetActive(false);
						this.Mission3CompletePanelGameOver.SetActive(true);
					}
					else
					{
						if (missionParameters9.StarsGiven == 2)
						{
							this.Mission3Star2GameOver.SetActive(true);
							this.Mission3Star1GameOver.SetActive(true);
						}
						else
						{
							this.Mission3Star1GameOver.SetActive(true);
							this.Mission3Star2GameOver.SetActive(false);
						}
						this.Mission3CompletePanelGameOver.SetActive(false);
						this.Mission3IncompletePanelGameOver.SetActive(true);
					}
					this.PriceMissionSkip3.text = (Prices.Sskipmissioncost * GameMemory.CurrentMissionBonus * missionParameters9.StarsGiven).ToString();
					// The after-claim panel appears only when no mission is completed. The first
					// time this happens after the level-1 tutorial setup, the tutorial next step
					// replaces it and SetTutNext is cleared so it happens once.
					if (!missionParameters7.Completed && !missionParameters8.Completed && !missionParameters9.Completed)
					{
						if (this.SetTutNext)
						{
							this.PostMissionClaimed.SetActive(false);
							this.SetTutNext = false;
							this.TutorialNext.SetActive(true);
							this.TutEndMish1.SetActive(false);
							this.TutEndMish2.SetActive(false);
							this.TutEndMish3.SetActive(false);
						}
						else
						{
							this.PostMissionClaimed.SetActive(true);
						}
					}
					else
					{
						this.PostMissionClaimed.SetActive(false);
					}
					// Per-run counters are zeroed only after MissionCheckEndGame and the mission
					// table have run. The game is saved after that.
					GameMemory.CurrentScore = 0;
					GameMemory.CurrentRound = 0;
					GameMemory.GMPointsScore = 0;
					GameMemory.GMMTop1Run = 0;
					GameMemory.GMWTop1Run = 0;
					GameMemory.GMBTop1Run = 0;
					GameMemory.GMCow1Run = 0;
					GameMemory.GMBombCow1Run = 0;
					GameMemory.GMDefCow1Run = 0;
					GameMemory.GMRockCow1Run = 0;
					GameMemory.GMDrivenOver1Run = 0;
					GameMemory.GMPickupGP1Run = 0;
					GameMemory.GMPickupPS1Run = 0;
					GameMemory.GMPickup1Run = 0;
					GameMemory.GMRoundsCompleted = 0;
					this.GameOver.SetActive(true);
					GameMemory.SaveTheGame();
				}
			}
			else if (MenuToOpen == GUIMaster.Menus.EndGameDaily)
			{
				// Daily end: banks cow coins, turns the 3D camera back on, runs the mission check,
				// then branches on the result.
				GameMemory.GetCoinNoSound(GameMemory.CowCoinsInCurrentRound);
				GameMemory.CoinsInCurrentRound = 0;
				GameMemory.CowCoinsInCurrentRound = 0;
				this.CameraFor3D.enabled = true;
				this.CameraFor3D.gameObject.SetActive(true);
				CurrentlyIngame = false;
				CurrentlyEndGameMenu = true;
				this.MissionCheckEndGame();
				if (TalkingSheep.SheepOut || TalkingSheep.SheepOn)
				{
					TalkingSheep.SendSheepAwayInstantly();
				}
				// A win needs both DailyCompleted 1 and CheckingBlocks.DailyWon. The flag is
				// cleared right away, so a second call for the same win takes the loss path.
				if (GameMemory.DailyCompleted == 1 && CheckingBlocks.DailyWon)
				{
					CheckingBlocks.DailyWon = false;
					BreakPig.DailyRewardActivate = true;
					Placement.blockbangstatic = 0.015f;
					this.GameMemoryController.GetComponent<Placement>().ExplodeBlocks();
					this.GameDailyWon.SetActive(true);
					// Logs the same four values for a win and a loss, under different event names.
					dictionary = new Dictionary<string, string>();
					dictionary.Add("Daily Combo", GameMemory.DailyLvl.ToString());
					dictionary.Add("Daily Played", GameMemory.CurrentDailyDay.ToString());
					dictionary.Add("Vehicle Used", GameMemory.LastWagonUsed.ToString());
					dictionary.Add("Character Used", GameMemory.LastCharUsed.ToString());
					FlurryAnalytics.logEvent("Daily Run Won", dictionary);
				}
				else
				{
					dictionary = new Dictionary<string, string>();
					dictionary.Add("Daily Combo", GameMemory.DailyLvl.ToString());
					dictionary.Add("Daily Played", GameMemory.CurrentDailyDay.ToString());
					dictionary.Add("Vehicle Used", GameMemory.LastWagonUsed.ToString());
					dictionary.Add("Character Used", GameMemory.LastCharUsed.ToString());
					FlurryAnalytics.logEvent("Daily Run Lost", dictionary);
					// On a loss, shows the ammo icon of the daily vehicle, re-enables the main
					// camera and pauses time under the failed panel.
					this.WagonAmmoDaily.SetActive(false);
					this.TrainAmmoDaily.SetActive(false);
					this.CarAmmoDaily.SetActive(false);
					this.TankAmmoDaily.SetActive(false);
					this.JuggaAmmoDaily.SetActive(false);
					if (Placement.ReadDailyWagon() == RandomDailyList.WagonChosenDaily.oldlucky)
					{
						this.WagonAmmoDaily.SetActive(true);
					}
					else if (Placement.ReadDailyWagon() == RandomDailyList.WagonChosenDaily.farmland)
					{
						this.TrainAmmoDaily.SetActive(true);
					}
					else if (Placement.ReadDailyWagon() == RandomDailyList.WagonChosenDaily.redbandit)
					{
						this.CarAmmoDaily.SetActive(true);
					}
					else if (Placement.ReadDailyWagon() == RandomDailyList.WagonChosenDaily.blockhunter)
					{
						this.TankAmmoDaily.SetActive(true);
					}
					else if (Placement.ReadDailyWagon() == RandomDailyList.WagonChosenDaily.juggernaut)
					{
						this.JuggaAmmoDaily.SetActive(true);
					}
					this.MovementToUse.MainCam.enabled = true;
					Time.timeScale = 0f;
					this.GameDailyFailed.SetActive(true);
				}
				// Runs for both outcomes, so the daily result is always saved.
				this.InGameHUD.SetActive(false);
				GameMemory.SaveTheGame();
			}
			else if (MenuToOpen == GUIMaster.Menus.OpenStockZapper)
			{
				// Stock panels: the sheep is sent away, the camera enabled and the HUD hidden
				// before the zapper or power-shot panel appears. The two branches differ only in
				// which panel they show.
				if (TalkingSheep.SheepOut || TalkingSheep.SheepOn)
				{
					TalkingSheep.SendSheepAwayInstantly();
				}
				this.MovementToUse.MainCam.enabled = true;
				this.InGameHUD.SetActive(false);
				this.PanelStockZapper.SetActive(true);
			}
			else if (MenuToOpen == GUIMaster.Menus.OpenStockPower)
			{
				if (TalkingSheep.SheepOut || TalkingSheep.SheepOn)
				{
					TalkingSheep.SendSheepAwayInstantly();
				}
				this.MovementToUse.MainCam.enabled = true;
				this.InGameHUD.SetActive(false);
				this.PanelStockPower.SetActive(true);
			}
		}
	}
}
