/*
 * Drives the menu layer of the game's UI: panels are opened, closed, hidden and re-shown by their
 * Menus value, and ListOfMenusOpened works as a stack whose last entry is what the back action
 * closes. MenuClose removes the entry and deactivates that panel's objects. For most main-menu
 * panels it also calls OpenBackGroundMenu and re-enables the main camera. DisableMenu and
 * EnableMenu only toggle panels and never touch the list. The remaining methods spend in-game
 * coins on items and on five upgrade tracks capped at level 6, request rewarded videos, handle
 * Android sign-in, leaderboard and achievements, and start in-app purchases guarded by
 * AndroidBuy.Await, logging analytics events along the way.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using UnityEngine;
using Prime31;
using UnityEngine.Advertisements;

public partial class GUIMaster : MonoBehaviour
{
    /// <summary>
    /// Closes one menu and restores whatever the switch case needs for that menu: the background
    /// menu, the main or 3D camera, the in-game HUD, time scale or the main-menu holder. Menus
    /// without a case are still removed from the list, and their panels are left as they are.
    /// </summary>
    public void MenuClose(Menus MenuToClose)
    {
        // List.Remove drops only the first matching entry and does nothing when the menu is
        // absent. If a menu was added twice, one copy stays on the stack.
        ListOfMenusOpened.Remove(MenuToClose);
        switch (MenuToClose)
        {
            case Menus.Shop:
                ShopPanel.SetActive(false);
                OpenBackGroundMenu();
                MovementToUse.MainCam.enabled = true;
                break;

            case Menus.Store:
                CameraFor3D.gameObject.SetActive(true);
                StorePanel.SetActive(false);
                break;

            case Menus.GOGGems:
                GOSChoseGameObject.SetActive(true);
                GOGGemsGameObject.SetActive(false);
                break;

            case Menus.GOGGold:
                GOSChoseGameObject.SetActive(true);
                GOGGoldGameObject.SetActive(false);
                break;

            case Menus.GOGChoser:
                CameraFor3D.gameObject.SetActive(true);
                GOSGameObject.SetActive(false);
                break;

            case Menus.Daily:
                DailyPanel.SetActive(false);
                OpenBackGroundMenu();
                MovementToUse.MainCam.enabled = true;
                break;

            case Menus.Adventure:
                AdventurePanel.SetActive(false);
                OpenBackGroundMenu();
                MovementToUse.MainCam.enabled = true;
                break;

            case Menus.RankUp:
                // Hides every end-game wagon and sheep model, then reactivates only the one last
                // used. The Length checks skip empty arrays, but LastWagonUsed and LastCharUsed
                // must still be valid indexes into their arrays.
                for (int i = 0; i < WagonsToShowEndGame.Length; i++)
                {
                    WagonsToShowEndGame[i].SetActive(false);
                }
                if (WagonsToShowEndGame.Length > 0)
                {
                    WagonsToShowEndGame[GameMemory.LastWagonUsed].SetActive(true);
                }

                for (int i = 0; i < SheepsToShowEndGame.Length; i++)
                {
                    SheepsToShowEndGame[i].SetActive(false);
                }
                if (SheepsToShowEndGame.Length > 0)
                {
                    SheepsToShowEndGame[GameMemory.LastCharUsed].SetActive(true);
                }

                CameraFor3D.enabled = true;
                GameRankUp.SetActive(false);
                break;

            case Menus.Sheep:
                SheepPanel.SetActive(false);
                OpenBackGroundMenu();
                MovementToUse.MainCam.enabled = true;
                break;

            case Menus.Wagon:
                WagonPanel.SetActive(false);
                OpenBackGroundMenu();
                MovementToUse.MainCam.enabled = true;
                break;

            case Menus.Friends:
                FriendsPanel.SetActive(false);
                OpenBackGroundMenu();
                MovementToUse.MainCam.enabled = true;
                break;

            case Menus.Options:

                // Options holds three sub-panels. If one of them is showing, Options is put back
                // on the list (it was removed above) and the view returns to StandardOptionsPanel,
                // so a second back press is needed to leave the menu.
                if (AboutUsPanel.activeSelf == true)
                {
                    ListOfMenusOpened.Add(MenuToClose);
                    StandardOptionsPanel.SetActive(true);
                    AboutUsPanel.SetActive(false);
                }
                else if (LanguagesPanel.activeSelf == true)
                {
                    ListOfMenusOpened.Add(MenuToClose);
                    StandardOptionsPanel.SetActive(true);
                    LanguagesPanel.SetActive(false);
                }
                else if (VoucherSend.activeSelf == true)
                {
                    ListOfMenusOpened.Add(MenuToClose);
                    StandardOptionsPanel.SetActive(true);
                    VoucherSend.SetActive(false);
                }
                else
                {
                    // Sensitivity is saved only on the final close, when no sub-panel is showing.
                    P31Prefs.setFloat("SavedSensitivity", CurrentSensitivity);
                    OptionsPanel.SetActive(false);
                    OpenBackGroundMenu();
                    MovementToUse.MainCam.enabled = true;
                }
                break;

            case Menus.OptionsInGame:
                GameStageClear.SetActive(false);
                GameStageClearPerfect.SetActive(false);
                // Setting timeScale to 1 restores normal time flow, so gameplay runs again once
                // the in-game options panel is gone.
                Time.timeScale = 1;
                GameOptions.SetActive(false);
                InGameHUD.SetActive(true);
                break;

            case Menus.EndGame:
                CurrentlyEndGameMenu = false;
                GameOver.SetActive(false);
                InGameHolder.SetActive(false);
                MainMenuHolder.SetActive(true);
                break;

            case Menus.EndGameDaily:
                Time.timeScale = 1;
                CurrentlyEndGameMenu = false;
                GameDailyWon.SetActive(false);
                GameDailyFailed.SetActive(false);
                InGameHolder.SetActive(false);

                // With DailyResume set, the main menu stays hidden and the flag is cleared, so the
                // resume case applies to a single close only.
                if (DailyResume == false)
                {
                    MainMenuHolder.SetActive(true);
                }
                else
                {
                    DailyResume = false;
                }
                break;

            case Menus.FreeGold:

                MovementToUse.MainCam.enabled = true;
                FreeGoldPanel.SetActive(false);
                OpenBackGroundMenu();
                break;

            case Menus.Rating:
                RatePanel.SetActive(false);
                OpenBackGroundMenu();
                MovementToUse.MainCam.enabled = true;
                break;

            case Menus.Breifing:
                BreifingPanel.SetActive(false);
                OpenBackGroundMenu();
                MovementToUse.MainCam.enabled = true;
                break;

            // Shares BreifingPanel with the Breifing case but restores neither the background menu
            // nor the camera.
            case Menus.MissionsOnly:
                BreifingPanel.SetActive(false);
                break;

            case Menus.OpenStockPower:
                PanelStockPower.SetActive(false);
                InGameHUD.SetActive(true);
                break;

            case Menus.OpenStockZapper:
                PanelStockZapper.SetActive(false);
                InGameHUD.SetActive(true);
                break;


        }
        // Once nothing is left open, the main camera is enabled. This covers cases such as Store,
        // EndGame or the in-game menus that do not enable it themselves.
        if (ListOfMenusOpened.Count <= 0)
        {
            MovementToUse.MainCam.enabled = true;
        }

    }
    /// <summary>
    /// Hides a panel while leaving it on ListOfMenusOpened, so it still counts as open for
    /// CloseLastOpenMenu and can be shown again by EnableMenu. LastMenuDisabled is recorded for
    /// every value. Only the ten menus in the switch change a panel; any other value updates that
    /// field and nothing else.
    /// </summary>
    public void DisableMenu(Menus MenuToDisable)
    {
        LastMenuDisabled = MenuToDisable;
        switch (MenuToDisable)
        {
            case Menus.Shop:
                ShopPanel.SetActive(false);
                break;

            case Menus.Store:

                StorePanel.SetActive(false);
                break;

            case Menus.Daily:
                DailyPanel.SetActive(false);
                break;

            case Menus.Adventure:
                AdventurePanel.SetActive(false);
                break;

            case Menus.Sheep:
                SheepPanel.SetActive(false);
                break;

            case Menus.Wagon:
                WagonPanel.SetActive(false);
                break;

            case Menus.Friends:
                FriendsPanel.SetActive(false);
                break;

            case Menus.Options:
                OptionsPanel.SetActive(false);
                break;

            case Menus.FreeGold:
                FreeGoldPanel.SetActive(false);
                break;

            case Menus.EndGame:
                GameOver.SetActive(false);
                break;
        }
    }
    /// <summary>
    /// Counterpart to DisableMenu for the same ten menus. It re-shows the panel only and touches
    /// neither the open list, the cameras nor the background menu.
    /// </summary>
    public void EnableMenu(Menus MenuToEnable)
    {
        switch (MenuToEnable)
        {
            case Menus.Shop:
                ShopPanel.SetActive(true);
                break;

            case Menus.Store:

                StorePanel.SetActive(true);
                break;

            case Menus.Daily:
                DailyPanel.SetActive(true);
                break;

            case Menus.Adventure:
                AdventurePanel.SetActive(true);
                break;

            case Menus.Sheep:
                SheepPanel.SetActive(true);
                break;

            case Menus.Wagon:
                WagonPanel.SetActive(true);
                break;

            case Menus.Friends:
                FriendsPanel.SetActive(true);
                break;

            case Menus.Options:
                OptionsPanel.SetActive(true);
                break;

            case Menus.FreeGold:
                FreeGoldPanel.SetActive(true);
                break;

            case Menus.EndGame:
                GameOver.SetActive(true);
                break;
        }
    }
    /// <summary>
    /// Hides the top menu without closing it. Does nothing when the list is empty.
    /// </summary>
    public void DisableLastOpenMenu()
    {
        if (ListOfMenusOpened.Count > 0)
        {
            DisableMenu(ListOfMenusOpened[ListOfMenusOpened.Count - 1]);
        }
    }
    /// <summary>
    /// Back action. The sound plays only when there is a menu to close, and an empty list makes
    /// this a no-op.
    /// </summary>
    public void CloseLastOpenMenu()
    {
        if (ListOfMenusOpened.Count > 0)
        {
            SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
            MenuClose(ListOfMenusOpened[ListOfMenusOpened.Count - 1]);
        }
    }
    /// <summary>
    /// Each of these open handlers pairs the GUI sound with MenuOpen for one menu.
    /// </summary>
    public void OpenShop()
    {
        SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
        MenuOpen(Menus.Shop);
    }

    /// <summary>
    /// The store button opens the gems/gold chooser rather than Menus.Store. These three store
    /// entries play no sound.
    /// </summary>
    public void OpenStore()
    {
        MenuOpen(Menus.GOGChoser);
    }
    public void OpenGemsStore()
    {
        MenuOpen(Menus.GOGGems);
    }
    public void OpenGoldStore()
    {
        MenuOpen(Menus.GOGGold);
    }

    public void OpenSheep()
    {
        SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
        MenuOpen(Menus.Sheep);
    }
    public void OpenWagon()
    {
        SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
        MenuOpen(Menus.Wagon);
    }
    public void OpenFriends()
    {
        SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
        MenuOpen(Menus.Friends);
    }
    public void OpenOptions()
    {
        SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
        MenuOpen(Menus.Options);
    }
    public void OpenRating()
    {
        SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
        MenuOpen(Menus.Rating);
    }
    public void OpenAdventure()
    {
        SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
        MenuOpen(Menus.Adventure);
    }
    public void OpenDaily()
    {
        SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
        MenuOpen(Menus.Daily);
    }
    public void OpenFreeGold()
    {
        SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
        MenuOpen(Menus.FreeGold);
    }
    /// <summary>
    /// The briefing is shown only when TUTORIALENABLED is 0. Any other value skips it and starts
    /// the game at once.
    /// </summary>
    public void OpenBreifing()
    {
        if (GameMemory.TUTORIALENABLED == 0)
        {
            MenuOpen(Menus.Breifing);
        }
        else
        {
            StartGame();
        }
    }

    /// <summary>
    /// Starts sign-in and immediately swaps the sign-in icon for the achievements and leaderboard
    /// buttons. Invoke calls RecheckAndroidGamer after 10 seconds by its name string, so renaming
    /// that method breaks the call silently. The recheck puts the icon back if sign-in did not
    /// succeed.
    /// </summary>
    public void ConnectGameCenterAndroid()
    {
        PlayGameServices.authenticate();
        GameCenerIconAndroid.SetActive(false);
        AndroidAchievements.SetActive(true);
        AndroidHighScore.SetActive(true);
        Invoke("RecheckAndroidGamer", 10);

        CloseEyeBlasters();
    }
    public void GameCenterIOS()
    {
    }
    /// <summary>
    /// When the player is not signed in, the tap starts sign-in instead of opening the achievements
    /// list.
    /// </summary>
    public void AchievementAndroid()
    {
        if (GameMemory.AndroidIsSignedIn == 1)
        {
            PlayGameServices.showAchievements();
        }
        else
        {
            PlayGameServices.authenticate();
        }

    }
    /// <summary>
    /// Same rule as AchievementAndroid: the leaderboard is shown only to a signed-in player;
    /// otherwise sign-in is started.
    /// </summary>
    public void HighScoreAndroid()
    {
        if (GameMemory.AndroidIsSignedIn == 1)
        {
            // show the leaderboard from any activity
            PlayGameServices.showLeaderboard("YOUR_LEADERBOARD_ID");
        }
        else
        {
            PlayGameServices.authenticate();
        }

    }
    /// <summary>
    /// Syncs the buttons with the stored sign-in state. A value other than 1 or 0 leaves the
    /// buttons as they are.
    /// </summary>
    public void RecheckAndroidGamer()
    {

        if (GameMemory.AndroidIsSignedIn == 1)
        {
            GameCenerIconAndroid.SetActive(false);
            AndroidAchievements.SetActive(true);
            AndroidHighScore.SetActive(true);
        }
        else if (GameMemory.AndroidIsSignedIn == 0  )
        {
            AndroidAchievements.SetActive(false);
            AndroidHighScore.SetActive(false);
            GameCenerIconAndroid.SetActive(true);
        }
    }

    /// <summary>
    /// Tries the Unity Ads player first and Vungle second. If neither has an ad ready, only the
    /// analytics event is logged and no flag changes.
    /// </summary>
    public void WatchFreeShotVideo()
    {
        FlurryAnalytics.logEvent("Watched Video for extra shot");

        if (Advertisement.IsReady())
        {
            // Every reward flag is cleared before one is set, so only AdWatchedForExtraAmmo is
            // true when the ad starts.
            AdWatchedForCoins = false;
            AdWatchedForExtraAmmoDaily = false;
            AdWatchedForAmmoCrates = false;

            AdWatchedForExtraAmmo = false;
            AdWatchedForExtraAmmo = true;


            Advertisement.Show(string.Empty, options);
        }
        else if (Vungle.isAdvertAvailable())
        {
            AdWatchedForCoins = false;
            AdWatchedForExtraAmmoDaily = false;
            AdWatchedForAmmoCrates = false;

            AdWatchedForExtraAmmo = false;
            AdWatchedForExtraAmmo = true;
            
            Vungle.playAd(true, string.Empty, 6);
        }

    }
    /// <summary>
    /// Same flow as WatchFreeShotVideo, but the flag left true is AdWatchedForExtraAmmoDaily.
    /// </summary>
    public void WatchFreeShotVideoDaily()
    {
        FlurryAnalytics.logEvent("Watched Video for extra shot DAILY");

        if (Advertisement.IsReady())
        {
            AdWatchedForCoins = false;
            AdWatchedForExtraAmmoDaily = false;
            AdWatchedForAmmoCrates = false;

            AdWatchedForExtraAmmo = false;
            AdWatchedForExtraAmmoDaily = true;


            Advertisement.Show(string.Empty, options);
        }
        else if (Vungle.isAdvertAvailable())
        {
            AdWatchedForCoins = false; ;
            AdWatchedForExtraAmmoDaily = false;
            AdWatchedForAmmoCrates = false;

            AdWatchedForExtraAmmo = false;
            AdWatchedForExtraAmmoDaily = true;

            
            Vungle.playAd(true, string.Empty, 6);
        }
    }

    /// <summary>
    /// Prepares and shows the piggy bank panel as a video reward. GMPig is incremented, the golden
    /// variant is turned off and PiggyShot is set to 1 before the panel is activated. The parameter
    /// defaults to false and is copied into BreakPig.isAmmoCrateDaily.
    /// </summary>
    public void OpenVideoCrate(bool IsAmmoCrateReward = false)
    {
        BreakPig.isAmmoCrateDaily = IsAmmoCrateReward;

        GameMemory.GMPig++;

        BreakPig.IsGolden = false;

        Placement.PiggyShot = 1;

        PiggyBankPanel.SetActive(true);
    }
    /// <summary>
    /// The analytics label depends on ShowRewardVid (1 means gems, otherwise piggy bank). Either
    /// way the flag left true is AdWatchedForAmmoCrates, and the same ad-provider fallback applies.
    /// </summary>
    public void WatchFreeSupplyVideo()
    {
        if (GameMemory.ShowRewardVid == 1)
        {
            FlurryAnalytics.logEvent("Watched video for Gems");
        }
        else
        {
            FlurryAnalytics.logEvent("Watched video for Piggybank");
        }
        if (Advertisement.IsReady())
        {
            AdWatchedForCoins = false;
            AdWatchedForExtraAmmoDaily = false;
            AdWatchedForAmmoCrates = false;

            AdWatchedForExtraAmmo = false;
            AdWatchedForAmmoCrates = true;


            Advertisement.Show(string.Empty, options);
        }
        else if (Vungle.isAdvertAvailable())
        {
            AdWatchedForCoins = false ;
            AdWatchedForExtraAmmoDaily = false;
            AdWatchedForAmmoCrates = false;

            AdWatchedForExtraAmmo = false;
            AdWatchedForAmmoCrates = true;

            Vungle.playAd(true, string.Empty, 6);
        }

    }

    /// <summary>
    /// Buys one zapper when coins cover Prices.Szappercost. The label is set to the current count
    /// plus one before BuyMetalAway(1) runs, so it already shows the new total; for example, 3
    /// owned shows "4".
    /// </summary>
    public void BuyMetalZapper()
    {
        Dictionary<string, string> myParams;
        if (GameMemory.ReadCoin() >= Prices.Szappercost)
        {
            GameMemory.UseCoin(Prices.Szappercost);
            MetalZappersOwned.text = (GameMemory.MetalAway + 1).ToString();
            GameMemory.BuyMetalAway(1);

            myParams = new Dictionary<string, string>();
            myParams.Add("Current Gold", GameMemory.Coins.ToString());
            myParams.Add("Current Zappers", GameMemory.MetalAway.ToString());
            FlurryAnalytics.logEvent("Bought Metal Zapper", myParams);
        }
        else
        {
            myParams = new Dictionary<string, string>();
            myParams.Add("Current Gold", GameMemory.Coins.ToString());
            myParams.Add("Current Zappers", GameMemory.MetalAway.ToString());
            FlurryAnalytics.logEvent("Couldnt Afford Zapper", myParams);

            MenuOpen(Menus.GOGChoser);
        }
    }
    /// <summary>
    /// Same purchase flow as BuyMetalZapper, using Prices.SPowercost, the power-shot label and
    /// BuyPowerAmmo.
    /// </summary>
    public void BuyPowerShot()
    {
        Dictionary<string, string> myParams;
        if (GameMemory.ReadCoin() >= Prices.SPowercost)
        {
            GameMemory.UseCoin(Prices.SPowercost);
            PowerShotsOwned.text = (GameMemory.PowerAmmo + 1).ToString();
            GameMemory.BuyPowerAmmo(1);

            myParams = new Dictionary<string, string>();
            myParams.Add("Current Gold", GameMemory.Coins.ToString());
            myParams.Add("Current PowerShots", GameMemory.PowerAmmo.ToString());
            FlurryAnalytics.logEvent("Bought PowerShot", myParams);
        }
        else
        {
            myParams = new Dictionary<string, string>();
            myParams.Add("Current Gold", GameMemory.Coins.ToString());
            myParams.Add("Current Zappers", GameMemory.PowerAmmo.ToString());
            FlurryAnalytics.logEvent("Couldnt Afford PowerShot", myParams);

            MenuOpen(Menus.GOGChoser);
        }
    }
    /// <summary>
    /// GMPig is incremented and the coins are deducted before OpenPiggyBank(false) shows the bank.
    /// </summary>
    public void BuyPiggybank()
    {
        Dictionary<string, string> myParams;
        if (GameMemory.ReadCoin() >= Prices.Spigcost)
        {
            GameMemory.GMPig++;
            GameMemory.UseCoin(Prices.Spigcost);

            OpenPiggyBank(false);

            myParams = new Dictionary<string, string>();
            myParams.Add("Current Gold", GameMemory.Coins.ToString());
            FlurryAnalytics.logEvent("Bought PiggyBank", myParams);
        }
        else
        {
            myParams = new Dictionary<string, string>();
            myParams.Add("Current Gold", GameMemory.Coins.ToString());
            FlurryAnalytics.logEvent("Couldnt Afford PiggyBank", myParams);
            //Cant Afford
            MenuOpen(Menus.GOGChoser);
        }
    }

    /// <summary>
    /// Upgrade levels 0 to 5 can be bought, and the price of a level is Prices.SCowUP at the
    /// current level, so the table needs at least six entries. Example: at level 2 the cost is
    /// SCowUP[2], the label then shows SCowUP[3], and level 3 is saved. Buying level 6 shows the
    /// maxed visuals instead of a price. At level 6 neither branch runs and the call does nothing.
    /// </summary>
    private void UpgradeCashCow()
    {
        Dictionary<string, string> myParams;
        if (GameMemory.CashCowUpgradeLevel < 6 && GameMemory.ReadCoin() >= Prices.SCowUP[GameMemory.CashCowUpgradeLevel])
        {
            int CowLevel = GameMemory.CashCowUpgradeLevel;

            GameMemory.UseCoin(Prices.SCowUP[GameMemory.CashCowUpgradeLevel]);
            CowLevel++;
            if (CowLevel < 6)
            {
                ULCashCow.text = Prices.SCowUP[CowLevel].ToString();
            }
            else
            {
                CCUnmaxed.SetActive(false);
                CCMaxed.SetActive(true);
            }
            GameMemory.CashCowLevel(CowLevel);
            // Each purchase widens the progress bar by 0.163 on x, so six purchases add 0.978 in
            // total.
            CCProgress.transform.localScale += new Vector3(0.163f, 0, 0);

            myParams = new Dictionary<string, string>();
            myParams.Add("Current Gold", GameMemory.Coins.ToString());
            myParams.Add("Current CashCow Lvl", GameMemory.CashCowUpgradeLevel.ToString());
            FlurryAnalytics.logEvent("Bought Upgrade CashCow", myParams);
        }
        else if (GameMemory.CashCowUpgradeLevel < 6)
        {

            myParams = new Dictionary<string, string>();
            myParams.Add("Current Gold", GameMemory.Coins.ToString());
            myParams.Add("Current CashCow Lvl", GameMemory.CashCowUpgradeLevel.ToString());
            FlurryAnalytics.logEvent("Cant afford Upgrade CashCow", myParams);
            //Cant Afford
            MenuOpen(Menus.GOGChoser);
        }
    }
    /// <summary>
    /// Same flow as UpgradeCashCow, with the same SCowUP price table applied to
    /// ExplosionCowUpgradeLevel and the bomb-cow label, bar and maxed visuals.
    /// </summary>
    private void UpgradeExplosionCow()
    {
        Dictionary<string, string> myParams;
        if (GameMemory.ExplosionCowUpgradeLevel < 6 && GameMemory.ReadCoin() >= Prices.SCowUP[GameMemory.ExplosionCowUpgradeLevel])
        {
            int CowLevel = GameMemory.ExplosionCowUpgradeLevel;

            GameMemory.UseCoin(Prices.SCowUP[GameMemory.ExplosionCowUpgradeLevel]);
            CowLevel++;
            if (CowLevel < 6)
            {
                ULBombCow.text = Prices.SCowUP[CowLevel].ToString();
            }
            else
            {
                BCUnmaxed.SetActive(false);
                BCMaxed.SetActive(true);
            }
            GameMemory.BombCowLevel(CowLevel);
            BCProgress.transform.localScale += new Vector3(0.163f, 0, 0);

            myParams = new Dictionary<string, string>();
            myParams.Add("Current Gold", GameMemory.Coins.ToString());
            myParams.Add("Current BombCow Lvl", GameMemory.ExplosionCowUpgradeLevel.ToString());
            FlurryAnalytics.logEvent("Bought Upgrade BombCow", myParams);
        }
        else if (GameMemory.ExplosionCowUpgradeLevel < 6)
        {
            myParams = new Dictionary<string, string>();
            myParams.Add("Current Gold", GameMemory.Coins.ToString());
            myParams.Add("Current BombCow Lvl", GameMemory.ExplosionCowUpgradeLevel.ToString());
            FlurryAnalytics.logEvent("Cant afford Upgrade BombCow", myParams);
            //Cant Afford
            MenuOpen(Menus.GOGChoser);
        }
    }
    /// <summary>
    /// Same flow as UpgradeCashCow for RocketCowUpgradeLevel, also priced from SCowUP.
    /// </summary>
    private void UpgradeRocketCow()
    {
        Dictionary<string, string> myParams;
        if (GameMemory.RocketCowUpgradeLevel < 6 && GameMemory.ReadCoin() >= Prices.SCowUP[GameMemory.RocketCowUpgradeLevel])
        {
            int CowLevel = GameMemory.RocketCowUpgradeLevel;

            GameMemory.UseCoin(Prices.SCowUP[GameMemory.RocketCowUpgradeLevel]);
            CowLevel++;
            if (CowLevel < 6)
            {
                ULRocketCow.text = Prices.SCowUP[CowLevel].ToString();
            }
            else
            {
                RCUnmaxed.SetActive(false);
                RCMaxed.SetActive(true);
            }

            GameMemory.RocketCowLevel(CowLevel);
            RCProgress.transform.localScale += new Vector3(0.163f, 0, 0);

            myParams = new Dictionary<string, string>();
            myParams.Add("Current Gold", GameMemory.Coins.ToString());
            myParams.Add("Current RockCow Lvl", GameMemory.RocketCowUpgradeLevel.ToString());
            FlurryAnalytics.logEvent("Bought Upgrade RockCow", myParams);
        }
        else if (GameMemory.RocketCowUpgradeLevel < 6)
        {
            myParams = new Dictionary<string, string>();
            myParams.Add("Current Gold", GameMemory.Coins.ToString());
            myParams.Add("Current RockCow Lvl", GameMemory.RocketCowUpgradeLevel.ToString());
            FlurryAnalytics.logEvent("Cant afford Upgrade RockCow", myParams);
            //Cant Afford
            MenuOpen(Menus.GOGChoser);
        }
    }
    /// <summary>
    /// Same flow as the cow upgrades, priced from SCowUP. Reaching level 6 also grants an
    /// achievement.
    /// </summary>
    private void UpgradeSpeed()
    {
        Dictionary<string, string> myParams;
        if (GameMemory.SpeedUpgradeLevel < 6 && GameMemory.ReadCoin() >= Prices.SCowUP[GameMemory.SpeedUpgradeLevel])
        {
            int SpeedLevel = GameMemory.SpeedUpgradeLevel;

            GameMemory.UseCoin(Prices.SCowUP[GameMemory.SpeedUpgradeLevel]);
            SpeedLevel++;

            if (SpeedLevel < 6)
            {
                UISpeedLabel.text = Prices.SCowUP[SpeedLevel].ToString();
            }
            else
            {
                SCUnmaxed.SetActive(false);
                SCMaxed.SetActive(true);
            }
            GameMemory.SpeedLevel(SpeedLevel);
            // The check reads the stored level after SpeedLevel has saved it. A signed-in player
            // gets the achievement unlocked now. Otherwise its ID is added to the comma-separated
            // pref list and ReadAchievementsOnce is reset to 0, so the pending list can be read
            // again later.
            if (GameMemory.SpeedUpgradeLevel == 6)
            {
                if (GameMemory.AndroidIsSignedIn == 1)
                {
                    PlayGameServices.unlockAchievement("YOUR_SPEED_ACHIEVEMENT_ID", true);
                }
                else
                {
                    P31Prefs.setInt("ReadAchievementsOnce", 0);
                    P31Prefs.setString("AndAchiementList", P31Prefs.getString("AndAchiementList") + "YOUR_SPEED_ACHIEVEMENT_ID,");
                }
            }
            SpeedCProgress.transform.localScale += new Vector3(0.163f, 0, 0);

            myParams = new Dictionary<string, string>();
            myParams.Add("Current Gold", GameMemory.Coins.ToString());
            myParams.Add("Current SpeedCow Lvl", GameMemory.SpeedUpgradeLevel.ToString());
            FlurryAnalytics.logEvent("Bought Upgrade SpeedCow", myParams);
        }
        else if (GameMemory.SpeedUpgradeLevel < 6)
        {
            myParams = new Dictionary<string, string>();
            myParams.Add("Current Gold", GameMemory.Coins.ToString());
            myParams.Add("Current SpeedCow Lvl", GameMemory.SpeedUpgradeLevel.ToString());
            FlurryAnalytics.logEvent("Cant afford Upgrade SpeedCow", myParams);
            //Cant Afford
            MenuOpen(Menus.GOGChoser);
        }
    }
    /// <summary>
    /// Same flow as UpgradeCashCow for PiggyBankUpgradeLevel, priced from SCowUP.
    /// </summary>
    private void UpgradePiggy()
    {
        Dictionary<string, string> myParams;
        if (GameMemory.PiggyBankUpgradeLevel < 6 && GameMemory.ReadCoin() >= Prices.SCowUP[GameMemory.PiggyBankUpgradeLevel])
        {
            int PiggyLevel = GameMemory.PiggyBankUpgradeLevel;

            GameMemory.UseCoin(Prices.SCowUP[GameMemory.PiggyBankUpgradeLevel]);
            PiggyLevel++;
            if (PiggyLevel < 6)
            {
                UIPiggyLabel.text = Prices.SCowUP[PiggyLevel].ToString();

            }
            else
            {
                PCUnmaxed.SetActive(false);
                PCMaxed.SetActive(true);
            }
            GameMemory.PiggyLevel(PiggyLevel);
            PiggyCProgress.transform.localScale += new Vector3(0.163f, 0, 0);

            myParams = new Dictionary<string, string>();
            myParams.Add("Current Gold", GameMemory.Coins.ToString());
            myParams.Add("Current PiggyBank Lvl", GameMemory.PiggyBankUpgradeLevel.ToString());
            FlurryAnalytics.logEvent("Bought Upgrade PiggyBank", myParams);
        }
        else if (GameMemory.PiggyBankUpgradeLevel < 6)
        {
            myParams = new Dictionary<string, string>();
            myParams.Add("Current Gold", GameMemory.Coins.ToString());
            myParams.Add("Current PiggyBank Lvl", GameMemory.PiggyBankUpgradeLevel.ToString());
            FlurryAnalytics.logEvent("Cant afford Upgrade PiggyBank", myParams);
            //Cant Afford
            MenuOpen(Menus.GOGChoser);
        }
    }
    /// <summary>
    /// Opens an external web page in the system browser.
    /// </summary>
    private void AdditionalResources()
    {
        Application.OpenURL("http://www.syvavan.example/BlockAmok/Sources/");
    }
    /// <summary>
    /// Logs the reset and hands it to GameMemory.RESETTUT.
    /// </summary>
    private void ResetTutorial()
    {
        FlurryAnalytics.logEvent("Tutorial has been Reset");
        GameMemory.RESETTUT();
    }

    /// <summary>
    /// Shows the coin-doubler offer with the price text from AndroidBuy.GDD. A dash is shown when
    /// that text is empty. The 3D camera is disabled while the overlay is up.
    /// </summary>
    public void CoinDoublerEyeBlasterOn()
    {
        CoinDoublerPriceLabel.text = AndroidBuy.GDD;
        if (CoinDoublerPriceLabel.text.Length <= 0)
        {
            CoinDoublerPriceLabel.text = "-";
        }
        CameraFor3D.enabled = false;
        EyeBlasterOffer.SetActive(true);
    }
    /// <summary>
    /// Re-enables the 3D camera. If GoldDoubleBought equals 2, the doubler indicator switches to
    /// its activated state.
    /// </summary>
    public void CoinDoublerEyeBlasterOff()
    {
        CameraFor3D.enabled = true;
        EyeBlasterOffer.SetActive(false);
        if (GameMemory.GoldDoubleBought == 2)
        {
            CoinDoublerNotActivated.SetActive(false);
            CoinDoublerActivated.SetActive(true);
        }
    }

    /// <summary>
    /// Logs which product real money was spent on and which menu was last opened. Menus not listed
    /// here are reported as Unknown. The escaped "\\" puts one backslash into the event name.
    /// </summary>
    void StoreFeedback(string Product)
    {
        if (LastMenuOpened == Menus.Daily)
        {
            FlurryAnalytics.logEvent("Money used for: " + Product + "\\Where: Menu Daily");
        }
        else if (LastMenuOpened == Menus.Shop)
        {
            FlurryAnalytics.logEvent("Money used for: " + Product + "\\Where: Menu Shop");
        }
        else if (LastMenuOpened == Menus.Friends)
        {
            FlurryAnalytics.logEvent("Money used for: " + Product + "\\Where: Menu Friends");
        }
        else if (LastMenuOpened == Menus.Adventure)
        {
            FlurryAnalytics.logEvent("Money used for: " + Product + "\\Where: Menu Missions");
        }
        else if (LastMenuOpened == Menus.Sheep)
        {
            FlurryAnalytics.logEvent("Money used for: " + Product + "\\Where: Menu Character");
        }
        else if (LastMenuOpened == Menus.Wagon)
        {
            FlurryAnalytics.logEvent("Money used for: " + Product + "\\Where: Menu Train");
        }
        else
        {
            FlurryAnalytics.logEvent("Money used for: " + Product + "\\Where: Unknown");
        }

    }
    /// <summary>
    /// AndroidBuy.Await blocks overlapping store requests and is set together with
    /// StartPurchaseTimer. When billing is supported, the whole product list is queried for owned
    /// items. When it is not, billing is enabled again and the price labels are refreshed after 2.5
    /// seconds through Invoke.
    /// </summary>
    void RestoreBought()
    {
        FlurryAnalytics.logEvent("Restore Purchases");
        if (AndroidBuy.Await == false)
        {
            StartPurchaseTimer();
            AndroidBuy.Await = true;
            string[] skus = new string[]
						{
							"gdd2014","adremove2014","bgpp2014","mgpp2014","oggp2014","pgpp2014","sgpp2014",
                            "sb12014","igac2014","igac2t2014","igac3t2014","igz2014","igz2014t2","igz2014t3",
                            "igps","igps2t","igps3t","ulabra2015","ulshad2015","uljugg2015",
                            "gemtier1ba","gemtier2ba","gemtier3ba","gemtier4ba","gemtier5ba"
						};

            if (AndroidBuy.BillingIsSupported)
            {
                GoogleIAB.queryInventory(skus);
            }
            else if (AndroidBuy.BillingIsSupported == false)
            {
                GameMemory.EnableANDBilling();
                Invoke("PriceToLabel", 2.50f);
            }
        }
    }
    /// <summary>
    /// The purchase request is sent only when no other request is pending. StoreFeedback logs the
    /// attempt either way, even when the request was skipped.
    /// </summary>
    void BoughtStarterBundle()
    {

        if(AndroidBuy.Await == false)
        {
            StartPurchaseTimer();
            AndroidBuy.Await = true;
            GoogleIAB.purchaseProduct("sb12014");
        }
        StoreFeedback("Starter Pack");
    }
    /// <summary>
    /// Same guarded flow as BoughtStarterBundle for the ad-remover product.
    /// </summary>
    void BoughtAdRemover()
    {
        if(AndroidBuy.Await == false)
        {
            StartPurchaseTimer();
            AndroidBuy.Await = true;
            GoogleIAB.purchaseProduct("adremove2014");
        }
        StoreFeedback("Ad Remover");
    }
    /// <summary>
    /// Same guarded flow as BoughtStarterBundle for the coin-doubler product.
    /// </summary>
    void BoughtCoinDoubler()
    {
        if(AndroidBuy.Await == false)
        {
            StartPurchaseTimer();
            AndroidBuy.Await = true;
            GoogleIAB.purchaseProduct("gdd2014");
        }
        StoreFeedback("Coin Doubler");
    }

}
