/*
 * Runs a character-picking panel: a spring tween scrolls a strip of characters, a preview shows
 * one character's model, name and perk, and one action button either selects an owned character or
 * unlocks a new one. Each character has a pair of handlers: a scroll method that moves the strip
 * and a detail method that updates Num, the static CurCharSelected and the preview, then calls
 * SetInfoChar. SetInfoChar sets canSelect, canBuy and priceChar, and AlterButton lays out the
 * matching cost widgets. Selector, the button action, reads those flags to select, or to charge
 * coins, tokens or gems through GameMemory, save, log an analytics event and play a celebration.
 * OnEnable restores the last used character by running CaseSelect for that index.
 */
using System;
using Prime31;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;
using System.Globalization;

using UnityEngine;
/// <summary>
/// Num, CurCharSelected and CharacterSelect.CCSNUM index SheepToShow, PerkToShow, flysets and
/// CharNames directly. The detail methods reach index 10, so each of these arrays needs at least
/// eleven entries. Nothing here clamps an index.
/// </summary>
public class PanelSelecedChar : MonoBehaviour
{
    /// <summary>
    /// Each scroll method sets this tween's target to a fixed x position for its character and
    /// enables the tween so it moves the strip there.
    /// </summary>
    public SpringPanel SPtween;
    public GameObject UPanelDrag;
    public UIPanel MuPanel;
    public UILabel CharName;
    /// <summary>
    /// Preview objects, one per character index. After EnableOne or a detail method has run, only
    /// the entry at Num is meant to be active.
    /// </summary>
    public GameObject[] SheepToShow;
    /// <summary>
    /// Static index of the character shown in the panel, from 0 to 10. Only the detail methods set
    /// it. Selector and PriceToLabelSheep read it and compare it with CharacterSelect.CCSNUM, which
    /// marks the character currently in use.
    /// </summary>
    public static int CurCharSelected;
    /// <summary>
    /// One perk display per character. Each detail method hides them all and then shows only the
    /// one for its own index.
    /// </summary>
    public GameObject[] PerkToShow;
    public UILabel CharDescription;
    /// <summary>
    /// Markers indexed by character. The detail methods switch on the marker for
    /// CharacterSelect.CCSNUM. When a character is selected or bought, Selector turns every marker
    /// off and then turns on the one for CurCharSelected, so exactly one stays lit.
    /// </summary>
    public GameObject[] flysets;
    public string[] CharDescriptions;
    /// <summary>
    /// Display names by index. Brag uses them for the share text, and every purchase event puts
    /// them in the "Character" parameter.
    /// </summary>
    public string[] CharNames;
    public UISprite Button;
    /// <summary>
    /// Coin price of the character being shown. SetInfoChar assigns it only on its buy branches, so
    /// on the other branches it keeps the last assigned value. AlterButton formats it for the coin
    /// label, and Selector compares it with the coin balance.
    /// </summary>
    int priceChar;
    /// <summary>
    /// SetInfoChar sets this flag and canBuy together. If both are false, the shown character is
    /// the one in use, and AlterButton and Selector then show the "Selected" state.
    /// </summary>
    bool canSelect;
    bool canBuy;
    public UISprite CoinToShow;
    public UISprite PiggyToShow;
    /// <summary>
    /// Celebration objects for a new character. Selector shows C(n+1)B for character n, for example
    /// C10B for index 9. UnBrag hides them all again.
    /// </summary>
    public GameObject C1B;
    public GameObject C2B;
    public GameObject C3B;
    public GameObject C4B;
    public GameObject C5B;
    public GameObject C6B;
    public GameObject C7B;
    public GameObject C8B;
    public GameObject C9B;
    public GameObject C10B;
    public GameObject C11B;
    /// <summary>
    /// Hidden while a purchase celebration plays and shown again by UnBrag.
    /// </summary>
    public GameObject Cam3D;
    public TweenScale NewCharBounce;
    public GameObject NewCharBought;
    /// <summary>
    /// Static coin prices read by SetInfoChar: GirlCost for index 1, CupCakeCost for 2,
    /// ConstructCost for 3, WoolskyCost for 4 and VikingCost for 5. Indexes 6 to 10 get a fixed 500
    /// instead.
    /// </summary>
    public static int ConstructCost;
    public static int GirlCost;
    public static int VikingCost;
    public static int CupCakeCost;
    public static int WoolskyCost;
    public GUIMaster MasterMenu;
    /// <summary>
    /// OnEnable sets this flag to true, and the first detail method after that clears it. That
    /// first call delays showing the preview by 0.1 s through EnableOne. Later calls show the
    /// preview at once.
    /// </summary>
    private bool firstWait;
    public UILabel SelectLabel;
    public GameObject CoinCost;
    public GameObject SelectButton;
    public GameObject PriceUnlock;
    public GameObject PrickUnlockText;
    public GameObject UnlockBut;
    public GameObject FreeAtLvl;
    public GameObject GemUnlock;

    /// <summary>
    /// Index of the character in the preview. The initializer value 4 only matters for the first
    /// OnEnable, which hides SheepToShow[Num] before replacing Num with GameMemory.LastCharUsed.
    /// </summary>
    public int Num = 4;
    public GameObject TokenCost;
    public UILabel CoinCostTxt;
    public UILabel TokenCostTxt;
    public UILabel TokenTxt1;
    public UILabel TokenTxt2;
    public UILabel TokenUnlockTxt;
    /// <summary>
    /// CaseSelect sets this to true before it calls a scroll and detail pair. The detail method
    /// resets it to false, so it stays true only while that pair is running.
    /// </summary>
    public static bool CaseSelected;


    /// <summary>
    /// Runs the scroll method and then the detail method for the current Num, moving the strip and
    /// filling in the details. Any Num outside 0..10 matches no case, and then only the coin icon
    /// is switched on. The coin icon is shown first because AlterButton may hide it again for the
    /// character already in use.
    /// </summary>
    public void CaseSelect()
    {
        CoinToShow.gameObject.SetActive(true);
        switch (Num)
        {
            case 0:
                CaseSelected = true;
                OnClickWOne();
                OnClickWOneD();

                break;
            case 1:
                CaseSelected = true;
                OnClickWTwo();
                OnClickWTwoD();
                break;
            case 2:
                CaseSelected = true;
                OnClickWThree();
                OnClickWThreeD();
                break;
            case 3:
                CaseSelected = true;
                OnClickWFour();
                OnClickWFourD();
                break;
            case 4:
                CaseSelected = true;
                OnClickWFive();
                OnClickWFiveD();
                break;
            case 5:
                CaseSelected = true;
                OnClickWSix();
                OnClickWSixD();
                break;
            case 6:
                CaseSelected = true;
                OnClickWSeven();
                OnClickWSevenD();
                break;
            case 7:
                CaseSelected = true;
                OnClickWEight();
                OnClickWEightD();
                break;
            case 8:
                CaseSelected = true;
                OnClickWNine();
                OnClickWNineD();
                break;
            case 9:
                CaseSelected = true;
                OnClickWTen();
                OnClickWTenD();
                break;
            case 10:
                CaseSelected = true;
                OnClickWEleven();
                OnClickWElevenD();
                break;

        }
    }

    /// <summary>
    /// Ends the purchase celebration that Selector starts. It hides all eleven celebration objects
    /// and the NewCharBought panel, then re-enables the 3D camera that Selector turned off.
    /// </summary>
    void UnBrag()
    {
        C10B.SetActive(false);
        C11B.SetActive(false);

        C9B.SetActive(false);
        C8B.SetActive(false);

        C7B.SetActive(false);
        C6B.SetActive(false);
        C5B.SetActive(false);
        C4B.SetActive(false);
        C3B.SetActive(false);
        C2B.SetActive(false);
        C1B.SetActive(false);
        NewCharBought.SetActive(false);
        Cam3D.SetActive(true);
    }
    /// <summary>
    /// Used only as a source of localized text: Brag sets its Localize term and then reads the
    /// label text in the current language.
    /// </summary>
    public UILabel FBTrans;
    /// <summary>
    /// Clears Loads.HasInternet, then starts two pings to addresses held in Loads. The coroutine
    /// sets HasInternet again only if a reply arrives.
    /// </summary>
    void Brag()
    {
        Loads.HasInternet = false;
        Ping RPing = new Ping(Loads.AlterPing);
        Ping TPing = new Ping(Loads.AlterPingMain);
        StartCoroutine(tryPing(RPing, TPing));
    }

