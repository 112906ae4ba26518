/*
 * Handles the in-game HUD and end-of-run buttons on the GUIMaster MonoBehaviour. It spends the
 * counter GameMemory.BugsDetected on ammo refills, fires power shots and metal zappers, opens the
 * stock and options menus, ends or retries runs, returns to the main menu and fills the end-game
 * rank and mission panel. Almost all state is static and shared through GameMemory, Placement,
 * Movement, CheckingBlocks and ProjActivation. The three item actions only act while
 * Placement.LevelPlaying is true and CheckingBlocks.celebration is false. Each action that passes
 * its checks logs a FlurryAnalytics event with a dictionary of run details.
 */
using System;
using System.Collections.Generic;
using Prime31;
using I2.Loc;
using UnityEngine;

public partial class GUIMaster : MonoBehaviour
{
    /// <summary>
    /// Spends SuppliesNeeded from the BugsDetected balance through FixBugs and adds
    /// Movement.ShotsLeft to ShotsAvailable. After each purchase the price doubles, capped at 256.
    /// If the balance is too low, it reports the shortfall through HasTooFewGems.
    /// </summary>
    public void UseAmmoCrate()
    {
        // A price of zero counts as unset, which is the value RetryStage leaves behind, so the
        // first purchase after a reset costs 2.
        if (GameMemory.SuppliesNeeded == 0)
        {
            GameMemory.SuppliesNeeded = 2;
        }
        // A purchase needs a positive balance that covers the price, a running level with no
        // celebration, and the end-game timer still above 0.25.
        if (GameMemory.BugsDetected >= GameMemory.SuppliesNeeded && GameMemory.BugsDetected > 0 && Placement.LevelPlaying && !CheckingBlocks.celebration && CheckingBlocks.EndGameTimer > 0.25f)
        {
            // Freezes whichever countdown is in use: the normal end timer, or the bar timer during
            // a daily game.
            if (!Placement.PlayDaily)
            {
                EndTimerNormal.CanCountDown = false;
            }
            else
            {
                EndTimerBar.CanCountDown = false;
            }
            if (GameMemory.AndroidIsSignedIn == 1)
            {
                PlayGameServices.incrementAchievement("ACHIEVEMENT_ID_PLACEHOLDER", 1);
            }
            // Clears the low-ammo colour tween and sets the shot label back to opaque white,
            // because the refill ends the low-ammo state.
            TalkingSheep.SendSheepIn(TalkingSheep.TalkCases.AmmoCrate);
            SoundMusic.PlayEffect(SoundMusic.EffectType.AmmoCrate);
            AmmoColorTween.ResetToBeginning();
            AmmoColorTween.enabled = false;
            ShotsLeftLabel.color = new Color(1f, 1f, 1f, 1f);
            Placement.PouchUsed = true;
            if (GameMemory.SuppliesNeeded == 0)
            {
                GameMemory.SuppliesNeeded = 2;
                GameMemory.FixBugs(GameMemory.SuppliesNeeded);
            }
            else
            {
                GameMemory.FixBugs(GameMemory.SuppliesNeeded);
            }
            GameMemory.GMBugsFixed++;
            // Worked prices: paying 2 makes the next price 4, paying 128 makes it 256, and paying
            // 256 gives 512, which is clamped back to 256.
            GameMemory.SuppliesNeeded *= 2;
            if (GameMemory.SuppliesNeeded > 256)
            {
                GameMemory.SuppliesNeeded = 256;
            }
            Movement.ShotsAvailable += Movement.ShotsLeft;
            ShotsLeftLabel.text = Movement.ShotsAvailable.ToString();
            // Zeroing both delays and resetting both cooldowns makes the power shot and the zapper
            // usable again at once as part of the refill.
            GameMemory.MetalZapDelay = 0;
            GameMemory.PowerShotDelay = 0;
            ResetCoolDownPowerShot();
            ResetCoolDownZapper();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("Wagon Used", GameMemory.LastWagonUsed.ToString());
            dictionary.Add("Stage Reached", GameMemory.CurrentRound.ToString());
            // The logged "Gems Needed" is the doubled price for the next purchase, not the amount
            // just paid.
            dictionary.Add("Gems Needed", GameMemory.SuppliesNeeded.ToString());
            FlurryAnalytics.logEvent("Used Gems for Ammunition", dictionary);
        }
        else if (GameMemory.BugsDetected < GameMemory.SuppliesNeeded && Placement.LevelPlaying && !CheckingBlocks.celebration || GameMemory.BugsDetected == 0 && Placement.LevelPlaying && !CheckingBlocks.celebration)
        {
            if (!Placement.PlayDaily)
            {
                EndTimerNormal.CanCountDown = false;
            }
            else
            {
                EndTimerBar.CanCountDown = false;
            }
            int gemsNeeded = 0;
            // Shortfall example: with a price of 8 and a balance of 3, HasTooFewGems receives 5.
            gemsNeeded = GameMemory.SuppliesNeeded - GameMemory.BugsDetected;
            HasTooFewGems(gemsNeeded);
            Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
            dictionary2.Add("Wagon Used", GameMemory.LastWagonUsed.ToString());
            dictionary2.Add("Stage Reached", GameMemory.CurrentRound.ToString());
            dictionary2.Add("Gems Needed", GameMemory.SuppliesNeeded.ToString());
            dictionary2.Add("Current Gems", GameMemory.BugsDetected.ToString());
            FlurryAnalytics.logEvent("Cant afford Gems for Ammunition", dictionary2);
        }
    }

