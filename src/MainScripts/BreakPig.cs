/*
 * Runs the piggy-bank reward screen. When the object is enabled, static flags set by other screens
 * choose the entry mode: a plain pig, a rank-track level-up, a daily reward, an ammo-crate daily,
 * or a gifted reward. Some modes show the pre panel with a pig to break. Others go straight to the
 * post panel with a fixed reward. HitPig rolls a reward against percentage chances from the
 * PiggyBank component on PigChances, grants it through GameMemory and writes it into TextPig.
 * GoldCounting animates any gold total and credits it on its last tick. AnimationDone runs half a
 * second after each reward and enables EndClick; CheckIfPig then either reruns the pig or clears
 * the particles and flags and returns to the proper menu.
 */
using UnityEngine;
using System;
using Prime31;
using System.Globalization;

public class BreakPig : MonoBehaviour {
    /// <summary>
    /// Used to refresh the zapper and power-shot count labels after a grant, and to reopen a menu
    /// when the screen closes.
    /// </summary>
    public GUIMaster MasterMenu;

    /// <summary>
    /// Read by OnEnable to pick the fixed three-gem branch, which clears it straight away. It takes
    /// effect only if it is set before the object is activated.
    /// </summary>
    public static bool isAmmoCrateDaily;

    #region Objects
    /// <summary>
    /// Gold pile visuals. DisableHats hides every pile, and each gold outcome then activates
    /// exactly one pile to match the size of the reward.
    /// </summary>
    public GameObject TinyGoldObj;
    public GameObject SmallGoldObj;
    public GameObject MediumGoldObj;
    public GameObject LargeGoldObj;
    public GameObject VLargerGoldObj;

    public GameObject ZapperObj;
    public GameObject AmmoCrateObj;
    public GameObject PowerAmmoObj;
    public GameObject PirateHatObj;
    public GameObject SoldierHatObj;
    public GameObject LadyHatObj;
    /// <summary>
    /// Only its PiggyBank component is used: outcome percentages, per-hat and per-pile chances,
    /// min/max gold ranges and the text colours for each kind of reward.
    /// </summary>
    public GameObject PigChances;

    /// <summary>
    /// HitPig plays index 1 for a golden pig and index 0 otherwise, so at least two entries are
    /// required. Every direct child transform of each entry is expected to carry a ParticleSystem,
    /// because the GetComponent result is used without a check.
    /// </summary>
    public ParticleSystem[] PSystems;

    /// <summary>
    /// Its renderer is switched on for the pre panel and off once the pig breaks. Its material is
    /// swapped between Golden and Normal.
    /// </summary>
    public GameObject PigObj;
    public GameObject PigButton;
    #endregion

    #region Piggy Logic
    public int AmountOfHits;
    /// <summary>
    /// Number of pigs left in the current run. Entry code sets it, AnimationDone decrements it, and
    /// CheckIfPig reruns the pig only while it is still above zero.
    /// </summary>
    private int AmountOfPigs;
    /// <summary>
    /// Reset to zero whenever the pig is rerun or the screen exits.
    /// </summary>
    [HideInInspector]
    public int CurHit;
    /// <summary>
    /// True from the end of a successful HitPig until AnimationDone fires.
    /// </summary>
    [HideInInspector]
    public bool ShowOff;
    /// <summary>
    /// Gates HitPig. It is cleared as soon as a break starts, so a second click during the reveal
    /// cannot roll or grant a second reward.
    /// </summary>
    [HideInInspector]
    public bool CanClick;
    /// <summary>
    /// Set by AnimationDone. CheckIfPig does nothing until it is true, so clicks before the reveal
    /// finishes are ignored.
    /// </summary>
    [HideInInspector]
    public bool ReadyForNext;
    private int PigInt;
    /// <summary>
    /// Static flag cleared on the plain, rank and gifted exit paths of CheckIfPig.
    /// </summary>
    public static bool OnWayQuit;
    #endregion

    #region Pre/Post
    public GameObject PrePanel;
    public GameObject PostPanel;
    public UILabel TextPig;
    /// <summary>
    /// Set by HitPig's gold outcomes to say that the count-up animation must start once the roll is
    /// finished. It is cleared again when the count starts.
    /// </summary>
    private bool GoldCountUp;
    /// <summary>
    /// Total gold for the current reward. GoldCounting counts up to this value and credits it when
    /// it gets there.
    /// </summary>
    private int GoldGained;
    /// <summary>
    /// Value currently shown by the count-up. It starts at 0 and moves up by GoldGained/40 on each
    /// tick.
    /// </summary>
    private int GoldCurCount;
    /// <summary>
    /// Shown by AnimationDone and hidden again by CheckIfPig, so one continue click moves the
    /// screen to the next step.
    /// </summary>
    public GameObject EndClick;
    /// <summary>
    /// Second label, used for "x collected" token progress or for an "Unlocked!" message. It is
    /// disabled at the start of each reward.
    /// </summary>
    public UILabel TokenAdd;
    /// <summary>
    /// Entry (pre) and reveal (post) tweens. OnDisable rewinds each of them, so the next
    /// PlayForward starts from the beginning.
    /// </summary>
    public TweenScale PreText1;
    public TweenScale PreText2;
    public TweenScale PreItem;
    public TweenScale PostText1;
    public TweenScale PostText2;
    public TweenScale PostItem;
    public TweenPosition PreItemPos;
    public TweenPosition PostItemPos;
    /// <summary>
    /// Substring that GoldCounting searches for in TextPig. It starts as the {GOLD_LOOT}
    /// placeholder and then holds the last number written, so each tick overwrites the previous
    /// figure.
    /// </summary>
    string ReplacingThis;
    #endregion

    #region Daily
    /// <summary>
    /// Static entry flags read by OnEnable in this order: rank track, then daily, then ammo crate,
    /// then gift. A flag only has an effect if it is set before the object is activated.
    /// </summary>
    public static bool DailyRewardActivate;
    public static bool RankTrackReward;
    public static bool GiftedReward;
    /// <summary>
    /// Set by Gifted, and cleared by CheckIfPig on the gifted exit path. While it is set,
    /// GoldCounting credits gold only for a golden pig.
    /// </summary>
    public static bool GiftedRewardExit;
    /// <summary>
    /// Pending gift amount and name. OnEnable uses them once, and only when the amount is positive
    /// and the name is not empty, and then resets them.
    /// </summary>
    public static int AmountGifted;
    public static string GiftGifted;
    public GameObject DailyTextObj;
    public UILabel DailyTextLabel;
    public GameObject AlreadyCompletedLabeL;
    #endregion

    #region Misc
    /// <summary>
    /// A golden pig gives 2 of an item or token instead of 1, 3 gems instead of 1, and fixed gold
    /// of 2000, or 3000 for the largest pile, instead of a random range. Every exit path of
    /// CheckIfPig clears it.
    /// </summary>
    public static bool IsGolden;
    public Material Golden;
    public Material Normal;
    public UISprite BGColored;
    public UILabel PiggyTitle;
    #endregion

    public GameObject FarmerReward;
    public GameObject NinjaReward;
    public GameObject jugganautReward;

    /// <summary>
    /// Rewinds every pre and post tween, so the PlayForward calls in OnEnable or CheckIfPig replay
    /// from the start.
    /// </summary>
    void OnDisable() {
        // Reset
        PreText1.ResetToBeginning();
        PreText2.ResetToBeginning();
        PreItem.ResetToBeginning();
        PreItemPos.ResetToBeginning();
        PostText1.ResetToBeginning();
        PostItem.ResetToBeginning();
        PostItemPos.ResetToBeginning();
        PostText2.ResetToBeginning();
    }