    /// <summary>
    /// Polls the two pings once per frame. When either ping finishes or the timeout passes, it
    /// opens the share dialog with a text and image for the current Num, but only if a ping got a
    /// reply.
    /// </summary>
    IEnumerator tryPing(Ping RPing, Ping TPing)
    {

        // The budget is in seconds of frame time. At 60 fps, 10 s is about 600 iterations.
        float MaxWait = 10;
        bool loadtrial = false;
        // The loop keeps running only while both pings are still pending and the timeout flag is
        // unset. If either ping is already done on entry, the body never runs.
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
            //check if time has run out
            if (MaxWait <= 0f)
            {
                loadtrial = true;
            }

            // Frame time is subtracted after the check. Once MaxWait reaches zero, the flag ends
            // the loop on the next test.
            MaxWait -= Time.deltaTime;
            yield return null;
        }

        // && binds tighter than ||, so each ping is judged on its own: it counts if it is done and
        // its time is not -1. Unity's Ping reports -1 when no reply arrived.
        if (RPing.isDone && RPing.time > -1 || TPing.isDone && TPing.time > -1)
        {
            Loads.HasInternet = true;
            string ChosenBrag = "";
            string ChosenUrl = "";


            // Setting the term first is what makes FBTrans.text hold the localized sentence. The
            // {ITEM} placeholder in it is then replaced with the character's name.
            FBTrans.GetComponent<Localize>().SetTerm("Other/Facebook/FBunlockBrag");
            ChosenBrag = FBTrans.text;
            ChosenBrag = ChosenBrag.Replace("{ITEM}", CharNames[Num]);

            // Picks a share image by Num for indexes 1 to 10. Index 0 matches no branch, so
            // ChosenUrl keeps its initial value.
            if (Num == 1)
            {
                ChosenUrl = "http://www.sheepstudio.example/BlockAmok/FB/Brag/FB_Brag_Sheep_Daisy.png";
            }
            else if (Num == 2)
            {
                ChosenUrl = "http://www.sheepstudio.example/BlockAmok/FB/Brag/FB_Brag_Sheep_ClaraCupcake.png";
            }
            else if (Num == 3)
            {
                ChosenUrl = "http://www.sheepstudio.example/BlockAmok/FB/Brag/FB_Brag_Sheep_Lambton.png";
            }
            else if (Num == 4)
            {
                ChosenUrl = "http://www.sheepstudio.example/BlockAmok/FB/Brag/FB_Brag_Sheep_WoolGreatzky.png";
            }
            else if (Num == 5)
            {
                ChosenUrl = "http://www.sheepstudio.example/BlockAmok/FB/Brag/FB_Brag_Sheep_ThorTunderfluff.png";
            }
            else if (Num == 6)
            {
                ChosenUrl = "http://www.sheepstudio.example/BlockAmok/FB/Brag/FB_Brag_Sheep_LadyDufflewool.png";
            }
            else if (Num == 7)
            {
                ChosenUrl = "http://www.sheepstudio.example/BlockAmok/FB/Brag/FB_Brag_Sheep_SgtMcFluff.png";
            }
            else if (Num == 8)
            {
                ChosenUrl = "http://www.sheepstudio.example/BlockAmok/FB/Brag/FB_Brag_Sheep_BlackhatBilly.png";
            }
            else if (Num == 9)
            {
                ChosenUrl = "http://www.sheepstudio.example/BlockAmok/FB/Brag/FB_Brag_Abralamb.png";
            }
            else if (Num == 10)
            {
                ChosenUrl = "http://www.sheepstudio.example/BlockAmok/FB/Brag/FB_Brag_Shadowhoof.png";
            }
            // Share parameters for the Facebook share dialog on Android: a content link, a title,
            // the image chosen above and the localized brag sentence.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("contentURL", "http://social.example/BlockAmok");
            parameters.Add("title", "Block Amok");
            parameters.Add("imageURL", ChosenUrl);
            parameters.Add("description", ChosenBrag);
            FacebookAndroid.showFacebookShareDialog(parameters);

        }
    }


    /// <summary>
    /// Hides the preview at the old Num before Num is replaced. Otherwise that preview would stay
    /// visible next to the new one. All flyset markers are cleared here, and the detail method that
    /// CaseSelect calls lights the marker for CharacterSelect.CCSNUM again.
    /// </summary>
    void OnEnable()
    {
        SheepToShow[Num].SetActive(false);
        Num = GameMemory.LastCharUsed;
        for (int i = 0; i < flysets.Length; i++)
        {
            flysets[i].SetActive(false);
        }
        firstWait = true;
        CaseSelect();
    }


    /// <summary>
    /// Detail method for index 0. All eleven detail methods follow the same order: set
    /// CurCharSelected, light the in-use marker, set the name term, show one perk, hide the old
    /// preview, update Num, show the new preview, then call SetInfoChar. The old preview must be
    /// hidden before Num changes, because afterwards nothing refers to the previous index.
    /// </summary>
    public void OnClickWOneD()
    {
        CaseSelected = false;
        CurCharSelected = 0;
        flysets[CharacterSelect.CCSNUM].SetActive(true);
        CharName.GetComponent<Localize>().SetTerm("Items/Characters/Sheep Fluffy");
        for (int i = 0; i < PerkToShow.Length; i++)
        {
            PerkToShow[i].SetActive(false);
        }
        PerkToShow[0].SetActive(true);
        SheepToShow[Num].SetActive(false);
        Num = 0;
        // The first call after OnEnable waits 0.1 s before showing the preview. Invoke finds
        // EnableOne by its name string, so renaming that method silently breaks the delay.
        if (firstWait)
        {
            firstWait = false;
            Invoke("EnableOne", 0.1f);
        }
        else
        {
            // PlayAnim is called before SetActive(true) in this branch. Indexes 7 to 10 skip
            // PlayAnim and only activate the preview.
            SheepToShow[Num].GetComponent<SheepAliveAnim>().PlayAnim();
            SheepToShow[Num].SetActive(true);
        }
        // The argument is CurCharSelected, which was set above to this method's index, so
        // SetInfoChar sees the same number as Num.
        SetInfoChar(CurCharSelected);
    }

    /// <summary>
    /// Scroll target for index 0. Every scroll method uses y = 31. Only x changes, from 437 for
    /// index 0 down to 120.5 for index 8, then 485 and 523.5 for indexes 9 and 10.
    /// </summary>
    public void OnClickWOne()
    {
        SPtween.target = new Vector3(437f, 31f, 0f);
        SPtween.enabled = true;
    }

    /// <summary>
    /// Detail method for index 1. It follows the same order as the index 0 method, and its cost is
    /// then decided by GameMemory.DaisyB in SetInfoChar.
    /// </summary>
    public void OnClickWTwoD()
    {
        CaseSelected = false;
        CurCharSelected = 1;
        flysets[CharacterSelect.CCSNUM].SetActive(true);
        CharName.GetComponent<Localize>().SetTerm("Items/Characters/Sheep Daisy");
        for (int i = 0; i < PerkToShow.Length; i++)
        {
            PerkToShow[i].SetActive(false);
        }
        PerkToShow[1].SetActive(true);
        SheepToShow[Num].SetActive(false);
        Num = 1;
        if (firstWait)
        {
            firstWait = false;
            Invoke("EnableOne", 0.1f);
        }
        else
        {
            SheepToShow[Num].GetComponent<SheepAliveAnim>().PlayAnim();
            SheepToShow[Num].SetActive(true);
        }
        SetInfoChar(CurCharSelected);
    }

    /// <summary>
    /// Scroll target for index 1 (x = 399).
    /// </summary>
    public void OnClickWTwo()
    {
        SPtween.target = new Vector3(399f, 31f, 0f);
        SPtween.enabled = true;
    }

    /// <summary>
    /// Detail method for index 2. Its ownership flag in SetInfoChar is GameMemory.CupCakeB.
    /// </summary>
    public void OnClickWThreeD()
    {
        CaseSelected = false;
        CurCharSelected = 2;
        flysets[CharacterSelect.CCSNUM].SetActive(true);
        CharName.GetComponent<Localize>().SetTerm("Items/Characters/Sheep Cupcake");
        for (int i = 0; i < PerkToShow.Length; i++)
        {
            PerkToShow[i].SetActive(false);
        }
        PerkToShow[2].SetActive(true);
        SheepToShow[Num].SetActive(false);
        Num = 2;
        if (firstWait)
        {
            firstWait = false;
            Invoke("EnableOne", 0.1f);
        }
        else
        {
            SheepToShow[Num].GetComponent<SheepAliveAnim>().PlayAnim();
            SheepToShow[Num].SetActive(true);
        }
        SetInfoChar(CurCharSelected);
    }
    /// <summary>
    /// Scroll target for index 2 (x = 356.5).
    /// </summary>
    public void OnClickWThree()
    {
        SPtween.target = new Vector3(356.5f, 31f, 0f);
        SPtween.enabled = true;
    }

    /// <summary>
    /// Detail method for index 3. Its ownership flag in SetInfoChar is GameMemory.LambtonB, and its
    /// price is ConstructCost.
    /// </summary>
    public void OnClickWFourD()
    {
        CaseSelected = false;
        CurCharSelected = 3;
        flysets[CharacterSelect.CCSNUM].SetActive(true);
        CharName.GetComponent<Localize>().SetTerm("Items/Characters/Sheep Lampton");
        for (int i = 0; i < PerkToShow.Length; i++)
        {
            PerkToShow[i].SetActive(false);
        }
        PerkToShow[3].SetActive(true);
        SheepToShow[Num].SetActive(false);
        Num = 3;
        if (firstWait)
        {
            firstWait = false;
            Invoke("EnableOne", 0.1f);
        }
        else
        {
            SheepToShow[Num].GetComponent<SheepAliveAnim>().PlayAnim();
            SheepToShow[Num].SetActive(true);
        }
        SetInfoChar(CurCharSelected);
    }

    /// <summary>
    /// Scroll target for index 3 (x = 317).
    /// </summary>
    public void OnClickWFour()
    {
        SPtween.target = new Vector3(317f, 31f, 0f);
        SPtween.enabled = true;
    }
    /// <summary>
    /// Detail method for index 4. Its ownership flag is GameMemory.WoolskyB, and its price is
    /// WoolskyCost.
    /// </summary>
    public void OnClickWFiveD()
    {
        CaseSelected = false;
        CurCharSelected = 4;
        flysets[CharacterSelect.CCSNUM].SetActive(true);
        CharName.GetComponent<Localize>().SetTerm("Items/Characters/Sheep Woolzky");
        for (int i = 0; i < PerkToShow.Length; i++)
        {
            PerkToShow[i].SetActive(false);
        }
        PerkToShow[4].SetActive(true);
        SheepToShow[Num].SetActive(false);
        Num = 4;
        if (firstWait)
        {
            firstWait = false;
            Invoke("EnableOne", 0.1f);
        }
        else
        {
            SheepToShow[Num].GetComponent<SheepAliveAnim>().PlayAnim();
            SheepToShow[Num].SetActive(true);
        }
        SetInfoChar(CurCharSelected);
    }

    /// <summary>
    /// Scroll target for index 4 (x = 275.5).
    /// </summary>
    public void OnClickWFive()
    {
        SPtween.target = new Vector3(275.5f, 31f, 0f);
        SPtween.enabled = true;
    }

    /// <summary>
    /// Detail method for index 5. Its ownership flag is GameMemory.ThorB, and its price is
    /// VikingCost.
    /// </summary>
    public void OnClickWSixD()
    {
        CaseSelected = false;
        CurCharSelected = 5;
        flysets[CharacterSelect.CCSNUM].SetActive(true);
        CharName.GetComponent<Localize>().SetTerm("Items/Characters/Sheep Thunderfluff");
        for (int i = 0; i < PerkToShow.Length; i++)
        {
            PerkToShow[i].SetActive(false);
        }
        PerkToShow[5].SetActive(true);
        SheepToShow[Num].SetActive(false);
        Num = 5;
        if (firstWait)
        {
            firstWait = false;
            Invoke("EnableOne", 0.1f);
        }
        else
        {
            SheepToShow[Num].GetComponent<SheepAliveAnim>().PlayAnim();
            SheepToShow[Num].SetActive(true);
        }
        SetInfoChar(CurCharSelected);
    }

    /// <summary>
    /// Scroll target for index 5 (x = 237.5).
    /// </summary>
    public void OnClickWSix()
    {
        SPtween.target = new Vector3(237.5f, 31f, 0f);
        SPtween.enabled = true;
    }
    /// <summary>
    /// Detail method for index 6, the first of the three token-unlocked characters.
    /// </summary>
    public void OnClickWSevenD()
    {
        CaseSelected = false;
        // Only the detail methods for 6, 7 and 8 change the token icon sprite. The other methods
        // leave the last sprite in place, but AlterButton shows TokenCost only for these three
        // indexes.
        TokenCost.GetComponent<UISprite>().spriteName = "LadyHat_icon";
        CurCharSelected = 6;
        flysets[CharacterSelect.CCSNUM].SetActive(true);
        CharName.GetComponent<Localize>().SetTerm("Items/Characters/Sheep Lady Dufflewool");
        for (int i = 0; i < PerkToShow.Length; i++)
        {
            PerkToShow[i].SetActive(false);
        }
        PerkToShow[6].SetActive(true);
        SheepToShow[Num].SetActive(false);
        Num = 6;
        if (firstWait)
        {
            firstWait = false;
            Invoke("EnableOne", 0.1f);
        }
        else
        {
            SheepToShow[Num].GetComponent<SheepAliveAnim>().PlayAnim();
            SheepToShow[Num].SetActive(true);
        }
        SetInfoChar(CurCharSelected);
    }
    /// <summary>
    /// Scroll target for index 6 (x = 199).
    /// </summary>
    public void OnClickWSeven()
    {
        SPtween.target = new Vector3(199f, 31f, 0f);
        SPtween.enabled = true;
    }
    /// <summary>
    /// Detail method for index 7, unlocked with tokens. Unlike indexes 0 to 6, it activates the
    /// preview without calling PlayAnim.
    /// </summary>
    public void OnClickWEightD()
    {
        CaseSelected = false;
        TokenCost.GetComponent<UISprite>().spriteName = "SoldierHat_icon";
        CurCharSelected = 7;
        flysets[CharacterSelect.CCSNUM].SetActive(true);
        CharName.GetComponent<Localize>().SetTerm("Items/Characters/Sheep Mcfluff");
        for (int i = 0; i < PerkToShow.Length; i++)
        {
            PerkToShow[i].SetActive(false);
        }
        PerkToShow[7].SetActive(true);
        SheepToShow[Num].SetActive(false);
        Num = 7;
        if (firstWait)
        {
            firstWait = false;
            Invoke("EnableOne", 0.1f);
        }
        else
        {
            SheepToShow[Num].SetActive(true);
        }
        SetInfoChar(CurCharSelected);
    }

    /// <summary>
    /// Scroll target for index 7 (x = 157).
    /// </summary>
    public void OnClickWEight()
    {
        SPtween.target = new Vector3(157f, 31f, 0f);
        SPtween.enabled = true;
    }

    /// <summary>
    /// Detail method for index 8, unlocked with tokens. It activates the preview without PlayAnim.
    /// </summary>
    public void OnClickWNineD()
    {
        CaseSelected = false;
        TokenCost.GetComponent<UISprite>().spriteName = "PirateHat_icon";
        CurCharSelected = 8;
        flysets[CharacterSelect.CCSNUM].SetActive(true);
        CharName.GetComponent<Localize>().SetTerm("Items/Characters/Sheep Blackhat Billy");
        for (int i = 0; i < PerkToShow.Length; i++)
        {
            PerkToShow[i].SetActive(false);
        }
        PerkToShow[8].SetActive(true);
        SheepToShow[Num].SetActive(false);
        Num = 8;
        if (firstWait)
        {
            firstWait = false;
            Invoke("EnableOne", 0.1f);
        }
        else
        {
            SheepToShow[Num].SetActive(true);
        }
        SetInfoChar(CurCharSelected);
    }

    /// <summary>
    /// Scroll target for index 8 (x = 120.5).
    /// </summary>
    public void OnClickWNine()
    {
        SPtween.target = new Vector3(120.5f, 31f, 0f);
        SPtween.enabled = true;
    }
    /// <summary>
    /// Detail method for index 9, which unlocks by mission level, gems or an earlier store payment.
    /// </summary>
    public void OnClickWTenD()
    {
        CaseSelected = false;
        CurCharSelected = 9;
        flysets[CharacterSelect.CCSNUM].SetActive(true);
        CharName.GetComponent<Localize>().SetTerm("Items/Characters/Sheep Abralamb");
        for (int i = 0; i < PerkToShow.Length; i++)
        {
            PerkToShow[i].SetActive(false);
        }
        PerkToShow[9].SetActive(true);
        SheepToShow[Num].SetActive(false);
        Num = 9;
        if (firstWait)
        {
            firstWait = false;
            Invoke("EnableOne", 0.1f);
        }
        else
        {
            SheepToShow[Num].SetActive(true);
        }
        SetInfoChar(CurCharSelected);
    }
    /// <summary>
    /// Scroll target for index 9 (x = 485).
    /// </summary>
    public void OnClickWTen()
    {
        SPtween.target = new Vector3(485f, 31f, 0f);
        SPtween.enabled = true;
    }
    /// <summary>
    /// Detail method for index 10, which unlocks by mission level, gems or an earlier store
    /// payment.
    /// </summary>
    public void OnClickWElevenD()
    {
        CaseSelected = false;
        CurCharSelected = 10;
        flysets[CharacterSelect.CCSNUM].SetActive(true);
        CharName.GetComponent<Localize>().SetTerm("Items/Characters/Sheep Shadowhoof");
        for (int i = 0; i < PerkToShow.Length; i++)
        {
            PerkToShow[i].SetActive(false);
        }
        PerkToShow[10].SetActive(true);
        SheepToShow[Num].SetActive(false);
        Num = 10;
        if (firstWait)
        {
            firstWait = false;
            Invoke("EnableOne", 0.1f);
        }
        else
        {
            SheepToShow[Num].SetActive(true);
        }
        SetInfoChar(CurCharSelected);
    }
    /// <summary>
    /// Scroll target for index 10 (x = 523.5).
    /// </summary>
    public void OnClickWEleven()
    {
        SPtween.target = new Vector3(523.5f, 31f, 0f);
        SPtween.enabled = true;
    }

    /// <summary>
    /// First hides every cost and unlock widget, so no widget from the previous character stays
    /// visible. Then it puts the character in one of three states: in use (CCSNUM equals C), owned
    /// (its GameMemory flag is 1, so it can be selected) or not owned (it can be bought at
    /// priceChar). Example: C = 3, CCSNUM = 0 and LambtonB = 0 give canBuy = true and priceChar =
    /// ConstructCost.
    /// </summary>
    void SetInfoChar(int C)
    {
        GemUnlock.SetActive(false);
        UnlockBut.SetActive(false);
        PriceUnlock.SetActive(false);
        PrickUnlockText.SetActive(false);
        FreeAtLvl.SetActive(false);

        TokenCost.SetActive(false);
        CoinCost.SetActive(false);
        CoinCostTxt.gameObject.SetActive(false);
        TokenCostTxt.gameObject.SetActive(false);
        TokenTxt1.gameObject.SetActive(false);
        TokenTxt2.gameObject.SetActive(false);
        TokenUnlockTxt.gameObject.SetActive(false);
        PiggyToShow.gameObject.SetActive(false);
        // Index 0 has no ownership flag, so it can only be in use or selectable, never bought.
        if (C == 0)
        {
            if (CharacterSelect.CCSNUM == C)
            {
                TokenCost.SetActive(false);
                CoinCost.SetActive(false);
                canSelect = false;
                canBuy = false;
                AlterButton(C);
            }
            else
            {

                TokenCost.SetActive(false);
                CoinCost.SetActive(false);
                canSelect = true;
                canBuy = false;
                AlterButton(C);
            }
        }
        else if (C == 1)
        {
            if (CharacterSelect.CCSNUM == C)
            {
                TokenCost.SetActive(false);
                CoinCost.SetActive(false);
                canSelect = false;
                canBuy = false;
                AlterButton(C);
            }
            else
            {
                // An ownership flag counts only when it equals exactly 1. Any other value takes
                // the buy branch.
                if (GameMemory.DaisyB == 1)
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(false);
                    canSelect = true;
                    canBuy = false;
                    AlterButton(C);
                }
                else
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(true);
                    canSelect = false;
                    canBuy = true;
                    priceChar = GirlCost;
                    AlterButton(C);

                }
            }
        }
        else if (C == 2)
        {
            if (CharacterSelect.CCSNUM == C)
            {
                TokenCost.SetActive(false);
                CoinCost.SetActive(false);
                canSelect = false;
                canBuy = false;
                AlterButton(C);
            }
            else
            {
                if (GameMemory.CupCakeB == 1)
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(false);
                    canSelect = true;
                    canBuy = false;
                    AlterButton(C);
                }
                else
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(true);
                    canSelect = false;
                    canBuy = true;
                    priceChar = CupCakeCost;
                    AlterButton(C);
                }


            }
        }
        else if (C == 3)
        {
            if (CharacterSelect.CCSNUM == C)
            {
                TokenCost.SetActive(false);
                CoinCost.SetActive(false);
                canSelect = false;
                canBuy = false;
                AlterButton(C);
            }
            else
            {
                if (GameMemory.LambtonB == 1)
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(false);
                    canSelect = true;
                    canBuy = false;
                    AlterButton(C);
                }
                else
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(true);
                    canSelect = false;
                    canBuy = true;
                    priceChar = ConstructCost;
                    AlterButton(C);
                }
            }
        }
        else if (C == 4)
        {
            if (CharacterSelect.CCSNUM == C)
            {
                TokenCost.SetActive(false);
                CoinCost.SetActive(false);
                canSelect = false;
                canBuy = false;
                AlterButton(C);
            }
            else
            {
                if (GameMemory.WoolskyB == 1)
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(false);
                    canSelect = true;
                    canBuy = false;
                    AlterButton(C);
                }
                else
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(true);
                    canSelect = false;
                    canBuy = true;
                    priceChar = WoolskyCost;
                    AlterButton(C);
                }
            }
        }
        else if (C == 5)
        {
            if (CharacterSelect.CCSNUM == C)
            {
                TokenCost.SetActive(false);
                CoinCost.SetActive(false);
                canSelect = false;
                canBuy = false;
                AlterButton(C);
            }
            else
            {
                if (GameMemory.ThorB == 1)
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(false);
                    canSelect = true;
                    canBuy = false;
                    AlterButton(C);
                }
                else
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(true);
                    canSelect = false;
                    canBuy = true;
                    priceChar = VikingCost;
                    AlterButton(C);
                }
            }
        }
        else if (C == 6)
        {
            if (CharacterSelect.CCSNUM == C)
            {
                TokenCost.SetActive(false);
                CoinCost.SetActive(false);
                canSelect = false;
                canBuy = false;
                AlterButton(C);
            }
            else
            {
                if (GameMemory.LadyB == 1)
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(false);
                    canBuy = false;
                    canSelect = true;
                    AlterButton(C);
                }
                else
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(true);
                    canSelect = false;
                    canBuy = true;
                    // Indexes 6 to 8 get a fixed priceChar of 500. AlterButton does not show a
                    // coin price for them; it shows token counters instead.
                    priceChar = 500;
                    AlterButton(C);
                }
            }
        }
        else if (C == 7)
        {
            if (CharacterSelect.CCSNUM == C)
            {
                TokenCost.SetActive(false);
                CoinCost.SetActive(false);
                canSelect = false;
                canBuy = false;
                AlterButton(C);
            }
            else
            {
                if (GameMemory.SgtB == 1)
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(false);
                    canBuy = false;
                    canSelect = true;
                    AlterButton(C);
                }
                else
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(true);
                    canSelect = false;
                    canBuy = true;

                    priceChar = 500;
                    AlterButton(C);
                }
            }
        }
        else if (C == 8)
        {
            if (CharacterSelect.CCSNUM == C)
            {
                TokenCost.SetActive(false);
                CoinCost.SetActive(false);
                canSelect = false;
                canBuy = false;
                AlterButton(C);
            }
            else
            {
                if (GameMemory.BlackB == 1)
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(false);
                    canBuy = false;
                    canSelect = true;
                    AlterButton(C);
                }
                else
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(true);
                    canSelect = false;
                    canBuy = true;
                    priceChar = 500;
                    AlterButton(C);
                }
            }
        }
        else if (C == 9)
        {
            // Indexes 9 and 10 show a "free at level" note whenever the character is not owned,
            // even while it is in use. The level substituted into the text is 10 here and 30 for
            // index 10.
            if (GameMemory.FarmerB == 0)
            {
                FreeAtLvl.SetActive(true);
                FreeAtLvl.GetComponent<Localize>().SetTerm("Menu/SheepGarage/FREE at level X!");
                // The label text is read after SetTerm so that the placeholder is replaced in the
                // localized string.
                FreeAtLvl.GetComponent<UILabel>().text = FreeAtLvl.GetComponent<UILabel>().text.Replace("{LEVEL_NUMBERS}", "10");
            }
            if (CharacterSelect.CCSNUM == C)
            {
                TokenCost.SetActive(false);
                CoinCost.SetActive(false);
                canSelect = false;
                canBuy = false;
                AlterButton(C);
            }
            else
            {
                if (GameMemory.FarmerB == 1)
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(false);
                    canBuy = false;
                    canSelect = true;
                    AlterButton(C);
                }
                else
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(true);
                    canSelect = false;
                    canBuy = true;

                    priceChar = 500;
                    AlterButton(C);
                }
            }
        }
        else if (C == 10)
        {
            if (GameMemory.NinjaB == 0)
            {
                FreeAtLvl.SetActive(true);
                FreeAtLvl.GetComponent<Localize>().SetTerm("Menu/SheepGarage/FREE at level X!");
                FreeAtLvl.GetComponent<UILabel>().text = FreeAtLvl.GetComponent<UILabel>().text.Replace("{LEVEL_NUMBERS}", "30");
            }
            if (CharacterSelect.CCSNUM == C)
            {
                TokenCost.SetActive(false);
                CoinCost.SetActive(false);
                canSelect = false;
                canBuy = false;
                AlterButton(C);
            }
            else
            {
                if (GameMemory.NinjaB == 1)
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(false);
                    canBuy = false;
                    canSelect = true;
                    AlterButton(C);
                }
                else
                {
                    TokenCost.SetActive(false);
                    CoinCost.SetActive(true);
                    canSelect = false;
                    canBuy = true;
                    priceChar = 500;
                    AlterButton(C);
                }
            }
        }


    }

    /// <summary>
    /// Lays out the action area for one of three states set by SetInfoChar. canSelect shows a
    /// "Select" label. canBuy shows the price: coins, a token counter or a gem price, depending on
    /// CharInt. If both flags are false, it shows a disabled "Selected" state. canSelect is checked
    /// first, so it wins if both flags were ever true.
    /// </summary>
    void AlterButton(int CharInt)
    {
        UnlockBut.SetActive(false);
        PriceUnlock.SetActive(false);
        PrickUnlockText.SetActive(false);

        if (canSelect == true)
        {
            PiggyToShow.gameObject.SetActive(false);
            TokenCost.SetActive(false);
            CoinCost.SetActive(false);
            TokenTxt1.gameObject.SetActive(false);
            TokenTxt2.gameObject.SetActive(false);
            Button.enabled = true;
            SelectLabel.GetComponent<Localize>().SetTerm("Menu/SheepGarage/Select");
            SelectLabel.gameObject.SetActive(true);
            SelectButton.SetActive(false);
        }
        else if (canBuy == true)
        {
            TokenCost.SetActive(false);
            CoinCost.SetActive(false);
            PiggyToShow.gameObject.SetActive(false);
            SelectLabel.gameObject.SetActive(false);
            SelectButton.SetActive(false);

            PriceUnlock.SetActive(false);
            PrickUnlockText.SetActive(false);
            UnlockBut.SetActive(false);
            GemUnlock.SetActive(false);
            // Token characters show a "collected / max" counter with the piggy icon until the
            // count reaches the max. Then the counter is replaced by the unlock text.
            if (CharInt == 6)
            {
                CoinCostTxt.gameObject.SetActive(false);
                if (GameMemory.LadyHatCollected >= GameMemory.SLadyTokenMax)
                {
                    // With 3 tokens collected and a max of 5, the label reads "3 / 5". This branch
                    // runs once collected is at least the max, and it sets the text even though
                    // the counter is hidden.
                    TokenCostTxt.text = GameMemory.LadyHatCollected + " / " + GameMemory.SLadyTokenMax;
                    TokenCost.SetActive(false);
                    PiggyToShow.gameObject.SetActive(false);
                    TokenCostTxt.gameObject.SetActive(false);
                    TokenTxt1.gameObject.SetActive(false);
                    TokenTxt2.gameObject.SetActive(false);
                    TokenUnlockTxt.gameObject.SetActive(true);
                }
                else
                {
                    TokenCostTxt.text = GameMemory.LadyHatCollected + " / " + GameMemory.SLadyTokenMax;
                    PiggyToShow.gameObject.SetActive(true);
                    TokenCostTxt.gameObject.SetActive(true);
                    TokenTxt1.gameObject.SetActive(true);
                    TokenTxt2.gameObject.SetActive(true);
                    TokenUnlockTxt.gameObject.SetActive(false);
                    TokenCost.SetActive(true);
                }
                CoinCost.SetActive(false);
            }
            else if (CharInt == 8)
            {
                CoinCostTxt.gameObject.SetActive(false);
                if (GameMemory.PirateHatCollected >= GameMemory.SPirateTokenMax)
                {
                    TokenCost.SetActive(false);
                    TokenCostTxt.text = GameMemory.PirateHatCollected + " / " + GameMemory.SPirateTokenMax;
                    PiggyToShow.gameObject.SetActive(false);
                    TokenCostTxt.gameObject.SetActive(false);
                    TokenTxt1.gameObject.SetActive(false);
                    TokenTxt2.gameObject.SetActive(false);
                    TokenUnlockTxt.gameObject.SetActive(true);
                }
                else
                {
                    TokenCostTxt.text = GameMemory.PirateHatCollected + " / " + GameMemory.SPirateTokenMax;
                    PiggyToShow.gameObject.SetActive(true);
                    TokenCostTxt.gameObject.SetActive(true);
                    TokenTxt1.gameObject.SetActive(true);
                    TokenTxt2.gameObject.SetActive(true);
                    TokenUnlockTxt.gameObject.SetActive(false);
                    TokenCost.SetActive(true);
                }
                CoinCost.SetActive(false);
            }
            else if (CharInt == 7)
            {
                CoinCostTxt.gameObject.SetActive(false);
                if (GameMemory.SoldierHatCollected >= GameMemory.SSoldierTokenMax)
                {
                    TokenCost.SetActive(false);
                    TokenCostTxt.text = GameMemory.SoldierHatCollected + " / " + GameMemory.SSoldierTokenMax;
                    PiggyToShow.gameObject.SetActive(false);
                    TokenCostTxt.gameObject.SetActive(false);
                    TokenTxt1.gameObject.SetActive(false);
                    TokenTxt2.gameObject.SetActive(false);
                    TokenUnlockTxt.gameObject.SetActive(true);
                }
                else
                {
                    TokenCostTxt.text = GameMemory.SoldierHatCollected + " / " + GameMemory.SSoldierTokenMax;
                    PiggyToShow.gameObject.SetActive(true);
                    TokenCostTxt.gameObject.SetActive(true);
                    TokenTxt1.gameObject.SetActive(true);
                    TokenTxt2.gameObject.SetActive(true);
                    TokenUnlockTxt.gameObject.SetActive(false);
                    TokenCost.SetActive(true);
                }
                CoinCost.SetActive(false);
            }
            else if (CharInt == 9)//FARMER
            {
                CoinCostTxt.gameObject.SetActive(false);
                TokenCostTxt.gameObject.SetActive(false);
                TokenTxt1.gameObject.SetActive(false);
                TokenTxt2.gameObject.SetActive(false);
                PiggyToShow.gameObject.SetActive(false);
                TokenUnlockTxt.gameObject.SetActive(false);
                TokenCost.SetActive(false);
                CoinCost.SetActive(false);
                CoinCostTxt.gameObject.SetActive(false);
                // Index 9 shows the unlock button without a price once the mission level is at
                // least 10 or its paid flag is 1. Otherwise it shows the gem price widgets.
                if (GameMemory.CurrentMissionLvl >= 10 || GameMemory.FarmerBPaid == 1)
                {
                    UnlockBut.SetActive(true);
                    PriceUnlock.SetActive(false);
                    PrickUnlockText.SetActive(false);
                }
                else
                {
                    GemUnlock.SetActive(true);
                    UnlockBut.SetActive(false);
                    PriceUnlock.SetActive(true);
                    PrickUnlockText.SetActive(true);
                    // The gem price shown for index 9 is 35, the same amount that Selector checks
                    // and deducts.
                    PrickUnlockText.GetComponent<UILabel>().text = "35";
                    if (PrickUnlockText.GetComponent<UILabel>().text.Length < 2)
                    {
                        if (AndroidBuy.BillingIsSupported)
                        {
                            string[] purchaseableSkus = new string[]{"gdd2014", "gdd2014b", "adremove2014", "adremove2014b", "bgpp2014",  "bgpp2014b", "mgpp2014", "mgpp2014b", "oggp2014",  "oggp2014b", "pgpp2014", "pgpp2014b", "sgpp2014",  "sgpp2014b", "sb12014", "sb12014b", "igac2014",    "igac2014b",  "igac2t2014", "igac2t2014b", "igac3t2014", "igac3t2014b", "igz2014", "igz2014b", "igz2014t2", "igz2014t2b", "igz2014t3",  "igz2014t3b", "igps", "igpsb", "igps2t", "igps2tb", "igps3t",  "igps3tb", "ulabra2015","ulshad2015","uljugg2015","gemtier1ba","gemtier2ba","gemtier3ba","gemtier4ba","gemtier5ba" };
                            GoogleIAB.queryInventory(purchaseableSkus);
                            Invoke("PriceToLabelSheep", 1.0f);
                        }

                    }
                }

            }
            else if (CharInt == 10)//NINJA
            {
                CoinCostTxt.gameObject.SetActive(false);
                TokenCostTxt.gameObject.SetActive(false);
                TokenTxt1.gameObject.SetActive(false);
                TokenTxt2.gameObject.SetActive(false);
                PiggyToShow.gameObject.SetActive(false);
                TokenUnlockTxt.gameObject.SetActive(false);
                TokenCost.SetActive(false);
                CoinCost.SetActive(false);
                CoinCostTxt.gameObject.SetActive(false);
                if (GameMemory.CurrentMissionLvl >= 30 || GameMemory.NinjaBPaid == 1)
                {
                    UnlockBut.SetActive(true);
                    PriceUnlock.SetActive(false);
                    PrickUnlockText.SetActive(false);
                }
                else
                {
                    GemUnlock.SetActive(true);
                    UnlockBut.SetActive(false);
                    PriceUnlock.SetActive(true);
                    PrickUnlockText.SetActive(true);
                    // The gem price shown for index 10 is 225, the same amount that Selector
                    // checks and deducts.
                    PrickUnlockText.GetComponent<UILabel>().text = "225";
                    if (PrickUnlockText.GetComponent<UILabel>().text.Length < 2)
                    {
                        if (AndroidBuy.BillingIsSupported)
                        {
                            string[] purchaseableSkus = new string[]{"gdd2014", "gdd2014b", "adremove2014", "adremove2014b", "bgpp2014",  "bgpp2014b", "mgpp2014", "mgpp2014b", "oggp2014",  "oggp2014b", "pgpp2014", "pgpp2014b", "sgpp2014",  "sgpp2014b", "sb12014", "sb12014b", "igac2014",    "igac2014b",  "igac2t2014", "igac2t2014b", "igac3t2014", "igac3t2014b", "igz2014", "igz2014b", "igz2014t2", "igz2014t2b", "igz2014t3",  "igz2014t3b", "igps", "igpsb", "igps2t", "igps2tb", "igps3t",  "igps3tb", "ulabra2015","ulshad2015","uljugg2015","gemtier1ba","gemtier2ba","gemtier3ba","gemtier4ba","gemtier5ba" };
                            GoogleIAB.queryInventory(purchaseableSkus);
                            Invoke("PriceToLabelSheep", 1.0f);
                        }

                    }
                }
            }
            else
            {
                PiggyToShow.gameObject.SetActive(false);
                // The invariant culture is cloned because its format object is read-only. With "."
                // as the group separator and no decimals, the "n" format turns 12500 into
                // "12.500".
                NumberFormatInfo format = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
                format.NumberGroupSeparator = ".";
                format.NumberDecimalDigits = 0;
                CoinCostTxt.text = priceChar.ToString("n", format);
                CoinCostTxt.gameObject.SetActive(true);
                TokenCostTxt.gameObject.SetActive(false);
                TokenTxt1.gameObject.SetActive(false);
                TokenTxt2.gameObject.SetActive(false);
                TokenCost.SetActive(false);
                CoinCost.SetActive(true);
            }
            // In the buy state the button stays enabled, so Selector can run the purchase.
            Button.enabled = true;
        }
        else
        {

            // Both flags are false: the shown character is already in use. The coin icon is
            // hidden, the button is disabled and the label reads "Selected".
            CoinToShow.gameObject.SetActive(false);
            Button.enabled = false;

            SelectLabel.GetComponent<Localize>().SetTerm("Menu/SheepGarage/Selected");
            SelectLabel.gameObject.SetActive(true);
            SelectButton.SetActive(true);
        }
    }

    /// <summary>
    /// Invoked by name one second after a store inventory query. It writes the store price string
    /// for index 10 or 9 into the price label, depending on CurCharSelected. If the query did not
    /// succeed, both checks write "-". If it succeeded for any other index, the label is left
    /// unchanged.
    /// </summary>
    void PriceToLabelSheep()
    {
        if (AndroidBuy.QuerySucceeded && CurCharSelected == 10)
        {
            PrickUnlockText.GetComponent<UILabel>().text = AndroidBuy.ULSHAD2015;
        }
        else if (!AndroidBuy.QuerySucceeded)
        {
            PrickUnlockText.GetComponent<UILabel>().text = "-";
        }
        if (AndroidBuy.QuerySucceeded && CurCharSelected == 9)
        {
            PrickUnlockText.GetComponent<UILabel>().text = AndroidBuy.ULABRA2015;
        }
        else if (!AndroidBuy.QuerySucceeded)
        {
            PrickUnlockText.GetComponent<UILabel>().text = "-";
        }
    }


    /// <summary>
    /// Action of the main button. The branch order is: already in use (only refresh the "Selected"
    /// look), selectable (switch to it), then buyable (pay and switch). The two flags come from the
    /// last SetInfoChar call, so that call must have run for CurCharSelected.
    /// </summary>
    void Selector()
    {
        if (CharacterSelect.CCSNUM == CurCharSelected)
        {
            Button.enabled = false;
            Button.enabled = false;
            CoinToShow.gameObject.SetActive(false);


            SelectLabel.GetComponent<Localize>().SetTerm("Menu/SheepGarage/Selected");
            SelectLabel.gameObject.SetActive(true);
            SelectButton.SetActive(true);
        }
        else
        {
            if (canSelect == true)
            {
                // Selecting moves the marker: every flyset is turned off, then only the one for
                // the newly chosen character is turned on.
                for (int i = 0; i < flysets.Length; i++)
                {
                    flysets[i].SetActive(false);
                }
                PiggyToShow.gameObject.SetActive(false);
                flysets[CurCharSelected].SetActive(true);
                // The new choice is handed to MenuChar and CharacterSelect, and the button is then
                // shown as "Selected".
                MenuChar.AlterMenuChar(CurCharSelected);
                CharacterSelect.SetChar(CurCharSelected);
                CoinToShow.gameObject.SetActive(false);
                Button.enabled = false;

                SelectLabel.GetComponent<Localize>().SetTerm("Menu/SheepGarage/Selected");
                SelectLabel.gameObject.SetActive(true);
                SelectButton.SetActive(true);
            }
            else
            {
                if (canBuy == true)
                {
                    // && binds tighter than ||. The first clause covers coin purchases for indexes
                    // 0 to 5 and needs a coin balance of at least priceChar. The other clauses
                    // cover indexes 6, 7 and 8 once their tokens reach the max. Example: Num 3,
                    // 1200 coins and priceChar 1000 pass the first clause.
                    if (GameMemory.ReadCoin() >= priceChar && Num != 6 && Num != 7 && Num != 8 && Num != 9 && Num != 10 || (Num == 6 && GameMemory.LadyHatCollected >= GameMemory.SLadyTokenMax) || (Num == 8 && GameMemory.PirateHatCollected >= GameMemory.SPirateTokenMax) || (Num == 7 && GameMemory.SoldierHatCollected >= GameMemory.SSoldierTokenMax))
                    {
                        GemUnlock.SetActive(false);
                        TokenCost.SetActive(false);
                        TokenCostTxt.gameObject.SetActive(false);
                        PiggyToShow.gameObject.SetActive(false);
                        SelectLabel.GetComponent<Localize>().SetTerm("Menu/SheepGarage/Selected");
                        SelectLabel.gameObject.SetActive(true);
                        SelectButton.SetActive(true);

                        Button.enabled = true;
                        // The purchase is recorded before the per-character charge below: the
                        // bought counter goes up and BuyChar stores ownership of CurCharSelected.
                        GameMemory.GMCharBought++;
                        CoinToShow.gameObject.SetActive(false);
                        GameMemory.BuyChar(CurCharSelected);
                        canSelect = false;
                        canBuy = false;
                        for (int i = 0; i < flysets.Length; i++)
                        {
                            flysets[i].SetActive(false);
                        }
                        Button.enabled = false;
                        CoinCostTxt.gameObject.SetActive(false);
                        CoinCost.SetActive(false);
                        flysets[CurCharSelected].SetActive(true);
                        MenuChar.AlterMenuChar(CurCharSelected);
                        CharacterSelect.SetChar(CurCharSelected);
                        // All celebration objects are hidden, then only the one for Num is shown.
                        C2B.SetActive(false);
                        C3B.SetActive(false);
                        C4B.SetActive(false);
                        C5B.SetActive(false);
                        C6B.SetActive(false);
                        C7B.SetActive(false);
                        C8B.SetActive(false);
                        C9B.SetActive(false);
                        C10B.SetActive(false);
                        C11B.SetActive(false);
                        if (Num == 0)
                        {
                            GameMemory.UseCoin(priceChar);
                            SoundMusic.PlayEffect(SoundMusic.EffectType.ClaimStar);
                        }
                        if (Num == 1)
                        {
                            GameMemory.UseCoin(priceChar);
                            SoundMusic.PlayEffect(SoundMusic.EffectType.ClaimStar);
                            C2B.SetActive(true);
                        }
                        else if (Num == 2)
                        {
                            GameMemory.UseCoin(priceChar);
                            SoundMusic.PlayEffect(SoundMusic.EffectType.ClaimStar);
                            C3B.SetActive(true);
                        }
                        else if (Num == 3)
                        {
                            GameMemory.UseCoin(priceChar);
                            SoundMusic.PlayEffect(SoundMusic.EffectType.ClaimStar);
                            C4B.SetActive(true);
                        }
                        else if (Num == 4)
                        {
                            GameMemory.UseCoin(priceChar);
                            SoundMusic.PlayEffect(SoundMusic.EffectType.ClaimStar);
                            C5B.SetActive(true);
                        }
                        else if (Num == 5)
                        {
                            GameMemory.UseCoin(priceChar);
                            SoundMusic.PlayEffect(SoundMusic.EffectType.ClaimStar);
                            C6B.SetActive(true);
                        }
                        else if (Num == 6)
                        {
                            // For index 6 this branch only plays the effect and shows C7B.
                            SoundMusic.PlayEffect(SoundMusic.EffectType.ClaimStar);
                            C7B.SetActive(true);
                        }
                        else if (Num == 7)
                        {
                            // Indexes 7 and 8 call UseCoin with priceChar, which SetInfoChar set
                            // to 500 for them.
                            GameMemory.UseCoin(priceChar);
                            SoundMusic.PlayEffect(SoundMusic.EffectType.ClaimStar);
                            C8B.SetActive(true);
                        }
                        else if (Num == 8)
                        {
                            GameMemory.UseCoin(priceChar);
                            SoundMusic.PlayEffect(SoundMusic.EffectType.ClaimStar);
                            C9B.SetActive(true);
                        }

                        // The analytics event is built after the UseCoin call above, so "Gold
                        // Left" is read at that point. The purchase method is logged as "Gold".
                        Dictionary<string, string> flurryParams2 = new Dictionary<string, string>();
                        flurryParams2.Add("Character", CharNames[Num]);
                        flurryParams2.Add("Gold Left", GameMemory.Coins.ToString());
                        flurryParams2.Add("Current Level", GameMemory.CurrentMissionLvl.ToString());
                        flurryParams2.Add("Current Gems", GameMemory.BugsDetected.ToString());
                        flurryParams2.Add("Purchases With", "Gold");
                        FlurryAnalytics.logEvent("Character Bought", flurryParams2);
                        // Start of the celebration: the 3D camera is turned off and the bounce
                        // tween is reset and played forward. UnBrag undoes this.
                        Cam3D.SetActive(false);
                        NewCharBounce.ResetToBeginning();
                        NewCharBought.SetActive(true);
                        NewCharBounce.Play(true);
                        SoundMusic.PlayEffect(SoundMusic.EffectType.UseGold);
                        // Persists the purchase and the new coin balance.
                        GameMemory.SaveTheGame();
                    }
                    else if (Num == 9)
                    {
                        // Index 9 unlocks at mission level 10 or above, with at least 35 gems, or
                        // when its paid flag is 1. Gems are deducted only when neither the level
                        // nor the paid flag qualifies. Example: level 7, 40 gems and flag 0 deduct
                        // 35 and log "Gems". Level 12 deducts nothing and logs "Rank".
                        if (GameMemory.CurrentMissionLvl >= 10 || GameMemory.BugsDetected >= 35 || GameMemory.FarmerBPaid == 1)
                        {
                            bool PayWithGems = false;
                            if (GameMemory.CurrentMissionLvl < 10 && GameMemory.FarmerBPaid != 1 && GameMemory.BugsDetected >=35)
                            {
                                GameMemory.FixBugs(35);
                                PayWithGems = true;
                            }

                            GemUnlock.SetActive(false);
                            FreeAtLvl.SetActive(false);

                            UnlockBut.SetActive(false);
                            PriceUnlock.SetActive(false);
                            PrickUnlockText.SetActive(false);
                            TokenCost.SetActive(false);
                            TokenCostTxt.gameObject.SetActive(false);
                            PiggyToShow.gameObject.SetActive(false);
                            SelectLabel.GetComponent<Localize>().SetTerm("Menu/SheepGarage/Selected");
                            SelectLabel.gameObject.SetActive(true);
                            SelectButton.SetActive(true);
                            Button.enabled = true;
                            GameMemory.GMCharBought++;
                            CoinToShow.gameObject.SetActive(false);
                            // The unlock steps match the coin path, but no coins are spent, and
                            // the celebration object is C10B.
                            GameMemory.BuyChar(CurCharSelected);
                            canSelect = false;
                            canBuy = false;
                            for (int i = 0; i < flysets.Length; i++)
                            {
                                flysets[i].SetActive(false);
                            }
                            Button.enabled = false;
                            CoinCostTxt.gameObject.SetActive(false);
                            CoinCost.SetActive(false);
                            flysets[CurCharSelected].SetActive(true);
                            MenuChar.AlterMenuChar(CurCharSelected);
                            CharacterSelect.SetChar(CurCharSelected);
                            C2B.SetActive(false);
                            C3B.SetActive(false);
                            C4B.SetActive(false);
                            C5B.SetActive(false);
                            C6B.SetActive(false);
                            C7B.SetActive(false);
                            C8B.SetActive(false);
                            C9B.SetActive(false);
                            C10B.SetActive(false);
                            C11B.SetActive(false);

                            SoundMusic.PlayEffect(SoundMusic.EffectType.ClaimStar);
                            C10B.SetActive(true);
                            Cam3D.SetActive(false);
                            NewCharBounce.ResetToBeginning();
                            NewCharBought.SetActive(true);
                            NewCharBounce.Play(true);
                            GameMemory.SaveTheGame();
                            // Only the "Purchases With" value differs between the two events:
                            // "Rank" when the level or paid flag unlocked the character, "Gems"
                            // when gems were deducted.
                            if (PayWithGems == false)
                            {
                                Dictionary<string, string> flurryParams2b = new Dictionary<string, string>();
                                flurryParams2b.Add("Character", CharNames[Num]);
                                flurryParams2b.Add("Gold Left",GameMemory.Coins.ToString());
                                flurryParams2b.Add("Current Level", GameMemory.CurrentMissionLvl.ToString());
                                flurryParams2b.Add("Current Gems", GameMemory.BugsDetected.ToString());
                                flurryParams2b.Add("Purchases With", "Rank");
                                FlurryAnalytics.logEvent("Character Bought", flurryParams2b);
                            }
                            else
                            {
                                Dictionary<string, string> flurryParams2c = new Dictionary<string, string>();
                                flurryParams2c.Add("Character", CharNames[Num]);
                                flurryParams2c.Add("Gold Left", GameMemory.Coins.ToString());
                                flurryParams2c.Add("Current Level", GameMemory.CurrentMissionLvl.ToString());
                                flurryParams2c.Add("Current Gems", GameMemory.BugsDetected.ToString());
                                flurryParams2c.Add("Purchases With", "Gems");
                                FlurryAnalytics.logEvent("Character Bought", flurryParams2c);
                            }
                        }
                        else
                        {
                            // Not enough level or gems: the menu is told that 35 gems are needed,
                            // and a separate event records the shortfall.
                            MasterMenu.HasTooFewGems(35);
                            Dictionary<string, string> flurryParams4b = new Dictionary<string, string>();
                            flurryParams4b.Add("Gems Needed", "35");
                            flurryParams4b.Add("Current Gems", GameMemory.BugsDetected.ToString());
                            flurryParams4b.Add("Current Level", GameMemory.CurrentMissionLvl.ToString());
                            FlurryAnalytics.logEvent("Cant afford abralamb", flurryParams4b);
                        }

                    }
                    else if (Num == 10)
                    {
                        // Index 10 uses the same rule with level 30 and 225 gems, and its
                        // celebration object is C11B.
                        if (GameMemory.CurrentMissionLvl >= 30 || GameMemory.BugsDetected >= 225 || GameMemory.NinjaBPaid == 1)
                        {
                            bool PayWithGems = false;
                            if (GameMemory.CurrentMissionLvl < 30 && GameMemory.NinjaBPaid != 1 && GameMemory.BugsDetected >= 225)
                            {
                                GameMemory.FixBugs(225);
                                PayWithGems = true;
                            }

                            GemUnlock.SetActive(false);
                            FreeAtLvl.SetActive(false);

                            UnlockBut.SetActive(false);
                            PriceUnlock.SetActive(false);
                            PrickUnlockText.SetActive(false);
                            TokenCost.SetActive(false);
                            TokenCostTxt.gameObject.SetActive(false);
                            PiggyToShow.gameObject.SetActive(false);
                            SelectLabel.GetComponent<Localize>().SetTerm("Menu/SheepGarage/Selected");
                            SelectLabel.gameObject.SetActive(true);
                            SelectButton.SetActive(true);
                            Button.enabled = true;
                            GameMemory.GMCharBought++;
                            CoinToShow.gameObject.SetActive(false);
                            GameMemory.BuyChar(CurCharSelected);
                            canSelect = false;
                            canBuy = false;
                            for (int i = 0; i < flysets.Length; i++)
                            {
                                flysets[i].SetActive(false);
                            }
                            Button.enabled = false;
                            CoinCostTxt.gameObject.SetActive(false);
                            CoinCost.SetActive(false);
                            flysets[CurCharSelected].SetActive(true);
                            MenuChar.AlterMenuChar(CurCharSelected);
                            CharacterSelect.SetChar(CurCharSelected);
                            C2B.SetActive(false);
                            C3B.SetActive(false);
                            C4B.SetActive(false);
                            C5B.SetActive(false);
                            C6B.SetActive(false);
                            C7B.SetActive(false);
                            C8B.SetActive(false);
                            C9B.SetActive(false);
                            C10B.SetActive(false);
                            C11B.SetActive(false);

                            SoundMusic.PlayEffect(SoundMusic.EffectType.ClaimStar);
                            C11B.SetActive(true);
                            Cam3D.SetActive(false);
                            NewCharBounce.ResetToBeginning();
                            NewCharBought.SetActive(true);
                            NewCharBounce.Play(true);
                            GameMemory.SaveTheGame();
                            if (PayWithGems == false)
                            {
                                Dictionary<string, string> flurryParams2b = new Dictionary<string, string>();
                                flurryParams2b.Add("Character", CharNames[Num]);
                                flurryParams2b.Add("Gold Left", GameMemory.Coins.ToString());
                                flurryParams2b.Add("Current Level", GameMemory.CurrentMissionLvl.ToString());
                                flurryParams2b.Add("Current Gems", GameMemory.BugsDetected.ToString());
                                flurryParams2b.Add("Purchases With", "Rank");
                                FlurryAnalytics.logEvent("Character Bought", flurryParams2b);
                            }
                            else
                            {
                                Dictionary<string, string> flurryParams2c = new Dictionary<string, string>();
                                flurryParams2c.Add("Character", CharNames[Num]);
                                flurryParams2c.Add("Gold Left", GameMemory.Coins.ToString());
                                flurryParams2c.Add("Current Level", GameMemory.CurrentMissionLvl.ToString());
                                flurryParams2c.Add("Current Gems", GameMemory.BugsDetected.ToString());
                                flurryParams2c.Add("Purchases With", "Gems");
                                FlurryAnalytics.logEvent("Character Bought", flurryParams2c);
                            }
                        }
                        else
                        {
                            // Not enough level or gems for index 10: the menu is told that 225
                            // gems are needed, and a shortfall event is logged.
                            MasterMenu.HasTooFewGems(225);
                            Dictionary<string, string> flurryParams4b = new Dictionary<string, string>();
                            flurryParams4b.Add("Gems Needed", "225");
                            flurryParams4b.Add("Current Gems", GameMemory.BugsDetected.ToString());
                            flurryParams4b.Add("Current Level", GameMemory.CurrentMissionLvl.ToString());
                            FlurryAnalytics.logEvent("cant afford shadowhoof", flurryParams4b);
                        }
                    }
                    else
                    {
                        // Reached when the coin or token check fails. Indexes 1 to 5 without
                        // enough coins open the GOGChoser menu. Indexes 6 to 8 without enough
                        // tokens do nothing.
                        if (Num != 6 && Num != 7 && Num != 8)
                        {
                            MasterMenu.MenuOpen(GUIMaster.Menus.GOGChoser);
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Invoked by name from the detail methods. It reads Num when it runs, not when it was
    /// scheduled. A detail call made during the 0.1 s wait therefore changes which preview appears,
    /// and all other previews are hidden.
    /// </summary>
    public void EnableOne()
    {
        for (int i = 0; i < SheepToShow.Length; i++)
        {
            SheepToShow[i].SetActive(false);
        }
        SheepToShow[Num].SetActive(true);
    }

    /// <summary>
    /// Hides only the preview at Num. Other previews keep whatever state EnableOne or the detail
    /// methods left.
    /// </summary>
    public void DisableALL()
    {
        SheepToShow[Num].SetActive(false);
    }
    void RemoveNET()
    {
    }

}