    /// <summary>
    /// Fires a power shot only when none is active, PowerShotDelay has run out, PowerAmmo and
    /// ShotsAvailable are both positive and the level is running. It sets a delay of 4, spends one
    /// ammo and arms ProjActivation.PowerShotON for the next projectile.
    /// </summary>
    public void UsePowerShot()
    {
        if (!ProjActivation.PowerShotON && GameMemory.PowerShotDelay <= 0 && GameMemory.PowerAmmo > 0 && Movement.ShotsAvailable > 0 && Placement.LevelPlaying && !CheckingBlocks.celebration)
        {
            // Resets the per-shot topple count so this shot's tally starts from zero.
            CheckingBlocks.ToppleCountThisShot = 0;
            GameMemory.PowerShotDelay = 4;
            TalkingSheep.SendSheepIn(TalkingSheep.TalkCases.Intro);
            SoundMusic.PlayEffect(SoundMusic.EffectType.PickUpPower);
            GameMemory.GMPowerAmmoUsed++;
            GameMemory.UsePowerAmmo();
            // When the last power ammo is spent, the use icon is swapped for the buy icon.
            // Otherwise the icon's fill is emptied and its two scale tweens play.
            if (GameMemory.PowerAmmo == 0)
            {
                UsePowerShotIcon.SetActive(false);
                BuyPowerShotIcon.SetActive(true);
            }
            else
            {
                UsePowerShotIcon.GetComponent<UISprite>().fillAmount = 0f;
                UsePowerShotIcon.GetComponent<TweenScaleDif>().Scales[0].Play(true);
                UsePowerShotIcon.GetComponent<TweenScaleDif>().Scales[1].Play(true);
            }
            PowerShotIconCounter.text = GameMemory.PowerAmmo.ToString();
            // PowerShotON is set after the icon update. It is also the flag that blocks this
            // method from firing again until it is cleared.
            ProjActivation.PowerShotON = true;
            Movement.CurrentPowerUpEffect.SetActive(true);
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("Wagon Used", GameMemory.LastWagonUsed.ToString());
            dictionary.Add("Stage Reached", GameMemory.CurrentRound.ToString());
            dictionary.Add("Current PowerShots", GameMemory.PowerAmmo.ToString());
            FlurryAnalytics.logEvent("Used Powershots", dictionary);
        }
    }

    /// <summary>
    /// Zaps metal only when MetalZapDelay has run out, zappers remain, and Placement.ThisMuchMetal
    /// reports metal on the stage. It spends one zapper, sets CheckingBlocks.MetalAwayOn and starts
    /// a delay of 4.
    /// </summary>
    public void UseMetalZapper()
    {
        if (GameMemory.MetalZapDelay <= 0 && GameMemory.MetalAway > 0 && Placement.ThisMuchMetal > 0 && Placement.LevelPlaying && !CheckingBlocks.celebration)
        {
            CheckingBlocks.ToppleCountThisShot = 0;
            GameMemory.MetalZapDelay = 4;
            TalkingSheep.SendSheepIn(TalkingSheep.TalkCases.Zapper);
            SoundMusic.PlayEffect(SoundMusic.EffectType.Zapper);
            GameMemory.GMMetalAwayUsed++;
            GameMemory.UseMetalAway();
            CheckingBlocks.MetalAwayOn = true;
            // Same icon rule as the power shot: the icon switches to buy at zero stock, and
            // otherwise its fill empties and its scale tweens play.
            if (GameMemory.MetalAway == 0)
            {
                UseZapperIcon.SetActive(false);
                BuyZapperIcon.SetActive(true);
            }
            else
            {
                UseZapperIcon.GetComponent<UISprite>().fillAmount = 0f;
                UseZapperIcon.GetComponent<TweenScaleDif>().Scales[0].Play(true);
                UseZapperIcon.GetComponent<TweenScaleDif>().Scales[1].Play(true);
            }
            ZapperIconCounter.text = GameMemory.MetalAway.ToString();
            // Zeroing ThisMuchMetal means a second press, before more metal is counted, lands in
            // the no-metal branch below.
            Placement.ThisMuchMetal = 0;
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("Wagon Used", GameMemory.LastWagonUsed.ToString());
            dictionary.Add("Stage Reached", GameMemory.CurrentRound.ToString());
            dictionary.Add("Current Zappers", GameMemory.MetalAway.ToString());
            FlurryAnalytics.logEvent("Used Metal Zapper", dictionary);
        }
        else if (GameMemory.MetalAway > 0 && Placement.ThisMuchMetal == 0 && Placement.LevelPlaying && !CheckingBlocks.celebration)
        {
            TalkingSheep.SendSheepIn(TalkingSheep.TalkCases.ZapNoMetal);
        }
    }

