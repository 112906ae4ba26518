/*
 * Runs a five-vehicle selection screen. On enable it reads the last used index from GameMemory and
 * calls a pair of handlers for it. The first handler springs the scroll panel to a fixed position.
 * The second sets the localized description, places a fresh copy of the chosen character in that
 * vehicle's holder and calls SelectWagon. SelectWagon turns ownership flags into canSelect, canBuy
 * and priceChar, and AlterButton lays out the button and price objects from them. Selector acts on
 * those flags: it selects an owned vehicle, buys one with coins, or unlocks index 4 by level, an
 * earlier payment or 800 BugsDetected, then saves and logs an analytics event.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;

public class PanelSelecedTest : MonoBehaviour
{
	public GUIMaster MasterMenu;
    public SpringPanel SPtween;
    public GameObject UPanelDrag;
    /// <summary>
    /// Vehicle models, indexed 0..4 like Num; at most one is left active by EnableOne and the
    /// detail handlers.
    /// </summary>
    public GameObject[] WagonToShow;
    public GameObject[] WagonToShowCharHolder;
    /// <summary>
    /// Index of the vehicle being viewed, 0..4; the detail handlers set it before SelectWagon,
    /// which reads it through AlterButton and Selector.
    /// </summary>
    public int Num;
    /// <summary>
    /// Static copy of Num, rewritten by every detail handler.
    /// </summary>
    public static int CurNum;
    public UILabel WagonDescription;
    public string[] WagonNames;
    /// <summary>
    /// The character copy spawned into a holder; each detail handler destroys the previous one
    /// first, so only one copy exists at a time.
    /// </summary>
    private GameObject P;
    /// <summary>
    /// Per-vehicle objects indexed like Num; OnEnable hides all of them, and the handlers re-enable
    /// the one for WagonChosen.CurWagonSelected, not the viewed index.
    /// </summary>
    public GameObject[] flysets;
    /// <summary>
    /// Per-vehicle panels that the detail handlers toggle directly; the deferred EnableOne path
    /// leaves them untouched.
    /// </summary>
    public GameObject[] WagonPanels;
    public UILabel WagonCost;
    public UISprite CoinToShow;
    /// <summary>
    /// Coin price of the viewed vehicle, set by SelectWagon only on its canBuy branches and spent
    /// by Selector.
    /// </summary>
    private int priceChar;
    private int CurWagonSelected;
    /// <summary>
    /// canSelect and canBuy are never both true after SelectWagon; when both are false the viewed
    /// vehicle is the one already selected.
    /// </summary>
    private bool canSelect;
    private bool canBuy;
    public UISprite Button;
    public UILabel Selected;
    public GameObject SelectBut;
    public GameObject PriceUnlock;
    public GameObject PrickUnlockText;
    public GameObject UnlockBut;
    public GameObject FreeAtLvl;
    public GameObject GemUnlock;

    /// <summary>
    /// Static prices that SelectWagon copies into priceChar, matched by index: 1 to TrainCost, 2 to
    /// CarCost, 3 and 4 to TankCost.
    /// </summary>
    public static int TankCost;
    public static int CarCost;
    public static int TrainCost;

    public string BragWagon;
    public string BragTrain;
    public string BragCar;
    public string BragTank;
    public string BragJugga;

    private string UrlTrain;
    private string UrlCar;
    private string UrlTank;

    public GameObject Cam3D;
    public GameObject NewCarBought;
    public TweenScale NewCarBounce;

    /// <summary>
    /// C1B to C4B are shown after a purchase: index 1 shows C2B, 2 shows C3B, 3 shows C1B and 4
    /// shows C4B; UnBrag hides all of them.
    /// </summary>
    public GameObject C1B;
    public GameObject C2B;
    public GameObject C3B;
    public GameObject C4B;

    /// <summary>
    /// Label whose localized text tryPing reads to build the share message.
    /// </summary>
    public UILabel FBTrans;

    /// <summary>
    /// Set true by OnEnable and cleared by the first detail handler, so only that first call defers
    /// showing the model.
    /// </summary>
    private bool firstWait;

    /// <summary>
    /// Runs the scroll handler and the detail handler for Num; a Num outside 0..4 matches no case,
    /// so nothing changes on screen.
    /// </summary>
    public void CaseSelect() {
        switch (Num) {
            case 0: 
                OnClickWOne();
                OnClickWOneD();
                break;
            case 1:
                OnClickWTwo();
                OnClickWTwoD();
                break;
            case 2:
                OnClickWThree();
                OnClickWThreeD();
                break;
            case 3:
                OnClickWFour();
                OnClickWFourD();
                break;
            case 4:
                OnClickWFive();
                OnClickWFiveD();
                break;
        }
    }

    /// <summary>
    /// Hides every flyset first, because the detail handlers only ever turn one on and never clear
    /// the others. Example: LastWagonUsed 2 leads to OnClickWThree and OnClickWThreeD, with
    /// EnableOne deferred by 0.1 s.
    /// </summary>
    void OnEnable() {
        Num = GameMemory.LastWagonUsed;
        for (int i = 0; i < flysets.Length; i++) {
            flysets[i].SetActive(false);
        }
        firstWait = true;
        CaseSelect();
    }

    /// <summary>
    /// Cancels a pending EnableOne so the model it would show cannot come back 0.1 s after being
    /// hidden.
    /// </summary>
    public void DisableALL() {
        WagonToShow[Num].SetActive(false);
        CancelInvoke("EnableOne");
    }

    /// <summary>
    /// Called by name through Invoke, so the method name and the string must match. It reads Num
    /// when it runs, not when it was scheduled.
    /// </summary>
    public void EnableOne() {
        for (int i = 0; i < WagonToShow.Length; i++) {
            WagonToShow[i].SetActive(false);
        }
        WagonToShow[Num].SetActive(true);
    }

	/// <summary>
	/// Detail handler for index 0; the other four repeat these steps with their own holder, index
	/// and description term.
	/// </summary>
	public void OnClickWOneD()
    {
        WagonDescription.GetComponent<Localize>().SetTerm("Items/Vehicles/Old Lucky", null);
        // Shows the flyset of the vehicle that is selected in WagonChosen, which can differ from
        // the one being viewed.
        flysets[WagonChosen.CurWagonSelected].SetActive(true);
        if (P != null)
        {
            Destroy(P);
        }
        // Copies the character prefab from CharacterSelect.CCS and puts it on layer 29 under
        // holder 0, flipped 180 degrees on X.
        P = (GameObject)Instantiate(CharacterSelect.CCS);
        P.layer = 29;
        P.transform.parent = this.WagonToShowCharHolder[0].transform;
        P.transform.localPosition = Vector3.zero;
        P.transform.localEulerAngles = new Vector3(180f, 0f, 0f);
        // Scale depends on CharacterSelect.CCSNUM: 0 gives 1, 2 gives (0.275, 0.275, 1.5), 4 gives
        // 1.1, and any other value gives 0.5.
        if (CharacterSelect.CCSNUM == 0)
        {
            P.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else if (CharacterSelect.CCSNUM == 2)
        {
            P.transform.localScale = new Vector3(0.275f, 0.275f, 1.5f);
        }
        else if (CharacterSelect.CCSNUM == 4)
        {
            P.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
        else
        {
            P.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        // Num has to be set before SelectWagon, because AlterButton and Selector read this.Num to
        // choose the index-4 layout and actions.
        this.Num = 0;
        CurNum = this.Num;
        this.SelectWagon(this.Num);
        // The first call after enabling leaves the model to EnableOne 0.1 s later. Later calls
        // hide every model and panel and then show index 0 at once.
        if (firstWait)
        {
            firstWait = false;
            Invoke("EnableOne", 0.1f);
        }
        else
        {
            for (int i = 0; i < this.WagonToShow.Length; i++)
            {
                this.WagonToShow[i].SetActive(false);
            }
            this.WagonToShow[0].SetActive(true);
            for (int i2 = 0; i2 < this.WagonPanels.Length; i2++)
            {
                this.WagonPanels[i2].SetActive(false);
            }
            this.WagonPanels[0].SetActive(true);
        }
    }

    /// <summary>
    /// Points the SpringPanel at a fixed x per vehicle (439.5, 407.5, 354.5, 313.5 and 477.5 for
    /// indices 0 to 4, y 30) and enables it so it springs there.
    /// </summary>
    public void OnClickWOne()
    {
        this.SPtween.target = new Vector3(439.5f, 30f, 0f);
        this.SPtween.enabled = true;
    }

    /// <summary>
    /// Detail handler for index 1, using holder 1 and its own description term; the steps match
    /// OnClickWOneD.
    /// </summary>
    public void OnClickWTwoD()
    {
        WagonDescription.GetComponent<Localize>().SetTerm("Items/Vehicles/Farmland Express", null);
        flysets[WagonChosen.CurWagonSelected].SetActive(true);
        if (P != null)
        {
            Destroy(P);
        }
        P = (GameObject)Instantiate(CharacterSelect.CCS);
        P.layer = 29;
        P.transform.parent = this.WagonToShowCharHolder[1].transform;
        P.transform.localPosition = Vector3.zero;
        P.transform.localEulerAngles = new Vector3(180f, 0f, 0f);
        if (CharacterSelect.CCSNUM == 0)
        {
            P.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else if (CharacterSelect.CCSNUM == 2)
        {
            P.transform.localScale = new Vector3(0.275f, 0.275f, 1.5f);
        }
        else if (CharacterSelect.CCSNUM == 4)
        {
            P.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
        else
        {
            P.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        this.Num = 1;
        CurNum = this.Num;
        this.SelectWagon(this.Num);
        if (firstWait)
        {
            firstWait = false;
            Invoke("EnableOne", 0.1f);
        }
        else
        {
            for (int i = 0; i < this.WagonToShow.Length; i++)
            {
                this.WagonToShow[i].SetActive(false);
            }
            this.WagonToShow[1].SetActive(true);
            for (int i2 = 0; i2 < this.WagonPanels.Length; i2++)
            {
                this.WagonPanels[i2].SetActive(false);
            }
            this.WagonPanels[1].SetActive(true);
        }
    }

    /// <summary>
    /// Scroll handler for index 1.
    /// </summary>
    public void OnClickWTwo()
    {
        this.SPtween.target = new Vector3(407.5f, 30f, 0f);
        this.SPtween.enabled = true;
    }

    /// <summary>
    /// Detail handler for index 2, using holder 2 and its own description term.
    /// </summary>
    public void OnClickWThreeD()
    {
        WagonDescription.GetComponent<Localize>().SetTerm("Items/Vehicles/Red Bandit", null);
        flysets[WagonChosen.CurWagonSelected].SetActive(true);
        if (P != null)
        {
            Destroy(P);
        }
        P = (GameObject)Instantiate(CharacterSelect.CCS);
        P.layer = 29;
        P.transform.parent = this.WagonToShowCharHolder[2].transform;
        P.transform.localPosition = Vector3.zero;
        P.transform.localEulerAngles = new Vector3(180f, 0f, 0f);
        if (CharacterSelect.CCSNUM == 0)
        {
            P.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else if (CharacterSelect.CCSNUM == 2)
        {
            P.transform.localScale = new Vector3(0.275f, 0.275f, 1.5f);
        }
        else if (CharacterSelect.CCSNUM == 4)
        {
            P.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
        else
        {
            P.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        this.Num = 2;
        CurNum = this.Num;
        this.SelectWagon(this.Num);
        if (firstWait)
        {
            firstWait = false;
            Invoke("EnableOne", 0.1f);
        }
        else
        {
            for (int i = 0; i < this.WagonToShow.Length; i++)
            {
                this.WagonToShow[i].SetActive(false);
            }
            this.WagonToShow[2].SetActive(true);
            for (int i2 = 0; i2 < this.WagonPanels.Length; i2++)
            {
                this.WagonPanels[i2].SetActive(false);
            }
            this.WagonPanels[2].SetActive(true);
        }
    }

    /// <summary>
    /// Scroll handler for index 2.
    /// </summary>
    public void OnClickWThree()
    {
        this.SPtween.target = new Vector3(354.5f, 30f, 0f);
        this.SPtween.enabled = true;
    }

    /// <summary>
    /// Detail handler for index 3, using holder 3 and its own description term.
    /// </summary>
    public void OnClickWFourD()
    {
        WagonDescription.GetComponent<Localize>().SetTerm("Items/Vehicles/Blockhunter", null);
        flysets[WagonChosen.CurWagonSelected].SetActive(true);
        if (P != null)
        {
            Destroy(P);
        }
        P = (GameObject)Instantiate(CharacterSelect.CCS);
        P.layer = 29;
        P.transform.parent = this.WagonToShowCharHolder[3].transform;
        P.transform.localPosition = Vector3.zero;
        P.transform.localEulerAngles = new Vector3(180f, 0f, 0f);
        if (CharacterSelect.CCSNUM == 0)
        {
            P.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else if (CharacterSelect.CCSNUM == 2)
        {
            P.transform.localScale = new Vector3(0.275f, 0.275f, 1.5f);
        }
        else if (CharacterSelect.CCSNUM == 4)
        {
            P.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
        else
        {
            P.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        this.Num = 3;
        CurNum = this.Num;
        this.SelectWagon(this.Num);
        if (firstWait)
        {
            firstWait = false;
            Invoke("EnableOne", 0.1f);
        }
        else
        {
            for (int i = 0; i < this.WagonToShow.Length; i++)
            {
                this.WagonToShow[i].SetActive(false);
            }
            this.WagonToShow[3].SetActive(true);
            for (int i2 = 0; i2 < this.WagonPanels.Length; i2++)
            {
                this.WagonPanels[i2].SetActive(false);
            }
            this.WagonPanels[3].SetActive(true);
        }
    }

    /// <summary>
    /// Scroll handler for index 3.
    /// </summary>
    public void OnClickWFour()
    {
        this.SPtween.target = new Vector3(313.5f, 30f, 0f);
        this.SPtween.enabled = true;
    }

    /// <summary>
    /// Detail handler for index 4, using holder 4 and its own description term; it indexes through
    /// this.Num, which holds 4 here.
    /// </summary>
    public void OnClickWFiveD()
    {
        WagonDescription.GetComponent<Localize>().SetTerm("Items/Vehicles/Juggernaut", null);
        flysets[WagonChosen.CurWagonSelected].SetActive(true);
        if (P != null)
        {
            Destroy(P);
        }
        P = (GameObject)Instantiate(CharacterSelect.CCS);
        P.layer = 29;
        P.transform.parent = this.WagonToShowCharHolder[4].transform;
        P.transform.localPosition = Vector3.zero;
        P.transform.localEulerAngles = new Vector3(180f, 0f, 0f);
        if (CharacterSelect.CCSNUM == 0)
        {
            P.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else if (CharacterSelect.CCSNUM == 2)
        {
            P.transform.localScale = new Vector3(0.275f, 0.275f, 1.5f);
        }
        else if (CharacterSelect.CCSNUM == 4)
        {
            P.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
        else
        {
            P.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        this.Num = 4;
        CurNum = this.Num;
        this.SelectWagon(this.Num);
        if (firstWait)
        {
            firstWait = false;
            Invoke("EnableOne", 0.1f);
        }
        else
        {
            for (int i = 0; i < this.WagonToShow.Length; i++)
            {
                this.WagonToShow[i].SetActive(false);
            }
            // this.Num equals 4 here, so this is the same as the literal index used by the other
            // handlers.
            this.WagonToShow[this.Num].SetActive(true);
            for (int i2 = 0; i2 < this.WagonPanels.Length; i2++)
            {
                this.WagonPanels[i2].SetActive(false);
            }
            this.WagonPanels[this.Num].SetActive(true);
        }
    }

    /// <summary>
    /// Scroll handler for index 4.
    /// </summary>
    public void OnClickWFive()
    {
        this.SPtween.target = new Vector3(477.5f, 30f, 0f);
        this.SPtween.enabled = true;
    }

    /// <summary>
    /// For each index, sets no flags if it is already selected, canSelect if it is owned (index 0
    /// always counts as owned), and otherwise canBuy with a price. Example: C = 2, selection 0,
    /// CarBought 0 gives the coin icon, canBuy true and priceChar = CarCost. Any C outside 0..4
    /// returns before AlterButton runs, so the old layout stays except that FreeAtLvl is hidden.
    /// </summary>
    private void SelectWagon(int C)
    {
        // Hidden up front so the label only appears for index 4 while JugganautBought is 0.
        FreeAtLvl.SetActive(false);
        if (C == 0)
        {
            if (WagonChosen.CurWagonSelected == C)
            {
                this.CoinToShow.gameObject.SetActive(false);
                this.canSelect = false;
                this.canBuy = false;
            }
            else
            {
                this.CoinToShow.gameObject.SetActive(false);
                this.canSelect = true;
                this.canBuy = false;
            }
        }
        else if (C == 1)
        {
            if (WagonChosen.CurWagonSelected == C)
            {
                this.CoinToShow.gameObject.SetActive(false);
                this.canSelect = false;
                this.canBuy = false;
            }
            else if (GameMemory.TrainBought == 1)
            {
                this.CoinToShow.gameObject.SetActive(false);
                this.canSelect = true;
                this.canBuy = false;
            }
            else
            {
                this.CoinToShow.gameObject.SetActive(true);
                this.canSelect = false;
                this.canBuy = true;
                this.priceChar = PanelSelecedTest.TrainCost;
            }
        }
        else if (C == 2)
        {
            if (WagonChosen.CurWagonSelected == C)
            {
                this.CoinToShow.gameObject.SetActive(false);
                this.canSelect = false;
                this.canBuy = false;
            }
            else if (GameMemory.CarBought == 1)
            {
                this.CoinToShow.gameObject.SetActive(false);
                this.canSelect = true;
                this.canBuy = false;
            }
            else
            {
                this.CoinToShow.gameObject.SetActive(true);
                this.canSelect = false;
                this.canBuy = true;
                this.priceChar = PanelSelecedTest.CarCost;
            }
        }
        else if (C == 3)
        {
            if (WagonChosen.CurWagonSelected == C)
            {
                this.CoinToShow.gameObject.SetActive(false);
                this.canSelect = false;
                this.canBuy = false;
            }
            else if (GameMemory.TankBought == 1)
            {
                this.CoinToShow.gameObject.SetActive(false);
                this.canSelect = true;
                this.canBuy = false;
            }
            else
            {
                this.CoinToShow.gameObject.SetActive(true);
                this.canSelect = false;
                this.canBuy = true;
                this.priceChar = PanelSelecedTest.TankCost;
            }
        }
        else if (C == 4)
        {
            if (GameMemory.JugganautBought == 0)
            {
                FreeAtLvl.SetActive(true);
                FreeAtLvl.GetComponent<Localize>().SetTerm("Menu/SheepGarage/FREE at level X!", null);
                // Puts "50" into the {LEVEL_NUMBERS} placeholder, matching the level threshold
                // that AlterButton and Selector check for index 4.
                FreeAtLvl.GetComponent<UILabel>().text = FreeAtLvl.GetComponent<UILabel>().text.Replace("{LEVEL_NUMBERS}", "50");
            }
            if (WagonChosen.CurWagonSelected == C)
            {
                this.CoinToShow.gameObject.SetActive(false);
                this.canSelect = false;
                this.canBuy = false;
            }
            else if (GameMemory.JugganautBought == 1)
            {
                this.CoinToShow.gameObject.SetActive(false);
                this.canSelect = true;
                this.canBuy = false;
            }
            else
            {
                this.CoinToShow.gameObject.SetActive(true);
                this.canSelect = false;
                this.canBuy = true;
                this.priceChar = PanelSelecedTest.TankCost;
            }
        }
        else
        {
            return;
        }
        this.AlterButton();
    }

    /// <summary>
    /// Checks the cases in order: already selected, selectable, buyable. A purchase saves the game
    /// only after the coins are spent, the vehicle is marked bought and it is set as the selection.
    /// </summary>
    private void Selector()
    {
        // Pressing on the current selection only restores the Selected layout and changes no saved
        // state.
        if (WagonChosen.CurWagonSelected == this.Num)
        {
            this.Button.enabled = false;
            this.WagonCost.gameObject.SetActive(false);
            this.Selected.gameObject.SetActive(true);
            this.Selected.GetComponent<Localize>().SetTerm("Menu/SheepGarage/Selected", null);
            this.SelectBut.gameObject.SetActive(true);
            this.CoinToShow.gameObject.SetActive(false);
        }
        else if (this.canSelect)
        {
            this.Button.enabled = false;
            this.CoinToShow.gameObject.SetActive(false);
            WagonChosen.SetWagon(this.Num);
            for (int i = 0; i < this.flysets.Length; i++)
            {
                this.flysets[i].SetActive(false);
            }
            this.flysets[this.Num].SetActive(true);
            this.WagonCost.gameObject.SetActive(false);
            this.Selected.gameObject.SetActive(true);
            this.Selected.GetComponent<Localize>().SetTerm("Menu/SheepGarage/Selected", null);
            this.SelectBut.gameObject.SetActive(true);
            SoundMusic.PlayEffect(SoundMusic.EffectType.BuyVehicle);
        }
        else if (this.canBuy)
        {
            // Coin purchase needs ReadCoin() >= priceChar, and index 4 is excluded, so index 4 is
            // never paid for in coins. Example: 5000 coins and a price of 3000 leave 2000 after
            // UseCoin.
            if (GameMemory.ReadCoin() >= this.priceChar && this.Num != 4)
            {
                this.SelectBut.gameObject.SetActive(true);
                GameMemory.GMBuyWagon++;
                GameMemory.UseCoin(this.priceChar);
                GameMemory.BuyWagon(this.Num);
                WagonChosen.SetWagon(this.Num);
                for (int i = 0; i < this.flysets.Length; i++)
                {
                    this.flysets[i].SetActive(false);
                }
                this.flysets[this.Num].SetActive(true);
                this.CoinToShow.gameObject.SetActive(false);
                this.WagonCost.gameObject.SetActive(false);
                this.Button.enabled = false;
                this.Selected.gameObject.SetActive(true);
                this.Selected.GetComponent<Localize>().SetTerm("Menu/SheepGarage/Selected", null);
                this.SelectBut.gameObject.SetActive(true);
                this.canSelect = false;
                this.canBuy = false;
                C1B.SetActive(false);
                C2B.SetActive(false);
                C3B.SetActive(false);
                C4B.SetActive(false);
                if (this.Num == 1)
                {
                    C2B.SetActive(true);
                }
                else if (this.Num == 2)
                {
                    C3B.SetActive(true);
                }
                else if (this.Num == 3)
                {
                    C1B.SetActive(true);
                }
                // Cam3D stays hidden while the NewCarBought bounce plays; UnBrag turns it back on.
                Cam3D.SetActive(false);
                this.NewCarBounce.ResetToBeginning();
                this.NewCarBought.SetActive(true);
                this.NewCarBounce.Play(true);
                SoundMusic.PlayEffect(SoundMusic.EffectType.UseGold);
                SoundMusic.PlayEffect(SoundMusic.EffectType.ClaimStar);
                GameMemory.SaveTheGame();
                // This local dictionary named P hides the field P within the block; the spawned
                // character is not affected.
                Dictionary<string, string> P = new Dictionary<string, string>() {
					{"Character",WagonNames[this.Num]},
					{"Gold Left",GameMemory.Coins.ToString()},
					{"Current Level",GameMemory.CurrentMissionLvl.ToString()},
					{"Current Gems",GameMemory.BugsDetected.ToString()},
					{"Purchases With","Gold"}
				};
                Prime31.FlurryAnalytics.logEvent("Vehicle Bought", P);
            }
            else if (this.Num == 4)
            {
                if (GameMemory.CurrentMissionLvl >= 50 || GameMemory.BugsDetected >= 800 || GameMemory.JugganautPaid == 1)
                {
                    bool flag = false;
                    // The 800 are taken only when neither the level nor an earlier payment
                    // qualifies. Example: level 30, unpaid, 900 held means FixBugs(800) runs and
                    // flag is set. At level 55 with 900 held, nothing is taken.
                    if (GameMemory.CurrentMissionLvl < 50 && GameMemory.JugganautPaid != 1 && GameMemory.BugsDetected >= 800)
                    {
                        GameMemory.FixBugs(800);
                        flag = true;
                    }
                    GemUnlock.SetActive(false);
                    FreeAtLvl.SetActive(false);
                    SelectBut.gameObject.SetActive(true);
                    GameMemory.GMBuyWagon++;
                    GameMemory.BuyWagon(this.Num);
                    WagonChosen.SetWagon(this.Num);
                    for (int i = 0; i < this.flysets.Length; i++)
                    {
                        this.flysets[i].SetActive(false);
                    }
                    this.flysets[this.Num].SetActive(true);
                    this.CoinToShow.gameObject.SetActive(false);
                    this.WagonCost.gameObject.SetActive(false);
                    this.PriceUnlock.SetActive(false);
                    this.PrickUnlockText.SetActive(false);
                    this.UnlockBut.SetActive(false);
                    this.Button.enabled = false;
                    this.Selected.gameObject.SetActive(true);
                    this.Selected.GetComponent<Localize>().SetTerm("Menu/SheepGarage/Selected", null);
                    this.SelectBut.gameObject.SetActive(true);
                    this.canSelect = false;
                    this.canBuy = false;
                    C1B.SetActive(false);
                    C2B.SetActive(false);
                    C3B.SetActive(false);
                    C4B.SetActive(true);
                    Cam3D.SetActive(false);
                    this.NewCarBounce.ResetToBeginning();
                    this.NewCarBought.SetActive(true);
                    this.NewCarBounce.Play(true);
                    SoundMusic.PlayEffect(SoundMusic.EffectType.UseGold);
                    SoundMusic.PlayEffect(SoundMusic.EffectType.ClaimStar);
                    GameMemory.SaveTheGame();
                    // flag picks the analytics label: "Gems" when the 800 were taken, "Rank"
                    // otherwise, which covers both the level and the earlier-payment unlocks.
                    if (!flag)
                    {
                        Dictionary<string, string> P = new Dictionary<string, string>() {
						{"Character",WagonNames[this.Num]},
						{"Gold Left",GameMemory.Coins.ToString()},
						{"Current Level",GameMemory.CurrentMissionLvl.ToString()},
						{"Current Gems",GameMemory.BugsDetected.ToString()},
						{"Purchases With","Rank"}
					};
                        Prime31.FlurryAnalytics.logEvent("Vehicle Bought", P);
                    }
                    else
                    {
                        Dictionary<string, string> P = new Dictionary<string, string>() {
						{"Character",WagonNames[this.Num]},
						{"Gold Left",GameMemory.Coins.ToString()},
						{"Current Level",GameMemory.CurrentMissionLvl.ToString()},
						{"Current Gems",GameMemory.BugsDetected.ToString()},
						{"Purchases With","Gems"}
					};
                        Prime31.FlurryAnalytics.logEvent("Vehicle Bought", P);
                    }
                }
                else
                {
                    // Too few for index 4: shows the shortage for 800 and logs the current counts.
                    this.MasterMenu.HasTooFewGems(800);
                    Dictionary<string, string> P = new Dictionary<string, string>() {
						{"Gems Needed","800"},
						{"Current Gems",GameMemory.BugsDetected.ToString()},
						{"Current Level",GameMemory.CurrentMissionLvl.ToString()}
					};
                    Prime31.FlurryAnalytics.logEvent("Cant afford juggernaut", P);
                }
            }
            else
            {
                // Any other purchase that cannot be afforded opens the GOGChoser menu without
                // spending anything.
                this.MasterMenu.MenuOpen(GUIMaster.Menus.GOGChoser);
            }
        }
    }

    /// <summary>
    /// Undoes the purchase popup: hides all four C*B objects and NewCarBought, and brings back the
    /// Cam3D that Selector hid.
    /// </summary>
    private void UnBrag()
    {
        C3B.SetActive(false);
        C4B.SetActive(false);
        C2B.SetActive(false);
        C1B.SetActive(false);
        NewCarBought.SetActive(false);
        Cam3D.SetActive(true);
    }

    /// <summary>
    /// Polls both pings once per frame and stops when either finishes or the 10-second budget,
    /// counted down by deltaTime, runs out.
    /// </summary>
    System.Collections.IEnumerator tryPing(UnityEngine.Ping RPing, UnityEngine.Ping TPing)
    {
        float MaxWait = 10f;
        bool loadtrial = false;
        while (!loadtrial && !RPing.isDone && !TPing.isDone)
        {
            if (RPing.isDone)
            {
                loadtrial = RPing.isDone;
            }
            if (TPing.isDone)
            {
                loadtrial = TPing.isDone;
            }
            if (MaxWait <= 0f)
            {
                loadtrial = true;
            }
            MaxWait -= Time.deltaTime;
            yield return null;
        }
        // Either ping that finished with a time above -1 marks the internet as reachable; if
        // neither did, HasInternet stays false and no dialog opens.
        if (RPing.isDone && RPing.time > -1 || TPing.isDone && TPing.time > -1)
        {
            Loads.HasInternet = true;
            string ChosenBrag = string.Empty;
            string ChosenUrl = string.Empty;
            FBTrans.GetComponent<Localize>().SetTerm("Other/Facebook/FBunlockBrag", null);
            // The share text is the localized label text with {ITEM} replaced by WagonNames[Num];
            // the image is chosen by Num.
            ChosenBrag = FBTrans.text;
            ChosenBrag = ChosenBrag.Replace("{ITEM}", WagonNames[Num]);
            if (Num == 0)
            {
                ChosenUrl = "http://www.games-cdn.example/BlockAmok/FB/Brag/FB_Brag_Vehicle_BlockhunterMk1.png";
            }
            else if (Num == 1)
            {
                ChosenUrl = "http://www.games-cdn.example/BlockAmok/FB/Brag/FB_Brag_Vehicle_FarmlandExpress.png";
            }
            else if (Num == 2)
            {
                ChosenUrl = "http://www.games-cdn.example/BlockAmok/FB/Brag/FB_Brag_Vehicle_RedBandit.png";
            }
            else if (Num == 3)
            {
                ChosenUrl = "http://www.games-cdn.example/BlockAmok/FB/Brag/FB_Brag_Vehicle_BlockhunterMk1.png";
            }
            else if (Num == 4)
            {
                ChosenUrl = "http://www.games-cdn.example/BlockAmok/FB/Brag/FB_Brag_Juggernaut.png";
            }
            Dictionary<string, object> param = new Dictionary<string, object>()
			{
				{"contentURL", "http://facebook.com/BlockAmok"},
				{"title", "Block Amok"},
				{"imageURL", ChosenUrl},
				{"description", ChosenBrag}
			};
            Prime31.FacebookAndroid.showFacebookShareDialog(param);
        }
    }

    /// <summary>
    /// Clears HasInternet before pinging so it only turns true after a reply in tryPing; both Loads
    /// hosts are tried at once.
    /// </summary>
    private void Brag()
    {
        Loads.HasInternet = false;
        Ping RPing = new Ping(Loads.AlterPing);
        Ping TPing = new Ping(Loads.AlterPingMain);
        StartCoroutine(tryPing(RPing, TPing));
    }

    /// <summary>
    /// Called by name 1 s after the inventory query; it shows AndroidBuy.ULJUGG2015 if the query
    /// succeeded and "-" otherwise.
    /// </summary>
    private void PriceToLabelCar()
    {
        if (AndroidBuy.QuerySucceeded)
        {
            PriceUnlock.GetComponent<UILabel>().text = AndroidBuy.ULJUGG2015;
        }
        else
        {
            PriceUnlock.GetComponent<UILabel>().text = "-";
        }
    }

    /// <summary>
    /// Hides the unlock-price objects first, then builds one of three layouts from canSelect and
    /// canBuy; it must run after SelectWagon has set those flags and Num.
    /// </summary>
    private void AlterButton()
    {
        PriceUnlock.SetActive(false);
        PrickUnlockText.SetActive(false);
        if (this.canSelect)
        {
            this.GemUnlock.SetActive(false);
            this.Selected.gameObject.SetActive(true);
            this.Selected.GetComponent<Localize>().SetTerm("Menu/SheepGarage/Select", null);
            this.WagonCost.gameObject.SetActive(false);
            UnlockBut.SetActive(false);
            this.Button.enabled = true;
            this.SelectBut.gameObject.SetActive(false);
        }
        else if (this.canBuy)
        {
            // Index 4 never shows a coin price. If the level is 50 or more, or it was already
            // paid, the unlock button appears; otherwise the 800 gem price does.
            if (this.Num == 4)
            {
                this.WagonCost.gameObject.SetActive(false);
                this.CoinToShow.gameObject.SetActive(false);
                if (GameMemory.CurrentMissionLvl >= 50 || GameMemory.JugganautPaid == 1)
                {
                    this.CoinToShow.gameObject.SetActive(false);
                    this.Button.enabled = true;
                    this.UnlockBut.SetActive(true);
                    this.Selected.gameObject.SetActive(false);
                    this.SelectBut.gameObject.SetActive(false);
                }
                else
                {
                    GemUnlock.SetActive(true);
                    this.Selected.gameObject.SetActive(false);
                    this.SelectBut.gameObject.SetActive(false);
                    PriceUnlock.SetActive(true);
                    PrickUnlockText.SetActive(true);
                    PriceUnlock.GetComponent<UILabel>().text = "800";
                    // When the price label holds fewer than 2 characters, queries store inventory
                    // for the listed product ids and fills the label 1 s later through
                    // PriceToLabelCar.
                    if (PriceUnlock.GetComponent<UILabel>().text.Length < 2)
                    {
                        string[] Backup = new string[]
						{
							"gdd2014",
							"gdd2014b",
							"adremove2014",
							"adremove2014b",
							"bgpp2014",
							"bgpp2014b",
							"mgpp2014",
							"mgpp2014b",
							"oggp2014",
							"oggp2014b",
							"pgpp2014",
							"pgpp2014b",
							"sgpp2014",
							"sgpp2014b",
							"sb12014",
							"sb12014b",
							"igac2014",
							"igac2014b",
							"igac2t2014",
							"igac2t2014b",
							"igac3t2014",
							"igac3t2014b",
							"igz2014",
							"igz2014b",
							"igz2014t2",
							"igz2014t2b",
							"igz2014t3",
							"igz2014t3b",
							"igps",
							"igpsb",
							"igps2t",
							"igps2tb",
							"igps3t",
							"igps3tb",
							"ulabra2015",
							"ulshad2015",
							"uljugg2015",
							"gemtier1ba",
							"gemtier2ba",
							"gemtier3ba",
							"gemtier4ba",
							"gemtier5ba"
						};
                        Prime31.GoogleIAB.queryInventory(Backup);
                        Invoke("PriceToLabelCar", 1f);
                    }
                    this.Button.enabled = true;
                }
            }
            else
            {
                this.GemUnlock.SetActive(false);
                UnlockBut.SetActive(false);
                this.CoinToShow.gameObject.SetActive(true);
                // Formats the price from a cloned invariant culture with "." between thousands and
                // no decimals, so a priceChar of 15000 shows as "15.000".
                System.Globalization.NumberFormatInfo numberFormat = (System.Globalization.NumberFormatInfo)System.Globalization.CultureInfo.InvariantCulture.NumberFormat.Clone();
                numberFormat.NumberGroupSeparator = ".";
                numberFormat.NumberDecimalDigits = 0;
                this.Selected.gameObject.SetActive(false);
                this.Selected.GetComponent<Localize>().SetTerm("Menu/SheepGarage/Select", null);
                this.SelectBut.gameObject.SetActive(false);
                this.WagonCost.text = this.priceChar.ToString("n", numberFormat);
                this.WagonCost.gameObject.SetActive(true);
                this.Button.enabled = true;
            }
        }
        else
        {
            // Neither flag is set, meaning this is the current selection: the button is disabled
            // and Selected is shown.
            this.GemUnlock.SetActive(false);
            PriceUnlock.SetActive(false);
            PrickUnlockText.SetActive(false);
            UnlockBut.SetActive(false);
            this.Button.enabled = false;
            this.WagonCost.gameObject.SetActive(false);
            this.Selected.gameObject.SetActive(true);
            this.Selected.GetComponent<Localize>().SetTerm("Menu/SheepGarage/Selected", null);
            this.SelectBut.gameObject.SetActive(true);
        }
    }
}