    /// <summary>
    /// Picks exactly one entry mode. With no special flag set, the plain pig appears. Otherwise
    /// rank track is checked first, then daily, then ammo crate, then gift.
    /// </summary>
    void OnEnable() {
        AlreadyCompletedLabeL.SetActive(false);
        if (!DailyRewardActivate && !RankTrackReward && !isAmmoCrateDaily && !GiftedReward) {
            DailyTextObj.SetActive(false);
            // Because && binds tighter than ||, this reads as a black sheep while either the
            // end-game menu or in-game play is current. IsGolden may also already be true because
            // another path set it.
            if (GameMemory.WhichSheep.Equals("Black") && GUIMaster.CurrentlyEndGameMenu || GameMemory.WhichSheep.Equals("Black") && GUIMaster.CurrentlyIngame) {
                IsGolden = true;
            }
            if (IsGolden) {
                PigObj.renderer.material = Golden;
                BGColored.color = new Color32(32, 218, 2, 255);
            }
            else {
                PigObj.renderer.material = Normal;
                BGColored.color = new Color32(32, 218, 2, 255);
            }

            FarmerReward.SetActive(false);
            NinjaReward.SetActive(false);
            jugganautReward.SetActive(false);
            PrePanel.SetActive(true);
            PreText1.enabled = true;
            PreText2.enabled = true;
            PreItem.enabled = true;
            PreItemPos.enabled = true;
            PreText1.PlayForward();
            PreText2.PlayForward();
            PreItem.PlayForward();
            PreItemPos.PlayForward();
            PigObj.renderer.enabled = true;

            CanClick = true;
            PigButton.SetActive(true);
            // The pig count comes from Placement.PiggyShot. With PiggyShot 0 or 1, AnimationDone
            // brings it to 0 or -1 after the first break, so CheckIfPig exits after one pig.
            AmountOfPigs = Placement.PiggyShot;
            SoundMusic.PlayEffect(SoundMusic.EffectType.PiggyUp);
        }
        else if (RankTrackReward) {
            // Rank-track reward: the current mission level chooses a fixed reward. For a level
            // that is not listed, no flag is set and none of the reward blocks below run.
            FarmerReward.SetActive(false);
            NinjaReward.SetActive(false);
            jugganautReward.SetActive(false);
            PiggyBank Pchance = PigChances.GetComponent<PiggyBank>();
            bool Gold = false;
            GoldGained = 0;
            int returnInt = 0;
            bool Item = false;
            bool Powershot = false;
            bool Zapper = false;
            bool Bugs = false;
            bool Farmer = false;
            bool Ninja = false;
            bool jugganaut = false;
            DisableHats();
            BGColored.color = new Color32(32, 218, 2, 255);
            TokenAdd.enabled = false;
            TextPig.gameObject.SetActive(true);
            TokenAdd.enabled = false;
            PostPanel.SetActive(true);
            DailyTextLabel.GetComponent<I2.Loc.Localize>().SetTerm("Menu/IngameMenus/Level Up!");
            DailyTextObj.SetActive(true);
            PostText2.PlayForward();
            PostText1.PlayForward();
            PostItem.PlayForward();
            PostItemPos.PlayForward();
            CanClick = false;
            // Item and Bugs levels put their count in returnInt, and Gold levels put it in
            // GoldGained. For example, level 12 gives 3 zappers and level 22 gives 20 gems.
            if (GameMemory.CurrentMissionLvl == 4) { Item = true; Powershot = true; returnInt = 1; }
            else if (GameMemory.CurrentMissionLvl == 6) { Bugs = true; returnInt = 5; }
            else if (GameMemory.CurrentMissionLvl == 8) { Gold = true; GoldGained = 1500; }
            else if (GameMemory.CurrentMissionLvl == 10) { Farmer = true; }
            else if (GameMemory.CurrentMissionLvl == 12) { Item = true; Zapper = true; returnInt = 3; }
            else if (GameMemory.CurrentMissionLvl == 14) { Bugs = true; returnInt = 10; }
            else if (GameMemory.CurrentMissionLvl == 16) { Gold = true; GoldGained = 2000; }
            else if (GameMemory.CurrentMissionLvl == 18) { Item = true; Powershot = true; returnInt = 3; }
            else if (GameMemory.CurrentMissionLvl == 20) { 
                // Levels 20, 35, 36 and 37 swap the post panel for the pre panel with one pig to
                // break. Level 20 also forces a golden pig, while 35 to 37 keep the current
                // IsGolden.
                DailyTextObj.SetActive(false);
                PostPanel.SetActive(false);
                IsGolden = true;
                PigObj.renderer.material = Golden;
                BGColored.color = new Color32(32, 218, 2, 255);
                FarmerReward.SetActive(false);
                NinjaReward.SetActive(false);
                jugganautReward.SetActive(false);
                PrePanel.SetActive(true);
                PreText1.enabled = true;
                PreText2.enabled = true;
                PreItem.enabled = true;
                PreItemPos.enabled = true;
                PreText1.PlayForward();
                PreText2.PlayForward();
                PreItem.PlayForward();
                PreItemPos.PlayForward();
                PigObj.renderer.enabled = true;
                CanClick = true;
                PigButton.SetActive(true);
                AmountOfPigs = 1;
                SoundMusic.PlayEffect(SoundMusic.EffectType.PiggyUp);
            }
            else if (GameMemory.CurrentMissionLvl == 22) { Bugs = true; returnInt = 20; }
            else if (GameMemory.CurrentMissionLvl == 24) { Item = true; Zapper = true; returnInt = 8; }
            else if (GameMemory.CurrentMissionLvl == 27) { Gold = true; GoldGained = 7000; }
            else if (GameMemory.CurrentMissionLvl == 30) { Ninja = true; }
            else if (GameMemory.CurrentMissionLvl == 33) { Item = true; Powershot = true; returnInt = 10; }
            else if (GameMemory.CurrentMissionLvl == 35) {
                DailyTextObj.SetActive(false);
                PostPanel.SetActive(false);
                if (IsGolden) {
                    PigObj.renderer.material = Golden;
                    BGColored.color = new Color32(32, 218, 2, 255);
                }
                else {
                    PigObj.renderer.material = Normal;
                    BGColored.color = new Color32(32, 218, 2, 255);
                }
                FarmerReward.SetActive(false);
                NinjaReward.SetActive(false);
                jugganautReward.SetActive(false);
                PrePanel.SetActive(true);
                PreText1.enabled = true;
                PreText2.enabled = true;
                PreItem.enabled = true;
                PreItemPos.enabled = true;
                PreText1.PlayForward();
                PreText2.PlayForward();
                PreItem.PlayForward();
                PreItemPos.PlayForward();
                PigObj.renderer.enabled = true;
                CanClick = true;
                PigButton.SetActive(true);
                AmountOfPigs = 1;
                SoundMusic.PlayEffect(SoundMusic.EffectType.PiggyUp);
            }
            else if (GameMemory.CurrentMissionLvl == 36) {
                PostPanel.SetActive(false);
                DailyTextObj.SetActive(false);
                if (IsGolden) {
                    PigObj.renderer.material = Golden;
                    BGColored.color = new Color32(32, 218, 2, 255);
                }
                else {
                    PigObj.renderer.material = Normal;
                    BGColored.color = new Color32(32, 218, 2, 255);
                }
                FarmerReward.SetActive(false);
                NinjaReward.SetActive(false);
                jugganautReward.SetActive(false);
                PrePanel.SetActive(true);
                PreText1.enabled = true;
                PreText2.enabled = true;
                PreItem.enabled = true;
                PreItemPos.enabled = true;
                PreText1.PlayForward();
                PreText2.PlayForward();
                PreItem.PlayForward();
                PreItemPos.PlayForward();
                PigObj.renderer.enabled = true;
                CanClick = true;
                PigButton.SetActive(true);
                AmountOfPigs = 1;
                SoundMusic.PlayEffect(SoundMusic.EffectType.PiggyUp);
            }
            else if (GameMemory.CurrentMissionLvl == 37) {
                DailyTextObj.SetActive(false);
                PostPanel.SetActive(false);
                if (IsGolden) {
                    PigObj.renderer.material = Golden;
                    BGColored.color = new Color32(32, 218, 2, 255);
                }
                else {
                    PigObj.renderer.material = Normal;
                    BGColored.color = new Color32(32, 218, 2, 255);
                }
                FarmerReward.SetActive(false);
                NinjaReward.SetActive(false);
                jugganautReward.SetActive(false);
                PrePanel.SetActive(true);
                PreText1.enabled = true;
                PreText2.enabled = true;
                PreItem.enabled = true;
                PreItemPos.enabled = true;
                PreText1.PlayForward();
                PreText2.PlayForward();
                PreItem.PlayForward();
                PreItemPos.PlayForward();
                PigObj.renderer.enabled = true;
                CanClick = true;
                PigButton.SetActive(true);
                AmountOfPigs = 1;
                SoundMusic.PlayEffect(SoundMusic.EffectType.PiggyUp);
            }   
            else if (GameMemory.CurrentMissionLvl == 39) { Bugs = true; returnInt = 30; }
            else if (GameMemory.CurrentMissionLvl == 41) { Gold = true; GoldGained = 10000; }
            else if (GameMemory.CurrentMissionLvl == 43) { Item = true; Zapper = true; returnInt = 12; }
            else if (GameMemory.CurrentMissionLvl == 45) { Item = true; Powershot = true; returnInt = 10; }
            else if (GameMemory.CurrentMissionLvl == 47) { Bugs = true; returnInt = 50; }
            else if (GameMemory.CurrentMissionLvl == 50) { jugganaut = true; }

            // Gold is not credited here. GoldCounting credits GoldGained on the tick where the
            // count reaches it.
            if (Gold) {
                Gold = false;
                TextPig.color = Pchance.GoldColor;
                VLargerGoldObj.SetActive(true);
                GoldCurCount = 0;
                GoldCountUp = false;
                TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/PiggyBankRewards/GoldLoot");
                ReplacingThis = "{GOLD_LOOT}";
                // Ticks every 0.05 s starting now. AnimationDone is scheduled independently, 0.5 s
                // later.
                InvokeRepeating("GoldCounting", 0f, .05f);
                Invoke("AnimationDone", .5f);
            }
            else if (Item) {
                Item = false;
                if (Zapper) {
                    Zapper = false;
                    TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/ShopItems/Zapper");
                    ZapperObj.SetActive(true);
                    GameMemory.BuyMetalAway(returnInt);
                    // Puts the count in front of the localized text. This relies on SetTerm having
                    // already written the term into TextPig.text.
                    TextPig.text = returnInt + " x " + TextPig.text;
                    // Change Shoppy
                    MasterMenu.MetalZappersOwned.text = GameMemory.MetalAway.ToString();
                }
                else if (Powershot) {
                    Powershot = false;
                    TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/ShopItems/Power Shot");
                    PowerAmmoObj.SetActive(true);
                    GameMemory.BuyPowerAmmo(returnInt);
                    TextPig.text = returnInt + " x " + TextPig.text;
                    // Change Shoppy
                    MasterMenu.PowerShotsOwned.text = GameMemory.PowerAmmo.ToString();
                }
                TextPig.color = Pchance.ItemColor;
                Invoke("AnimationDone", .5f);
            }
            // These blocks are separate ifs rather than part of the else-if chain. Each level sets
            // at most one reward flag, so at most one of them runs.
            if (Bugs) {
                Bugs = false;
                // A count of 1 or less picks the singular term. For example, level 6 gives 5 gems
                // and so uses the plural term.
                if (returnInt <= 1) // 1 gem, plural 
                    TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/PiggyBankRewards/Gem");
                else
                    TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/PiggyBankRewards/Gems");
                AmmoCrateObj.SetActive(true);
                // Grants the gems before the label shows the count.
                GameMemory.FoundBug(returnInt);
                TextPig.text = returnInt + " x " + TextPig.text;
                TextPig.color = Pchance.ItemColor;
                Invoke("AnimationDone", .5f);
            }
            // Character and vehicle rewards reuse TokenAdd to show an "Unlocked!" line under the
            // reward name.
            if (Farmer) {
                Farmer = false;
                TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/Characters/Sheep Abralamb");
                FarmerReward.SetActive(true);
                TokenAdd.enabled = true;
                TokenAdd.GetComponent<I2.Loc.Localize>().SetTerm("Menu/SheepGarage/Unlocked!");
                TextPig.color = Pchance.ItemColor;
                Invoke("AnimationDone", .5f);
            }
            if (Ninja) {
                Ninja = false;
                TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/Characters/Sheep Shadowhoof");
                NinjaReward.SetActive(true);
                TokenAdd.enabled = true;
                TokenAdd.GetComponent<I2.Loc.Localize>().SetTerm("Menu/SheepGarage/Unlocked!");
                TextPig.color = Pchance.ItemColor;
                Invoke("AnimationDone", .5f);
            }
            if (jugganaut) {
                jugganaut = false;
                TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/Vehicles/Juggernaut");
                jugganautReward.SetActive(true);
                TokenAdd.enabled = true;
                TokenAdd.GetComponent<I2.Loc.Localize>().SetTerm("Menu/SheepGarage/Unlocked!");
                TextPig.color = Pchance.ItemColor;
                Invoke("AnimationDone", .5f);
            }
        }
        else if (DailyRewardActivate) {
            // Daily reward. While PlayDailyAgain is false, days 1 to 4 give fixed gold: 250, 500,
            // 1000 or 1500.
            FarmerReward.SetActive(false);
            NinjaReward.SetActive(false);
            jugganautReward.SetActive(false);
            //Daily
            PiggyBank Pchance = PigChances.GetComponent<PiggyBank>();
            DisableHats();
            BGColored.color = new Color32(32, 218, 2, 255);
            TokenAdd.enabled = false;
            if (!GameMemory.PlayDailyAgain) {
                TextPig.gameObject.SetActive(true);
                // Day 5 or higher hands over to DailyRewardPig for a golden pig. A day below 1
                // leaves GoldGained at 0, so no pile is shown and GoldCounting stops on its first
                // tick without crediting anything.
                if (GameMemory.DailyLvl < 5) {
                    TextPig.color = Pchance.GoldColor;
                    PostPanel.SetActive(true);
                    DailyTextObj.SetActive(true);
                    PostText2.PlayForward();
                    PostText1.PlayForward();
                    PostItem.PlayForward();
                    PostItemPos.PlayForward();
                    GoldGained = 0;

                    CanClick = false;
                    DailyTextLabel.GetComponent<I2.Loc.Localize>().SetTerm("Ingame/DailyWin/Day x Complete!");
                    if (GameMemory.DailyLvl == 1) {
                        GoldGained = 250;
                        SmallGoldObj.SetActive(true);
                    }
                    else if (GameMemory.DailyLvl == 2) {
                        GoldGained = 500;
                        MediumGoldObj.SetActive(true);
                    }
                    else if (GameMemory.DailyLvl == 3) {
                        GoldGained = 1000;
                        LargeGoldObj.SetActive(true);
                    }
                    else if (GameMemory.DailyLvl == 4) {
                        GoldGained = 1500;
                        VLargerGoldObj.SetActive(true);
                    }
                    GoldCurCount = 0;
                    GoldCountUp = false;
                    TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/PiggyBankRewards/GoldLoot");
                    ReplacingThis = "{GOLD_LOOT}";
                    InvokeRepeating("GoldCounting", 0f, .05f);
                    Invoke("AnimationDone", .5f);
                    // Fills the day number into the heading after SetTerm has loaded the localized
                    // text.
                    DailyTextLabel.text = DailyTextLabel.text.Replace("{DAILY_NUMBER}", GameMemory.DailyLvl.ToString());
                }
                else {
                    DailyRewardPig();
                }
            }
            else {
                // The daily has already been completed: no reward text is shown. AmountOfPigs = 1
                // lets AnimationDone bring it to 0, and because DailyRewardActivate is still set,
                // CheckIfPig takes its daily exit back to the Daily menu.
                AlreadyCompletedLabeL.SetActive(true);
                TextPig.gameObject.SetActive(false);
                PostPanel.SetActive(true);
                DailyTextObj.SetActive(true);
                DailyTextLabel.GetComponent<I2.Loc.Localize>().SetTerm("Ingame/DailyWin/Already Completed");
                AmountOfPigs = 1;

                Invoke("AnimationDone", .5f);
            }
        }
        else if (isAmmoCrateDaily) {
            // Cleared as soon as it is used, so the next activation does not repeat the crate.
            isAmmoCrateDaily = false;
            FarmerReward.SetActive(false);
            NinjaReward.SetActive(false);
            jugganautReward.SetActive(false);
            PiggyBank Pchance = PigChances.GetComponent<PiggyBank>();
            DisableHats();
            BGColored.color = new Color32(32, 218, 2, 255);
            TokenAdd.enabled = false;
            TextPig.gameObject.SetActive(true);
            TextPig.color = Pchance.ItemColor;
            PostPanel.SetActive(true);
            PostText2.PlayForward();
            PostText1.PlayForward();
            PostItem.PlayForward();
            PostItemPos.PlayForward();
            GoldGained = 0;

            CanClick = false;
            AmmoCrateObj.SetActive(true);
            // A fixed count of 3, so the plural gems term is always chosen here.
            int returnInt = 3;
            if(returnInt <= 1) // 1 gem, plural 
                TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/PiggyBankRewards/Gem");
            else
                TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/PiggyBankRewards/Gems");
            GameMemory.FoundBug(returnInt);
            TextPig.text = returnInt + " x " + TextPig.text;
            Invoke("AnimationDone", .5f);
        }
        //Gifted
        else if(GiftedReward) {
            // The flag is consumed even when the gift data is invalid. In that case no reward is
            // shown.
            GiftedReward = false;
            if(AmountGifted > 0 && GiftGifted != null && GiftGifted.Length > 0) {
                Gifted(GiftGifted, AmountGifted);
                // Resets the pending gift so a later activation cannot show it again.
                AmountGifted = 0;
                GiftGifted = string.Empty;
            }
        }
    }