    /// <summary>
    /// The stock menus cannot open over the end-game menu.
    /// </summary>
    public void OpenInGameZapperStock()
    {
        if (!CurrentlyEndGameMenu)
        {
            MenuOpen(Menus.OpenStockZapper);
        }
    }

    public void OpenInGamePowerStock()
    {
        if (!CurrentlyEndGameMenu)
        {
            MenuOpen(Menus.OpenStockPower);
        }
    }

    /// <summary>
    /// Pausing needs both CanPauseInGame and at least one shot left.
    /// </summary>
    public void OpenInGameOptions()
    {
        if (CanPauseInGame && Movement.ShotsAvailable > 0)
        {
            MenuOpen(Menus.OptionsInGame);
        }
    }

    public void CloseInGameOptions()
    {
        CloseLastOpenMenu();
    }

    /// <summary>
    /// Closes the options menu first. A daily game then goes straight to the main menu, while a
    /// normal run goes through the loss flow and its end-game screen.
    /// </summary>
    public void OptionsEndGame()
    {
        CloseLastOpenMenu();
        if (Placement.PlayDaily)
        {
            QuickMainMenu();
        }
        else
        {
            PlayerLostTheGame();
        }
    }

    /// <summary>
    /// Logs the end of the run, hides the game-over timer object that matches the tutorial flag
    /// (the no-resupply one when TUTORIALENABLED is 1), hides the HUD and opens the EndGame menu.
    /// </summary>
    public void PlayerLostTheGame()
    {
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        dictionary.Add("Gold Earned", GameMemory.CoinsSinceGameStarted.ToString());
        dictionary.Add("Stage Reached", GameMemory.CurrentRound.ToString());
        dictionary.Add("Vehicle Used", GameMemory.LastWagonUsed.ToString());
        dictionary.Add("Character Used", GameMemory.LastCharUsed.ToString());
        dictionary.Add("Reason", "Lost");
        FlurryAnalytics.logEvent("Run Ended", dictionary);
        if (GameMemory.TUTORIALENABLED == 1)
        {
            GameOverTimerNoReSupply.SetActive(false);
        }
        else
        {
            GameOverTimer.SetActive(false);
        }
        InGameHUD.SetActive(false);
        MenuOpen(Menus.EndGame);
    }

    /// <summary>
    /// During tutorial levels a daily loss restarts the stage at once instead of showing the daily
    /// end menu.
    /// </summary>
    public void PlayerLostTheGameDaily()
    {
        if (GameMemory.TutorialLevels == 1)
        {
            RetryStage();
        }
        else
        {
            GameOverTimerNoReSupply.SetActive(false);
            InGameHUD.SetActive(false);
            MenuOpen(Menus.EndGameDaily);
        }
    }

    /// <summary>
    /// Continues a daily game with one extra shot. It clears the low-ammo colour, closes the daily
    /// end menu and restores the in-game flags and holders.
    /// </summary>
    public void ResumeDaily()
    {
        Movement.ShotsAvailable++;
        ShotsLeftLabel.text = Movement.ShotsAvailable.ToString();
        AmmoColorTween.ResetToBeginning();
        AmmoColorTween.enabled = false;
        ShotsLeftLabel.color = new Color(1f, 1f, 1f, 1f);
        DailyResume = true;
        MenuClose(Menus.EndGameDaily);
        InGameHolder.SetActive(true);
        InGameHUD.SetActive(true);
        CurrentlyIngame = true;
        CurrentlyEndGameMenu = false;
    }

    /// <summary>
    /// Restarts the stage in one of two ways. A daily game reloads its layout through
    /// Placement.ReadDaily, whose return value becomes the shot count, and zeroes all run counters
    /// including round and score. A tutorial level gives 10 shots and keeps the current round.
    /// Outside both cases nothing happens.
    /// </summary>
    public void RetryStage()
    {
        if (Placement.PlayDaily)
        {
            ToppleBar.ResetQuickLabel();
            DailyResume = true;
            CloseLastOpenMenu();
            AmmoColorTween.ResetToBeginning();
            AmmoColorTween.enabled = false;
            ShotsLeftLabel.color = new Color(1f, 1f, 1f, 1f);
            // SavedDaily is cleared and PlayDaily set before ReadDaily runs, so the layout is read
            // with those values in place.
            Placement.SavedDaily = null;
            Placement.PlayDaily = true;
            Movement.ShotsAvailable = Placement.ReadDaily();
            AmountDrivenMountainAchievmentCheck = GameMemory.GMAmoutDriven;
            Placement.CanShowAdAgain = false;
            CheckingBlocks.PerfectStageCounter = 0;
            Movement.CanShoot = true;
            Music.MuteMusic();
            Music.UnMuteMusic();
            Music.PlayJingleStart();
            Movement.ShotsUsed = 0;
            GameMemory.CurrentRound = 0;
            GameMemory.CowCoinsInCurrentRound = 0;
            GameMemory.CoinsSinceGameStarted = 0;
            GameMemory.CoinsInCurrentRound = 0;
            GameMemory.CowCoinsInCurrentRound = 0;
            GameMemory.BugsDetectedSinceStart = 0;
            GameMemory.DistanceDrivenStart = 0;
            GameMemory.BlocksSinceRunStart = 0;
            GameMemory.CowsSinceRunStart = 0;
            // A price of zero makes the next UseAmmoCrate charge the starting price of 2.
            GameMemory.SuppliesNeeded = 0;
            GameMemory.CurrentScore = 0;
            // InitiateNewRound runs after all counters are zeroed, so the new round starts from
            // clean values. The labels are refreshed only afterwards.
            GameMemoryController.GetComponent<Placement>().InitiateNewRound();
            ScoreMultiplierGame.text = GameMemory.CurrentMissionLvl.ToString();
            ShotsLeftLabel.text = Movement.ShotsAvailable.ToString();
            InGameHolder.SetActive(true);
            InGameHUD.SetActive(true);
            CurrentlyIngame = true;
        }
        else if (GameMemory.TutorialLevels == 1)
        {
            ToppleBar.ResetQuickLabel();
            CloseLastOpenMenu();
            AmmoColorTween.ResetToBeginning();
            AmmoColorTween.enabled = false;
            ShotsLeftLabel.color = new Color(1f, 1f, 1f, 1f);
            Movement.ShotsAvailable = 10;
            AmountDrivenMountainAchievmentCheck = GameMemory.GMAmoutDriven;
            Placement.CanShowAdAgain = false;
            CheckingBlocks.PerfectStageCounter = 0;
            // When a tutorial retry happens on round 3 after a piggy shot, one GMPig count is
            // taken back and PiggyShot is cleared.
            if (Placement.PiggyShot > 0 && GameMemory.CurrentRound == 3)
            {
                GameMemory.GMPig--;
                Placement.PiggyShot = 0;
            }
            Movement.CanShoot = true;
            Movement.ShotsUsed = 0;
            GameMemory.CoinsSinceGameStarted = 0;
            GameMemory.CoinsInCurrentRound = 0;
            GameMemory.DistanceDrivenStart = 0;
            GameMemory.BugsDetectedSinceStart = 0;
            GameMemory.BlocksSinceRunStart = 0;
            GameMemory.CowsSinceRunStart = 0;
            GameMemory.SuppliesNeeded = 0;
            GameMemoryController.GetComponent<Placement>().InitiateNewRound();
            ScoreMultiplierGame.text = GameMemory.CurrentMissionLvl.ToString();
            ShotsLeftLabel.text = Movement.ShotsAvailable.ToString();
            InGameHolder.SetActive(true);
            InGameHUD.SetActive(true);
            CurrentlyIngame = true;
        }
    }