    /// <summary>
    /// Shows a reward named by an exact, case-sensitive string. It sets GiftedRewardExit, so
    /// CheckIfPig leaves through its gifted branch. A name that matches nothing leaves the post
    /// panel open with no reward set and no AnimationDone scheduled.
    /// </summary>
    public void Gifted(string Gift, int Amount) {
        GiftedRewardExit = true;
        FarmerReward.SetActive(false);
        NinjaReward.SetActive(false);
        jugganautReward.SetActive(false);
        PiggyBank Pchance = PigChances.GetComponent<PiggyBank>();
        GoldGained = 0;
        int returnInt = 0;
        DisableHats();
        BGColored.color = new Color32(32, 218, 2, 255);
        TokenAdd.enabled = false;
        TextPig.gameObject.SetActive(true);
        TokenAdd.enabled = false;
        PostPanel.SetActive(true);
        PostText2.PlayForward();
        PostText1.PlayForward();
        PostItem.PlayForward();
        PostItemPos.PlayForward();
        CanClick = false;
        // A "Gold Piggy" gift replaces the post panel with one golden pig to break. HitPig then
        // rolls its reward in the usual way.
        if(Gift.Equals("Gold Piggy")) {
            DailyTextObj.SetActive(false);
            PostPanel.SetActive(false);
            IsGolden = true;
            PigObj.renderer.material = Golden;
            BGColored.color = new Color32(32, 218, 2, 255);
            FarmerReward.SetActive(false);
            NinjaReward.SetActive(false);
            jugganautReward.SetActive(false);
            PrePanel.SetActive(true);
            PreText1.enabled = true;
            PreText2.enabled = true;
            PreItem.enabled = true;
            PreItemPos.enabled = true;
            PreText1.PlayForward();
            PreText2.PlayForward();
            PreItem.PlayForward();
            PreItemPos.PlayForward();
            PigObj.renderer.enabled = true;
            CanClick = true;
            PigButton.SetActive(true);
            AmountOfPigs = 1;
            SoundMusic.PlayEffect(SoundMusic.EffectType.PiggyUp);
        }
        else if (Gift.Equals("Gold")) {
            // The gifted amount becomes the count-up target. While GiftedRewardExit is set,
            // GoldCounting credits the gold only if IsGolden is true.
            GoldGained = Amount;
            VLargerGoldObj.SetActive(true);
            GoldCurCount = 0;
            GoldCountUp = false;
            TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/PiggyBankRewards/GoldLoot");
            ReplacingThis = "{GOLD_LOOT}";
            InvokeRepeating("GoldCounting", 0f, .05f);
            Invoke("AnimationDone", .5f);
        }
        else if(Gift.Equals("Zapper")) {
            // Shows the gifted count and refreshes the shop label from the value GameMemory
            // currently holds.
            returnInt = Amount;
            TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/ShopItems/Zapper");
            ZapperObj.SetActive(true);
            TextPig.text = returnInt + " x " + TextPig.text;
            // Change Shoppy
            MasterMenu.MetalZappersOwned.text = GameMemory.MetalAway.ToString();
            TextPig.color = Pchance.ItemColor;
            Invoke("AnimationDone", .5f);
        }
        else if (Gift.Equals("Powershot")) {
            returnInt = Amount;
            TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/ShopItems/Power Shot");
            PowerAmmoObj.SetActive(true);
            TextPig.text = returnInt + " x " + TextPig.text;
            // Change Shoppy
            MasterMenu.PowerShotsOwned.text = GameMemory.PowerAmmo.ToString();
            TextPig.color = Pchance.ItemColor;
            Invoke("AnimationDone", .5f);
        }
        // These checks are separate ifs after the else-if chain. The names all differ, so at most
        // one of them matches.
        if (Gift.Equals("Gems")) {
            returnInt = Amount;
            if (returnInt <= 1) // 1 gem, plural 
                TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/PiggyBankRewards/Gem");
            else
                TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/PiggyBankRewards/Gems");
            AmmoCrateObj.SetActive(true);
            TextPig.text = returnInt + " x " + TextPig.text;
            TextPig.color = Pchance.ItemColor;
            Invoke("AnimationDone", .5f);
        }
        if (Gift.Equals("Farmer")) {
            TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/Characters/Sheep Abralamb");
            FarmerReward.SetActive(true);
            TokenAdd.enabled = true;
            TokenAdd.GetComponent<I2.Loc.Localize>().SetTerm("Menu/SheepGarage/Unlocked!");
            Invoke("AnimationDone", .5f);
        }
        if (Gift.Equals("Ninja")) {
            TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/Characters/Sheep Shadowhoof");
            NinjaReward.SetActive(true);
            TokenAdd.enabled = true;
            TokenAdd.GetComponent<I2.Loc.Localize>().SetTerm("Menu/SheepGarage/Unlocked!");
            Invoke("AnimationDone", .5f);
        }
        if (Gift.Equals("Jugganuat")) {
            TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/Vehicles/Juggernaut");
            jugganautReward.SetActive(true);
            TokenAdd.enabled = true;
            TokenAdd.GetComponent<I2.Loc.Localize>().SetTerm("Menu/SheepGarage/Unlocked!");
            Invoke("AnimationDone", .5f);
        }
    }