    /// <summary>
    /// Tears the game down and shows the main menu. It picks a logo by language, ends tutorial mode
    /// and saves that, clears the power shot and projectiles, restores the camera angles, then
    /// either restores the saved daily wagon or moves the wagon camera to the menu. It may open the
    /// rating prompt and zeroes the per-run stats. Unlike GoBackToMainMenu, the rating prompt here
    /// also needs CanShowRateOnce, and no menu is closed first.
    /// </summary>
    public void QuickMainMenu()
    {
        GameStageClear.SetActive(false);
        GameStageClearPerfect.SetActive(false);
        CanPauseInGame = false;
        Placement.LevelPlaying = false;
        // The language check compares exact language names. Any other language shows the default
        // logo.
        if (LocalizationManager.CurrentLanguage.Equals("Chinese (Chinese)"))
        {
            ChinaLogo.SetActive(true);
            TaiwanLogo.SetActive(false);
            Logo.SetActive(false);
        }
        else if (LocalizationManager.CurrentLanguage.Equals("Taiwan (Taiwan)"))
        {
            ChinaLogo.SetActive(false);
            TaiwanLogo.SetActive(true);
            Logo.SetActive(false);
        }
        else
        {
            TaiwanLogo.SetActive(false);
            ChinaLogo.SetActive(false);
            Logo.SetActive(true);
        }
        LetsPlay.SetActive(true);
        // The tutorial flags are cleared both in memory and in P31Prefs, so the change is kept
        // after a restart.
        if (GameMemory.TutorialLevels == 1)
        {
            GameMemory.TutorialLevels = 0;
            P31Prefs.setInt("TutorialLevels", 0);
            GameMemory.TuTReset = 0;
            P31Prefs.setInt("TuTReset", GameMemory.TuTReset);
        }
        ProjActivation.PowerShotON = false;
        ProjActivation.DeleteBalls();
        Movement.CurrentPowerUpEffect.SetActive(false);
        WagonChosen.CurCharHold.SetActive(true);
        MovementToUse.enabled = false;
        ToppleBar.ResetQuickLabel();
        // Sets the time scale back to normal speed in case a menu or effect changed it.
        Time.timeScale = 1f;
        DailyResume = false;
        PlayWheelAnimations();
        InGameHUD.SetActive(false);
        InGameHolder.SetActive(false);
        CurrentlyIngame = false;
        CurrentlyEndGameMenu = false;
        Movement.CanShoot = false;
        MainMenuHolder.SetActive(true);
        // blockbangstatic is set to 0.015 before ExplodeBlocks runs on the Placement component.
        Placement.blockbangstatic = 0.015f;
        GameMemoryController.GetComponent<Placement>().ExplodeBlocks();
        MovementToUse.CamX.transform.localEulerAngles = Movement.VecStartX;
        MovementToUse.CamY.transform.localEulerAngles = Movement.VecStartY;
        MovementToUse.MainCam.enabled = true;
        // PlayDaily is read before it is cleared on the next line. In the other order, the daily
        // wagon would never be restored.
        if (Placement.PlayDaily)
        {
            WagonChosen.SetWagon(GameMemory.DailyWagonSaved);
        }
        else
        {
            Wagon.CamToMenu();
        }
        Placement.PlayDaily = false;
        // The rating menu opens only if the ShowNoRate pref is 0, the piggy bank panel is closed
        // and CanShowRateOnce is set. In addition, either 20 or 40 games must have been played, or
        // the mission bonus must be 3, 6, 9, 12 or 15 while HasShownRate is 0. Example: bonus 6
        // with HasShownRate 0 and the other conditions met opens it.
        if (P31Prefs.getInt("ShowNoRate") == 0 && !PiggyBankPanel.activeSelf && CanShowRateOnce && (GameMemory.GamesPlayedCount == 20 || GameMemory.GamesPlayedCount == 40 || (GameMemory.CurrentMissionBonus == 3 && GameMemory.HasShownRate == 0) || (GameMemory.CurrentMissionBonus == 6 && GameMemory.HasShownRate == 0) || (GameMemory.CurrentMissionBonus == 9 && GameMemory.HasShownRate == 0) || (GameMemory.CurrentMissionBonus == 12 && GameMemory.HasShownRate == 0) || (GameMemory.CurrentMissionBonus == 15 && GameMemory.HasShownRate == 0)))
        {
            CanShowRateOnce = false;
            MenuOpen(Menus.Rating);
        }
        // The per-run score and one-run tallies are zeroed before the background menu opens.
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
        OpenBackGroundMenu();
    }