    /// <summary>
    /// Shows one golden pig, or Placement.PiggyShot pigs, for a day-5-or-later daily. The title is
    /// built from a literal English string with the day number, not through the Localize component.
    /// </summary>
    public void DailyRewardPig() {
        DailyTextObj.SetActive(false);
        BGColored.color = new Color32(32, 218, 2, 255);
        IsGolden = true;
        PiggyTitle.text = "Daily " + GameMemory.DailyLvl + " Completed!";
        PigObj.renderer.material = Golden;
        PrePanel.SetActive(true);
        PreText1.enabled = true;
        PreText2.enabled = true;
        PreItem.enabled = true;
        PreItemPos.enabled = true;
        PreText1.PlayForward();
        PreText2.PlayForward();
        PreItem.PlayForward();
        PreItemPos.PlayForward();
        PigObj.renderer.enabled = true;
        CanClick = true;
        PigButton.SetActive(true);
        AmountOfPigs = Placement.PiggyShot;
        SoundMusic.PlayEffect(SoundMusic.EffectType.PiggyUp);
    }

    /// <summary>
    /// Called once the reveal is over, as shown by EndClick and ReadyForNext. It reruns the pig
    /// while pigs remain. Otherwise it picks an exit by flag in this order: plain, rank, gifted,
    /// daily.
    /// </summary>
    public void CheckIfPig() {
        EndClick.SetActive(false);
        TokenAdd.enabled = false;
        if (ReadyForNext) {
            // For example, PiggyShot 3 gives AmountOfPigs 3. AnimationDone lowers it to 2 and then
            // 1, so two reruns happen and the third reveal exits.
            if (AmountOfPigs > 0) {
                // Rerun
                PreText1.enabled = true;
                PreText2.enabled = true;
                PreItem.enabled = true;
                PreItemPos.enabled = true;
                PreText1.PlayForward();
                PreText2.PlayForward();
                PreItem.PlayForward();
                PreItemPos.PlayForward();
                DisableHats();
                PigButton.SetActive(true);
                PostPanel.SetActive(false);
                PrePanel.SetActive(true);
                CanClick = true;
                CurHit = 0;
                PigObj.renderer.enabled = true;
            }
            else {
                // Plain exit: none of the daily, rank or gifted flags is set.
                if (!DailyRewardActivate && !RankTrackReward && !GiftedRewardExit) {
                    IsGolden = false;
                    DisableHats();
                    PostPanel.SetActive(false);
                    OnWayQuit = false;
                    CheckingBlocks.PigOn = false;
                    CurHit = 0;
                    Placement.PiggyShot = 0;
                    // Stops and clears each burst and its child systems, so no particles remain
                    // when the screen reopens.
                    foreach (ParticleSystem child in PSystems) {
                        child.Stop();
                        child.Clear(true);
                        foreach (Transform newChild in child.transform) {
                            newChild.GetComponent<ParticleSystem>().Stop();
                            newChild.GetComponent<ParticleSystem>().Clear(true);
                        }
                    }
                    // Opened from the shop outside a game: the menu that was hidden before is
                    // restored. In a game or at its end, the end-game screen opens, choosing the
                    // daily variant from Placement.PlayDaily. In any other case no menu is opened.
                    if (!GUIMaster.CurrentlyIngame && !GUIMaster.CurrentlyEndGameMenu && GUIMaster.IsShopPiggy) {
                        MasterMenu.EnableMenu(GUIMaster.LastMenuDisabled);
                        GUIMaster.IsShopPiggy = false;
                    }
                    else if (GUIMaster.CurrentlyIngame || GUIMaster.CurrentlyEndGameMenu) {
                        if (Placement.PlayDaily) {
                            MasterMenu.MenuOpen(GUIMaster.Menus.EndGameDaily);
                        }
                        else {
                            MasterMenu.MenuOpen(GUIMaster.Menus.EndGame);
                        }
                    }

                    gameObject.SetActive(false);
                }
                else if (RankTrackReward) {
                    // Rank-track exit: the flag is cleared and the screen closes without opening a
                    // menu.
                    RankTrackReward = false;
                    IsGolden = false;
                    DisableHats();
                    PostPanel.SetActive(false);
                    OnWayQuit = false;
                    CheckingBlocks.PigOn = false;
                    CurHit = 0;
                    Placement.PiggyShot = 0;
                    foreach (ParticleSystem child in PSystems) {
                        child.Stop();
                        child.Clear(true);
                        foreach (Transform newChild in child.transform) {
                            newChild.GetComponent<ParticleSystem>().Stop();
                            newChild.GetComponent<ParticleSystem>().Clear(true);
                        }
                    }
                    gameObject.SetActive(false);
                }
                else if (GiftedRewardExit) {
                    // Gifted exit: also hides the pre panel, since a Gold Piggy gift may have left
                    // it showing.
                    GiftedRewardExit = false;
                    IsGolden = false;
                    DisableHats();
                    PrePanel.SetActive(false);
                    PostPanel.SetActive(false);
                    OnWayQuit = false;
                    CheckingBlocks.PigOn = false;
                    CurHit = 0;
                    Placement.PiggyShot = 0;
                    foreach (ParticleSystem child in PSystems) {
                        child.Stop();
                        child.Clear(true);
                        foreach (Transform newChild in child.transform) {
                            newChild.GetComponent<ParticleSystem>().Stop();
                            newChild.GetComponent<ParticleSystem>().Clear(true);
                        }
                    }
                    gameObject.SetActive(false);
                }
                else {
                    // Remaining case is the daily exit: every entry flag is reset and the screen
                    // returns to the main menu and opens the Daily menu.
                    TextPig.gameObject.SetActive(false);
                    DailyRewardActivate = false;
                    IsGolden = false;
                    DisableHats();
                    PostPanel.SetActive(false);
                    PrePanel.SetActive(false);
                    DailyTextObj.SetActive(false);
                    CheckingBlocks.PigOn = false;
                    CurHit = 0;
                    Placement.PiggyShot = 0;
                    foreach (ParticleSystem child in PSystems) {
                        child.Stop();
                        child.Clear(true);
                        foreach (Transform newChild in child.transform) {
                            newChild.GetComponent<ParticleSystem>().Stop();
                            newChild.GetComponent<ParticleSystem>().Clear(true);
                        }
                    }
                    DailyRewardActivate = false;
                    GiftedRewardExit = false;
                    RankTrackReward = false;
                    MasterMenu.QuickMainMenu();
                    MasterMenu.MenuOpen(GUIMaster.Menus.Daily);
                    gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Hides every item, hat and gold-pile visual. It does not touch the character and vehicle
    /// rewards, which the callers hide separately. It is called before a new reward so that only
    /// one visual shows.
    /// </summary>
    void DisableHats() {
        PowerAmmoObj.SetActive(false);
        AmmoCrateObj.SetActive(false);
        ZapperObj.SetActive(false);
        PirateHatObj.SetActive(false);
        SoldierHatObj.SetActive(false);
        LadyHatObj.SetActive(false);
        TinyGoldObj.SetActive(false);
        SmallGoldObj.SetActive(false);
        MediumGoldObj.SetActive(false);
        LargeGoldObj.SetActive(false);
        VLargerGoldObj.SetActive(false);
    }

    /// <summary>
    /// Breaks the pig once per click: it rolls an outcome, grants it, fills TextPig, then starts
    /// the gold count if one is needed and schedules AnimationDone.
    /// </summary>
    public void HitPig() {
        if (CanClick) {
            // When signed in (value 1), the achievement is unlocked straight away. Otherwise its
            // id and a comma are appended to a list in PlayerPrefs.
            if (GameMemory.AndroidIsSignedIn == 1) {
                PlayGameServices.unlockAchievement("PIGGY_ACHIEVEMENT_ID", true);
            }
            else {
                PlayerPrefs.SetString("AndAchiementList", PlayerPrefs.GetString("AndAchiementList") + "PIGGY_ACHIEVEMENT_ID" + ",");
            }
            SoundMusic.PlayEffect(SoundMusic.EffectType.Piggy);
            // Stops and clears earlier bursts so that only the new one plays.
            foreach (ParticleSystem child in PSystems) {
                child.Stop();
                child.Clear(true);
                foreach (Transform newChild in child.transform) {
                    newChild.GetComponent<ParticleSystem>().Stop();
                    newChild.GetComponent<ParticleSystem>().Clear(true);
                }
            }
            if (IsGolden) {
                PSystems[1].Play();
            }
            else {
                PSystems[0].Play();
            }
            TokenAdd.enabled = false;
            PrePanel.SetActive(false);
            PostPanel.SetActive(true);
            PostText2.PlayForward();
            PostText1.PlayForward();
            PostItem.PlayForward();
            PostItemPos.PlayForward();
            GoldGained = 0;

            // Blocks repeat clicks before anything is granted.
            CanClick = false;
            PigObj.renderer.enabled = false;
            PiggyBank Pchance = PigChances.GetComponent<PiggyBank>();
            // Percent chances for each outcome. The roll below compares against running sums in
            // the order token, gold, item, and treats anything left over as gems.
            float ChangeGold = 0;
            float ChangeItem = 0;
            float ChangeToken = 0;
            float ChangeGem = 0;
            //Normal Piggy

            if (GameMemory.GMPig > 5) {
                // A GMPig above 5 uses the configured chances. Values 1 to 5 force a single
                // outcome at 100. A value of 0 or below leaves every chance at 0, so any roll ends
                // up in the gems branch.
                ChangeGold = Pchance.ChanceOfGold;
                ChangeItem = Pchance.ChanceOfItem;
                ChangeToken = Pchance.ChanceOfToken;
                ChangeGem = Pchance.ChanceOfGem;
                
                if (isAmmoCrateDaily) {
                    ChangeGold = 0;
                    ChangeItem = 0;
                    ChangeToken = 0;
                    ChangeGem = 100;
                }
            }
            else {
                if (GameMemory.GMPig == 1) {
                    ChangeGold = 0;
                    ChangeItem = 100;
                    ChangeToken = 0;
                    ChangeGem = 0;
                }
                if (GameMemory.GMPig == 2) {
                    ChangeGold = 0;
                    ChangeItem = 100;
                    ChangeToken = 0;
                    ChangeGem = 0;
                }
                if (GameMemory.GMPig == 3) {
                    ChangeGold = 0;
                    ChangeItem = 0;
                    ChangeToken = 0;
                    ChangeGem = 100;
                }
                if (GameMemory.GMPig == 4) {
                    ChangeGold = 0;
                    ChangeItem = 0;
                    ChangeToken = 100;
                    ChangeGem = 0;
                }
                if (GameMemory.GMPig == 5) {
                    ChangeGold = 100;
                    ChangeItem = 0;
                    ChangeToken = 0;
                    ChangeGem = 0;
                }
                if (GameMemory.GMPig == 6) {
                    ChangeGold = 100;
                    ChangeItem = 0;
                    ChangeToken = 0;
                    ChangeGem = 0;
                }
            }
            #region All Token Chance Change
            //Check if they have all tokens
            if (GameMemory.AllTokensCollected == 1) {
                // With all tokens collected, token drops are switched off and the split becomes 75
                // gold, 15 items and 10 gems.
                ChangeGold = 75;
                ChangeItem = 15;
                ChangeGem = 10;
                ChangeToken = 0;
                if(ChangeGem < 10) {
                    ChangeGem = 10;
                }
            }
            #endregion

            // Random.Range with int arguments excludes the upper bound, so the roll is 1 to 100.
            // With 20 token, 50 gold and 20 item, a roll of 15 gives a token, 60 gives gold, 85
            // gives an item and 95 gives gems.
            int ItemChance = UnityEngine.Random.Range(1, 101);
            if (ItemChance <= ChangeToken) {
                //Token Break
                float PirateHatChance = Pchance.CPirateHat;
                // Chance for each hat token. A hat whose collected count equals its maximum drops
                // to 0, so a finished set is not offered again.
                float SoldierHatChance = Pchance.CSoldierHat;
                float LadyHatChance = Pchance.CLadyHat;

                //Force it based on Tokens
                if(GameMemory.PirateHatCollected == GameMemory.SPirateTokenMax) {
                    PirateHatChance = 0;
                }
                if (GameMemory.SoldierHatCollected == GameMemory.SSoldierTokenMax) {
                    SoldierHatChance = 0;
                }
                if (GameMemory.LadyHatCollected == GameMemory.SLadyTokenMax) {
                    LadyHatChance = 0;
                }
                float TotalChance = 100f;
                // The total of the chances left decides how the remaining hats are boosted.
                TotalChance = SoldierHatChance + LadyHatChance + PirateHatChance;
                //Change if it is below 50%
                if (TotalChance < 50f) {
                    //100% Chance
                    if (SoldierHatChance > 0) {
                        // Example: pirate at its maximum, soldier 20 and lady 20 give a total of
                        // 40, below 50. Both become 100, so the lady test below, which comes
                        // first, always wins.
                        SoldierHatChance = 100;
                    }
                    if (PirateHatChance > 0) {
                        PirateHatChance = 100;
                    }
                    if (LadyHatChance > 0) {
                        LadyHatChance = 100;
                    }
                }
                else if (TotalChance < 90f) {
                    //50% Chance
                    if (SoldierHatChance > 0) {
                        // A total from 50 up to below 90 sets each remaining hat to 50. A total of
                        // 90 or more leaves the configured chances as they are.
                        SoldierHatChance = 50;
                    }
                    if (PirateHatChance > 0) {
                        PirateHatChance = 50;
                    }
                    if (LadyHatChance > 0) {
                        LadyHatChance = 50;
                    }
                }

                TextPig.gameObject.SetActive(true);
                TextPig.enabled = true;
                // Separate 1 to 100 roll for the hat. Each test below compares it against a
                // running sum of the chances.
                int TokenPigChance = UnityEngine.Random.Range(1, 101);
                TextPig.color = Pchance.TokenColor;
                // Because && binds tighter than ||, lady wins if the roll is within its chance, or
                // if soldier and pirate are both 0 even when lady is 0 as well. Example: lady 30,
                // pirate 30, soldier 30 and a roll of 45 fail here and pick pirate below.
                if (TokenPigChance <= LadyHatChance && LadyHatChance >= 1f || SoldierHatChance == 0 && PirateHatChance == 0) { //Dufflewools Hat:
                    TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/PiggyBankRewards/DufflewoolsHat");
                    LadyHatObj.SetActive(true);
                    if (IsGolden) {
                        // A golden pig calls GetToken twice and shows "2 x". A normal pig calls it
                        // once. Each hat branch passes its own fixed argument to GetToken.
                        int AmountT = 2;
                        for (int i = 0; i < AmountT; i++) {
                            GameMemory.GetToken(2);
                        }
                        TextPig.text = AmountT + " x " + TextPig.text;
                    }
                    else {
                        GameMemory.GetToken(2);
                        TextPig.text = "1 x " + TextPig.text;
                    }
                    PostText2.gameObject.SetActive(true);
                    TokenAdd.gameObject.SetActive(true);
                    TokenAdd.enabled = true;
                    // Shows owned/total for this hat from GameMemory, read after the grant.
                    TokenAdd.GetComponent<I2.Loc.Localize>().SetTerm("Menu/PiggyBank/xcollected");
                    TokenAdd.text = TokenAdd.text.Replace("{OWNED_TOKENS}", GameMemory.LadyHatCollected.ToString());
                    TokenAdd.text = TokenAdd.text.Replace("{TOTAL_TOKENS}", GameMemory.SLadyTokenMax.ToString());
                }
                else if (TokenPigChance <= LadyHatChance + PirateHatChance && PirateHatChance >= 1f || SoldierHatChance == 0 && LadyHatChance == 0) { // Blackhawks
                    // Pirate wins on a roll up to lady plus pirate, or when soldier and lady are
                    // both 0.
                    TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/PiggyBankRewards/BlackhatsHat");
                    PirateHatObj.SetActive(true);
                    if (IsGolden) {
                        int AmountT = 2;
                        for (int i = 0; i < AmountT; i++) {
                            GameMemory.GetToken(1);
                        }
                        TextPig.text = AmountT + " x " + TextPig.text;
                    }
                    else {
                        GameMemory.GetToken(1);
                        TextPig.text = "1 x " + TextPig.text;
                    }
                    TokenAdd.gameObject.SetActive(true);
                    TokenAdd.enabled = true;
                    TokenAdd.GetComponent<I2.Loc.Localize>().SetTerm("Menu/PiggyBank/xcollected");
                    TokenAdd.text = TokenAdd.text.Replace("{OWNED_TOKENS}", GameMemory.PirateHatCollected.ToString());
                    TokenAdd.text = TokenAdd.text.Replace("{TOTAL_TOKENS}", GameMemory.SPirateTokenMax.ToString());
                 
                }
                else if (TokenPigChance <= SoldierHatChance + PirateHatChance + LadyHatChance && SoldierHatChance >= 1f || PirateHatChance == 0 && LadyHatChance == 0) { // Dark Division Elite
                    // Soldier wins on a roll up to the full sum, or when pirate and lady are both
                    // 0.
                    TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/PiggyBankRewards/Soldier Helmet");
                    SoldierHatObj.SetActive(true);
                    if (IsGolden) {
                        int AmountT = 2;
                        for (int i = 0; i < AmountT; i++) {
                            GameMemory.GetToken(3);
                        }
                        TextPig.text = AmountT + " x " + TextPig.text;
                    }
                    else {
                        TextPig.text = "1 x " + TextPig.text;
                        GameMemory.GetToken(3);
                    }
                    TokenAdd.gameObject.SetActive(true);
                    TokenAdd.enabled = true;
                    TokenAdd.GetComponent<I2.Loc.Localize>().SetTerm("Menu/PiggyBank/xcollected");
                    TokenAdd.text = TokenAdd.text.Replace("{OWNED_TOKENS}", GameMemory.SoldierHatCollected.ToString());
                    TokenAdd.text = TokenAdd.text.Replace("{TOTAL_TOKENS}", GameMemory.SSoldierTokenMax.ToString());
          
                }
                else { // Extra Golds :D
                    // Reached when the roll is above every hat threshold, for example 95 against a
                    // sum of 90. The reward becomes tiny gold, or 2000 for a golden pig.
                    TextPig.color = Pchance.GoldColor;
                    GoldCountUp = true;
                    if (IsGolden) {
                        LargeGoldObj.SetActive(true);
                        GoldGained = 2000;
                    }
                    else {
                        TinyGoldObj.SetActive(true);
                        GoldGained = UnityEngine.Random.Range(Pchance.TinyGoldAmount[0], Pchance.TinyGoldAmount[1]);
                    }
                }
            }
            else if (ItemChance <= ChangeGold + ChangeToken) {
                //Gold Break
                TextPig.gameObject.SetActive(true);
                // Gold outcome: a second roll picks the pile size. Every pile sets GoldCountUp, so
                // the count-up starts after the roll.
                GoldGained = 0;
                // Tiny Small Medium Large VLarge
                float TinyPile = Pchance.CTinyGoldPile;
                float SmallPile = Pchance.CSmallGoldPile;
                float MediumPile = Pchance.CMediumGoldPile;
                float LargePile = Pchance.CLargeGoldPile;
                float VLargePile = Pchance.CVLargeGoldPile;

                TextPig.color = Pchance.GoldColor;

                // Compared against running sums of the pile chances. The ranges use the int
                // Random.Range, so the upper entry of each amount array is never drawn.
                int GoldPigChance = UnityEngine.Random.Range(1, 101);
                // A golden pig shows the large pile and gives 2000 for every pile except the very
                // large one.
                if (GoldPigChance <= TinyPile) { // Bag Of Coin
                    GoldCountUp = true;
                    if (IsGolden) {
                        LargeGoldObj.SetActive(true);
                        GoldGained = 2000;
                    }
                    else {
                        TinyGoldObj.SetActive(true);
                        GoldGained = UnityEngine.Random.Range(Pchance.TinyGoldAmount[0], Pchance.TinyGoldAmount[1]);
                    }
                }
                else if (GoldPigChance <= TinyPile + SmallPile) { // Chest Of Itemzzz
                    GoldCountUp = true;
                    if (IsGolden) {
                        LargeGoldObj.SetActive(true);
                        GoldGained = 2000;
                    }
                    else {
                        SmallGoldObj.SetActive(true);
                        GoldGained = UnityEngine.Random.Range(Pchance.SmallGoldAmount[0], Pchance.SmallGoldAmount[1]);
                    }
                }
                else if (GoldPigChance <= TinyPile + SmallPile + MediumPile) { // Sack of Gold
                    GoldCountUp = true;
                    if (IsGolden) {
                        LargeGoldObj.SetActive(true);
                        GoldGained = 2000;
                    }
                    else {
                        GoldGained = UnityEngine.Random.Range(Pchance.MediumGoldAmount[0], Pchance.MediumGoldAmount[1]);
                        MediumGoldObj.SetActive(true);
                    }
                }
                else if (GoldPigChance <= TinyPile + SmallPile + MediumPile + LargePile) { // Bag of Gold
                    GoldCountUp = true;
                    if (IsGolden) {
                        LargeGoldObj.SetActive(true);
                        GoldGained = 2000;
                    }
                    else {
                        LargeGoldObj.SetActive(true);
                        GoldGained = UnityEngine.Random.Range(Pchance.LargeGoldAmount[0], Pchance.LargeGoldAmount[1]);
                    }
                }
                else if (GoldPigChance <= TinyPile + SmallPile + MediumPile + LargePile + VLargePile) { // AHA TREASURE!
                    // The very large pile is the only one where a golden pig gives 3000.
                    VLargerGoldObj.SetActive(true);
                    GoldCountUp = true;
                    if (IsGolden) {
                        GoldGained = 3000;
                    }
                    else {
                        GoldGained = UnityEngine.Random.Range(Pchance.VLargeGoldAmount[0], Pchance.VLargeGoldAmount[1]);
                    }
                }
                else { // None Of The Above
                    // A roll above the sum of all five piles falls back to a tiny pile.
                    TinyGoldObj.SetActive(true);
                    GoldCountUp = true;
                    if (IsGolden) {
                        GoldGained = 2000;
                    }
                    else {
                        GoldGained = UnityEngine.Random.Range(Pchance.TinyGoldAmount[0], Pchance.TinyGoldAmount[1]);
                    }
                }
            }
            else if (ItemChance <= ChangeGold + ChangeToken + ChangeItem) {
                //Items
                TextPig.gameObject.SetActive(true);
                // Item outcome: the zapper chance is tested first, and anything else gives a power
                // shot.
                float ChangeZap = Pchance.CZapper;
                float ChangePow = Pchance.CPowerShot;

                // With GMPig 3 or an ammo-crate daily, both chances are 0. Since the roll is at
                // least 1, the power shot branch below runs.
                if (GameMemory.GMPig == 3 || isAmmoCrateDaily) {
                    isAmmoCrateDaily = false;
                    ChangeZap = 0;
                    ChangePow = 0;
                }

                //Normal Piggy
                if (GameMemory.GMPig == 2) {
                    ChangeZap = 100;
                    ChangePow = 0;
                }
                // GMPig 2 forces a zapper and GMPig 1 forces a power shot.
                if (GameMemory.GMPig == 1) {
                    ChangeZap = 0;
                    ChangePow = 100;
                    //Must make Chance
                    if(ChangePow < 100f) {
                        ChangePow = 100f;
                    }
                }
                // Example: ChangeZap 40 with a roll of 40 gives a zapper, while 41 gives a power
                // shot.
                int ItemPigChance = UnityEngine.Random.Range(1, 101);
                if (ItemPigChance <= ChangeZap) {
                    TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/ShopItems/Zapper");
                    ZapperObj.SetActive(true);
                    if (IsGolden) {
                        int AmountT = 2;
                        GameMemory.BuyMetalAway(AmountT);
                        TextPig.text = AmountT + " x " + TextPig.text;
                    }
                    else {
                        TextPig.text = "1 x " + TextPig.text;
                        GameMemory.BuyMetalAway(1);
                    }
                    // Change Shoppy
                    MasterMenu.MetalZappersOwned.text = GameMemory.MetalAway.ToString();
                }
                else {
                    TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/ShopItems/Power Shot");
                    PowerAmmoObj.SetActive(true);
                    if (IsGolden) {
                        int AmountT = 2;
                        GameMemory.BuyPowerAmmo(AmountT);
                        TextPig.text = AmountT + " x " + TextPig.text;
                    }
                    else {
                        TextPig.text = "1 x " + TextPig.text;
                        GameMemory.BuyPowerAmmo(1);
                    }
                    // Change Shoppy
                    MasterMenu.PowerShotsOwned.text = GameMemory.PowerAmmo.ToString();
                }
                TextPig.color = Pchance.ItemColor;
            }
            else {
                //Bug Gems
                AmmoCrateObj.SetActive(true);
                // Gem outcome: 3 gems with the plural term for a golden pig, and 1 gem with the
                // singular term otherwise.
                if (IsGolden) {
                    int AmountT = 3;
                    if (AmountT <= 1) // 1 gem, plural 
                        TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/PiggyBankRewards/Gem");
                    else
                        TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/PiggyBankRewards/Gems");
                    GameMemory.FoundBug(AmountT);
                    TextPig.text = AmountT + " x " + TextPig.text;
                }
                else {
                    TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/PiggyBankRewards/Gem");
                    TextPig.text = "1 x " + TextPig.text;
                    GameMemory.FoundBug(1);
                }
                TextPig.color = Pchance.ItemColor;
            }

            ShowOff = true;

            // The placeholder and count are reset before SetTerm writes the GoldLoot text, so the
            // first tick finds {GOLD_LOOT}.
            if (GoldCountUp) {
                ReplacingThis = "{GOLD_LOOT}";
                GoldCurCount = 0;
                GoldCountUp = false;
                TextPig.GetComponent<I2.Loc.Localize>().SetTerm("Items/PiggyBankRewards/GoldLoot");
                InvokeRepeating("GoldCounting", 0f, .05f);
            }
            // Scheduled once per break. It ends the reveal and lets CheckIfPig continue.
            Invoke("AnimationDone", .5f);
        }
    }
    /// <summary>
    /// Counts the label up on a 0.05 s repeat. Each tick writes the current count in place of the
    /// previous figure and then adds GoldGained/40, or at least 1. For 1500 the step is 37: tick 41
    /// writes 1480, and tick 42 clamps to 1500, cancels the repeat, credits the coins and writes
    /// 1500.
    /// </summary>
    void GoldCounting() {
        NumberFormatInfo nfi = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
        nfi.NumberGroupSeparator = ".";
        nfi.NumberDecimalDigits = 0;

        // The end check comes before the write, so the final tick always shows the exact total
        // rather than an overshoot such as 1517.
        if (GoldCurCount >= GoldGained) { //Exit
            GoldCurCount = GoldGained;
            CancelInvoke("GoldCounting");
            // Credits only a non-zero total. While GiftedRewardExit is set, it credits only when
            // IsGolden is true.
            if (GoldGained != 0 && (!GiftedRewardExit || IsGolden)) {
                GameMemory.FreeCoin(GoldGained);
            }
        }
        // Swaps the previous figure in the label for the new one. The first tick swaps the
        // {GOLD_LOOT} placeholder set by the caller.
        string Changeing = TextPig.text;
        string Replaced = GoldCurCount.ToString();
        Changeing = Changeing.Replace(ReplacingThis, Replaced);
        // Remembers the text just written so the next tick can find and replace it.
        ReplacingThis = Replaced;
        TextPig.text = Changeing;
        // Math.Max keeps the step at least 1, so totals under 40 still finish. For example, 25
        // gold counts 0, 1, 2 and so on up to 25.
        GoldCurCount += Mathf.Max(1, (int)(GoldGained / 40f));
    }
    /// <summary>
    /// Runs 0.5 s after a reward is shown. It uses up one pig, hides the pig button and shows
    /// EndClick so CheckIfPig can act.
    /// </summary>
    void AnimationDone() {
        // Can go below zero when the run started at 0, which CheckIfPig still handles as no pigs
        // left.
        AmountOfPigs--;
        PigButton.SetActive(false);
        EndClick.SetActive(true);
        ShowOff = false;
        ReadyForNext = true;
    }
}