    /// <summary>
    /// Does the same teardown as QuickMainMenu, and also hides the tutorial end panels and closes
    /// the last open menu. Its rating prompt ignores CanShowRateOnce, and it adds a one-time Google
    /// Play sign-in prompt.
    /// </summary>
    public void GoBackToMainMenu()
    {
        TutorialNext.SetActive(false);
        SetTutNext = false;
        TuturialEndGame.SetActive(false);
        Movement.CanShoot = false;
        GameStageClear.SetActive(false);
        GameStageClearPerfect.SetActive(false);
        CanPauseInGame = false;
        Placement.LevelPlaying = false;
        if (LocalizationManager.CurrentLanguage.Equals("Chinese (Chinese)"))
        {
            ChinaLogo.SetActive(true);
            TaiwanLogo.SetActive(false);
            Logo.SetActive(false);
        }
        else if (LocalizationManager.CurrentLanguage.Equals("Taiwan (Taiwan)"))
        {
            ChinaLogo.SetActive(false);
            TaiwanLogo.SetActive(true);
            Logo.SetActive(false);
        }
        else
        {
            TaiwanLogo.SetActive(false);
            ChinaLogo.SetActive(false);
            Logo.SetActive(true);
        }
        LetsPlay.SetActive(true);
        if (GameMemory.TutorialLevels == 1)
        {
            GameMemory.TutorialLevels = 0;
            P31Prefs.setInt("TutorialLevels", 0);
            GameMemory.TuTReset = 0;
            P31Prefs.setInt("TuTReset", GameMemory.TuTReset);
        }
        ProjActivation.PowerShotON = false;
        ProjActivation.DeleteBalls();
        Movement.CurrentPowerUpEffect.SetActive(false);
        WagonChosen.CurCharHold.SetActive(true);
        InGameHUD.SetActive(false);
        InGameHolder.SetActive(false);
        CurrentlyIngame = false;
        CurrentlyEndGameMenu = false;
        MovementToUse.enabled = false;
        ToppleBar.ResetQuickLabel();
        Time.timeScale = 1f;
        DailyResume = false;
        PlayWheelAnimations();
        Placement.blockbangstatic = 0.015f;
        GameMemoryController.GetComponent<Placement>().ExplodeBlocks();
        CloseLastOpenMenu();
        MovementToUse.CamX.transform.localEulerAngles = Movement.VecStartX;
        MovementToUse.CamY.transform.localEulerAngles = Movement.VecStartY;
        MovementToUse.MainCam.enabled = true;
        if (Placement.PlayDaily)
        {
            WagonChosen.SetWagon(GameMemory.DailyWagonSaved);
        }
        else
        {
            Wagon.CamToMenu();
        }
        Placement.PlayDaily = false;
        if (P31Prefs.getInt("ShowNoRate") == 0 && !PiggyBankPanel.activeSelf)
        {
            if (GameMemory.GamesPlayedCount == 20 || GameMemory.GamesPlayedCount == 40 || (GameMemory.CurrentMissionBonus == 3 && GameMemory.HasShownRate == 0) || (GameMemory.CurrentMissionBonus == 6 && GameMemory.HasShownRate == 0) || (GameMemory.CurrentMissionBonus == 9 && GameMemory.HasShownRate == 0) || (GameMemory.CurrentMissionBonus == 12 && GameMemory.HasShownRate == 0) || (GameMemory.CurrentMissionBonus == 15 && GameMemory.HasShownRate == 0))
            {
                CanShowRateOnce = false;
                MenuOpen(Menus.Rating);
            }
            // The prompt appears at mission bonus 5 when the player is not signed in. The
            // "ShowGoogleBlastOnce" pref is set to 1 before it is shown, so it appears at most
            // once.
            if (GameMemory.CurrentMissionBonus == 5 && GameMemory.AndroidIsSignedIn == 0 && P31Prefs.getInt("ShowGoogleBlastOnce") == 0)
            {
                P31Prefs.setInt("ShowGoogleBlastOnce", 1);
                EyeBlasterGooglePlaySignIn.SetActive(true);
            }
        }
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
        OpenBackGroundMenu();
    }

    /// <summary>
    /// Handles a rank-up when five stars are collected, then refreshes the game-over panel. This
    /// covers the league sprite, the row of star icons, three mission rows built from
    /// UpdateMissions(0), (1) and (2), the post-claim or tutorial hint, and a final SaveStats.
    /// </summary>
    public void MissionCheckEndGame()
    {
        if (CurrentlyEndGameMenu)
        {
            // The Invoke by name schedules another run in 5 seconds while the end-game menu is
            // open. This call still runs to the end.
            Invoke("MissionCheckEndGame", 5f);
        }
        // Five stars buy one rank. From mission level 50 upward, a golden piggy bank opens instead
        // of a rank advance. Below 50, MissionAdvance runs and the RankUp menu opens.
        if (GameMemory.CurrentStars >= 5)
        {
            GameMemory.CurrentStars -= 5;
            if (GameMemory.CurrentMissionLvl >= 50)
            {
                foreach (GameObject wagon in WagonsToShowEndGame)
                {
                    wagon.SetActive(false);
                }
                foreach (GameObject sheep in SheepsToShowEndGame)
                {
                    sheep.SetActive(false);
                }
                BreakPig.OnWayQuit = false;
                CheckingBlocks.PigOn = true;
                GameMemory.GMPig++;
                BreakPig.IsGolden = true;
                CameraFor3D.enabled = true;
                PiggyBankPanel.SetActive(true);
            }
            if (GameMemory.CurrentMissionLvl < 50)
            {
                GameMemory.MissionAdvance();
                foreach (GameObject wagon in WagonsToShowEndGame)
                {
                    wagon.SetActive(false);
                }
                foreach (GameObject sheep in SheepsToShowEndGame)
                {
                    sheep.SetActive(false);
                }
                CameraFor3D.enabled = true;
                MenuOpen(Menus.RankUp);
                // Sets CanShowRateOnce, the gate that QuickMainMenu checks before opening the
                // rating prompt.
                if (GameMemory.GamesPlayedCount == 20 || GameMemory.GamesPlayedCount == 40 || GameMemory.CurrentMissionBonus == 3 || GameMemory.CurrentMissionBonus == 6 || GameMemory.CurrentMissionBonus == 9 || GameMemory.CurrentMissionBonus == 12 || GameMemory.CurrentMissionBonus == 15)
                {
                    CanShowRateOnce = true;
                }
                ScoreMultiplierGame.text = GameMemory.CurrentMissionBonus.ToString();
                // The rank is sent to the server only when MEID is longer than one character.
                if (GameMemory.MEID.Length > 1)
                {
                    RankToServer();
                }
            }
            SoundMusic.PlayEffect(SoundMusic.EffectType.LvlUp);
        }
        // Only leagues 2, 3 and 4 set a sprite. Any other value leaves the current sprite in
        // place.
        if (GameMemory.CurrentLeague == 2)
        {
            LeagueSpriteEndGame.spriteName = "League 2";
        }
        if (GameMemory.CurrentLeague == 3)
        {
            LeagueSpriteEndGame.spriteName = "League 3";
        }
        if (GameMemory.CurrentLeague == 4)
        {
            LeagueSpriteEndGame.spriteName = "League 4";
        }
        // Saves the star count as it stands after any rank-up above.
        P31Prefs.setInt("CurrentStars", GameMemory.CurrentStars);
        RankNumberGameOver.text = GameMemory.CurrentMissionLvl.ToString();
        GameOverStar1.SetActive(false);
        GameOverStar2.SetActive(false);
        GameOverStar3.SetActive(false);
        GameOverStar4.SetActive(false);
        GameOverStar5.SetActive(false);
        // The star row lights as many icons as the remaining count, from 1 to 5. A count of 0, or
        // above 5 after this step, lights none. Example: 6 arriving here becomes 1, and one star
        // is lit.
        if (GameMemory.CurrentStars >= 5)
        {
            GameMemory.CurrentStars -= 5;
        }
        if (GameMemory.CurrentStars == 1)
        {
            GameOverStar1.SetActive(true);
        }
        else if (GameMemory.CurrentStars == 2)
        {
            GameOverStar1.SetActive(true);
            GameOverStar2.SetActive(true);
        }
        else if (GameMemory.CurrentStars == 3)
        {
            GameOverStar1.SetActive(true);
            GameOverStar2.SetActive(true);
            GameOverStar3.SetActive(true);
        }
        else if (GameMemory.CurrentStars == 4)
        {
            GameOverStar1.SetActive(true);
            GameOverStar2.SetActive(true);
            GameOverStar3.SetActive(true);
            GameOverStar4.SetActive(true);
        }
        else if (GameMemory.CurrentStars == 5)
        {
            GameOverStar1.SetActive(true);
            GameOverStar2.SetActive(true);
            GameOverStar3.SetActive(true);
            GameOverStar4.SetActive(true);
            GameOverStar5.SetActive(true);
        }
        MissionParameters missionParameters = new MissionParameters();
        missionParameters = UpdateMissions(0);
        // A bar at 5% progress or less is hidden. Otherwise its width is 73 times the fraction,
        // truncated, so 0.5 gives 36.
        if (missionParameters.ProgressProcent <= 0.05f)
        {
            MissionProgressBar1GameOver.gameObject.SetActive(false);
        }
        else
        {
            MissionProgressBar1GameOver.gameObject.SetActive(true);
            MissionProgressBar1GameOver.width = (int)(73f * missionParameters.ProgressProcent);
        }
        // The header and description are set as localization terms, not as raw text.
        MissionProgressHeader1GameOver.GetComponent<Localize>().SetTerm(missionParameters.MissionHeader, null);
        MissionProgressDescription1GameOver.GetComponent<Localize>().SetTerm(missionParameters.MissionDescription, null);
        MissionProgressCounter1GameOver.text = missionParameters.ProgressAmout + "/" + missionParameters.AmountNeeded;
        // A completed mission shows the claim button that matches its 1 or 2 stars. An incomplete
        // one shows 1 or 2 star icons.
        if (missionParameters.Completed)
        {
            if (missionParameters.StarsGiven == 2)
            {
                Claim2StarMission1.SetActive(true);
                Claim1StarMission1.SetActive(false);
            }
            else
            {
                Claim2StarMission1.SetActive(false);
                Claim1StarMission1.SetActive(true);
            }
            Mission1IncompletePanelGameOver.SetActive(false);
            Mission1CompletePanelGameOver.SetActive(true);
        }
        else
        {
            if (missionParameters.StarsGiven == 2)
            {
                Mission1Star1GameOver.SetActive(true);
                Mission1Star2GameOver.SetActive(true);
            }
            else
            {
                Mission1Star1GameOver.SetActive(true);
                Mission1Star2GameOver.SetActive(false);
            }
            Mission1CompletePanelGameOver.SetActive(false);
            Mission1IncompletePanelGameOver.SetActive(true);
        }
        // Skip price = Sskipmissioncost × CurrentMissionBonus × StarsGiven. For example, a cost of
        // 10 at bonus 3 for a 2-star mission shows 60.
        PriceMissionSkip1.text = (Prices.Sskipmissioncost * GameMemory.CurrentMissionBonus * missionParameters.StarsGiven).ToString();
        MissionParameters missionParameters2 = new MissionParameters();
        missionParameters2 = UpdateMissions(1);
        if (missionParameters2.ProgressProcent <= 0.05f)
        {
            MissionProgressBar2GameOver.gameObject.SetActive(false);
        }
        else
        {
            MissionProgressBar2GameOver.gameObject.SetActive(true);
            MissionProgressBar2GameOver.width = (int)(73f * missionParameters2.ProgressProcent);
        }
        MissionProgressHeader2GameOver.GetComponent<Localize>().SetTerm(missionParameters2.MissionHeader, null);
        MissionProgressDescription2GameOver.GetComponent<Localize>().SetTerm(missionParameters2.MissionDescription, null);
        MissionProgressCounter2GameOver.text = missionParameters2.ProgressAmout + "/" + missionParameters2.AmountNeeded;
        if (missionParameters2.Completed)
        {
            if (missionParameters2.StarsGiven == 2)
            {
                Claim1StarMission2.SetActive(false);
                Claim2StarMission2.SetActive(true);
            }
            else
            {
                Claim1StarMission2.SetActive(true);
                Claim2StarMission2.SetActive(false);
            }
            Mission2IncompletePanelGameOver.SetActive(false);
            Mission2CompletePanelGameOver.SetActive(true);
        }
        else
        {
            if (missionParameters2.StarsGiven == 2)
            {
                Mission2Star2GameOver.SetActive(true);
                Mission2Star1GameOver.SetActive(true);
            }
            else
            {
                Mission2Star2GameOver.SetActive(false);
                Mission2Star1GameOver.SetActive(true);
            }
            Mission2CompletePanelGameOver.SetActive(false);
            Mission2IncompletePanelGameOver.SetActive(true);
        }
        PriceMissionSkip2.text = (Prices.Sskipmissioncost * GameMemory.CurrentMissionBonus * missionParameters2.StarsGiven).ToString();
        MissionParameters missionParameters3 = new MissionParameters();
        missionParameters3 = UpdateMissions(2);
        if (missionParameters3.ProgressProcent <= 0.05f)
        {
            MissionProgressBar3GameOver.gameObject.SetActive(false);
        }
        else
        {
            MissionProgressBar3GameOver.gameObject.SetActive(true);
            MissionProgressBar3GameOver.width = (int)(73f * missionParameters3.ProgressProcent);
        }
        MissionProgressHeader3GameOver.GetComponent<Localize>().SetTerm(missionParameters3.MissionHeader, null);
        MissionProgressDescription3GameOver.GetComponent<Localize>().SetTerm(missionParameters3.MissionDescription, null);
        MissionProgressCounter3GameOver.text = missionParameters3.ProgressAmout + "/" + missionParameters3.AmountNeeded;
        if (missionParameters3.Completed)
        {
            if (missionParameters3.StarsGiven == 2)
            {
                Claim1StarMission3.SetActive(false);
                Claim2StarMission3.SetActive(true);
            }
            else
            {
                Claim2StarMission3.SetActive(false);
                Claim1StarMission3.SetActive(true);
            }
            Mission3IncompletePanelGameOver.SetActive(false);
            Mission3CompletePanelGameOver.SetActive(true);
        }
        else
        {
            if (missionParameters3.StarsGiven == 2)
            {
                Mission3Star2GameOver.SetActive(true);
                Mission3Star1GameOver.SetActive(true);
            }
            else
            {
                Mission3Star1GameOver.SetActive(true);
                Mission3Star2GameOver.SetActive(false);
            }
            Mission3CompletePanelGameOver.SetActive(false);
            Mission3IncompletePanelGameOver.SetActive(true);
            // For the third mission, the skip price label is updated only when that mission is
            // incomplete.
            PriceMissionSkip3.text = (Prices.Sskipmissioncost * GameMemory.CurrentMissionBonus * missionParameters3.StarsGiven).ToString();
        }
        // The post-claim panel shows only when no mission is complete. When SetTutNext is set, the
        // tutorial next hint takes its place and the three tutorial mission markers are hidden.
        if (!missionParameters.Completed && !missionParameters2.Completed && !missionParameters3.Completed)
        {
            if (SetTutNext)
            {
                PostMissionClaimed.SetActive(false);
                TutorialNext.SetActive(true);
                TutEndMish1.SetActive(false);
                TutEndMish2.SetActive(false);
                TutEndMish3.SetActive(false);
            }
            else
            {
                PostMissionClaimed.SetActive(true);
            }
        }
        else
        {
            PostMissionClaimed.SetActive(false);
        }
        // Saves the stats after all the changes above, including any rank-up or pig count.
        GameMemory.SaveStats();
    }
}
