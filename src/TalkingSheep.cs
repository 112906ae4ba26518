/*
 * Shows a sheep that slides in with a localized speech bubble and slides out again, and its static
 * methods can be called from anywhere without an instance reference. Start copies the inspector
 * fields into static mirrors. SendSheepIn then picks a localization term from the arrays for the
 * current character and event, and plays the entry tweens. Invoke then chains SendSheepAway after
 * 2.9 s and SheepOff 5 s after that. The two flags SheepOut and SheepOn record which stage is
 * running and gate every step, and SendSheepAwayInstantly cancels the chain and snaps everything
 * back to its start pose.
 */
using UnityEngine;
using I2.Loc;

public class TalkingSheep : MonoBehaviour {
    /// <summary>
    /// Parent object of the sheep and its bubble; it is switched on at every SendSheepIn call and
    /// off by SheepOff or SendSheepAwayInstantly.
    /// </summary>
    public GameObject SheepHolderObj;
    static GameObject SSheepHolderObj;

    public UILabel SpeechText;
    public UISprite SpeechBubble;

    /// <summary>
    /// One object per character; AlterSheepTalking leaves exactly one of them active, chosen by
    /// index.
    /// </summary>
    public GameObject[] SheepsToTalk;

    private static UILabel SSpeechText;
    private static UISprite SSpeechBubble;

    /// <summary>
    /// Static copies of the inspector references, filled in Awake or Start so the static methods
    /// can reach them; if more than one TalkingSheep exists, the one whose Awake/Start ran last
    /// wins.
    /// </summary>
    private static GameObject[] SSheepsToTalk;
    /// <summary>
    /// Declared here, but no code in this file reads or assigns it.
    /// </summary>
    private static GameObject CurrentlyTalkingSheep;
    /// <summary>
    /// positions[0] is played when the sheep enters and positions[1] when it leaves;
    /// SendSheepAwayInstantly also reads positions[0].from as the resting position.
    /// </summary>
    public TweenPositionDif OutInTalk;
    public TweenAlpha TalkDissapear;
    public TweenScale TalkAppear;

    public TweenAlpha TalkDissapearLabel;
    public TweenScale TalkAppearLabel;

    private static TweenPositionDif SOutInTalk;
    private static TweenAlpha STalkDissapear;
    private static TweenAlpha STalkDissapearLabel;
    private static TweenScale STalkAppear;
    private static TweenScale STalkAppearLabel;

    /// <summary>
    /// Each array holds I2 Localization term keys, not display text, and one is picked at random
    /// per line. Any array reached by SendSheepIn must hold at least one entry, because
    /// Random.Range(0, 0) returns 0 and indexing an empty array throws.
    /// </summary>
    public string[] FluffyIntro;
    public string[] FluffyCommend;
    public string[] FluffyZapper;
    public string[] FluffyZapperNoMetal;
    public string[] FluffyAmmoCrate;

    static string[] SFluffyIntro;
    static string[] SFluffyCommend;
    static string[] SFluffyZapper;
    static string[] SFluffyZapperNoMetal;
    static string[] SFluffyAmmoCrate;

    public string[] GirlIntro;
    public string[] GirlCommend;
    public string[] GirlZapper;
    public string[] GirlZapperNoMetal;
    public string[] GirlAmmoCrate;
    public string[] GirlPerk;

   static  string[] SGirlIntro;
   static  string[] SGirlCommend;
   static string[] SGirlZapper;
   static string[] SGirlZapperNoMetal;
   static string[] SGirlAmmoCrate;
   static string[] SGirlPerk;

    public string[] CupcakeIntro;
    public string[] CupcakeCommend;
    public string[] CupcakeZapper;
    public string[] CupcakeZapperNoMetal;
    public string[] CupcakeAmmoCrate;

    static string[] SCupcakeIntro;
    static string[] SCupcakeCommend;
    static string[] SCupcakeZapper;
    static string[] SCupcakeZapperNoMetal;
    static string[] SCupcakeAmmoCrate;

    public string[] ConstructionIntro;
    public string[] ConstructionCommend;
    public string[] ConstructionZapper;
    public string[] ConstructionZapperNoMetal;
    public string[] ConstructionAmmoCrate;

   static string[] SConstructionIntro;
    static string[] SConstructionCommend;
    static string[] SConstructionZapper;
    static string[] SConstructionZapperNoMetal;
   static string[] SConstructionAmmoCrate;

    public string[] WoolskyIntro;
    public string[] WoolskyCommend;
    public string[] WoolskyZapper;
    public string[] WoolskyZapperNoMetal;
    public string[] WoolskyAmmoCrate;

   static string[] SWoolskyIntro;
   static string[] SWoolskyCommend;
   static string[] SWoolskyZapper;
   static string[] SWoolskyZapperNoMetal;
    static string[] SWoolskyAmmoCrate;

    public string[] LadyIntro;
    public string[] LadyCommend;
    public string[] LadyZapper;
    public string[] LadyZapperNoMetal;
    public string[] LadyAmmoCrate;
    public string[] LadyPerk;

    static string[] SLadyIntro;
    static string[] SLadyCommend;
    static string[] SLadyZapper;
    static string[] SLadyZapperNoMetal;
    static string[] SLadyAmmoCrate;
    static string[] SLadyPerk;

    public string[] PirateIntro;
    public string[] PirateCommend;
    public string[] PirateZapper;
    public string[] PirateZapperNoMetal;
    public string[] PirateAmmoCrate;

     static string[] SPirateIntro;
    static string[] SPirateCommend;
    static string[] SPirateZapper;
    static string[] SPirateZapperNoMetal;
   static string[] SPirateAmmoCrate;

    public string[] SoldierIntro;
    public string[] SoldierCommend;
    public string[] SoldierZapper;
    public string[] SoldierZapperNoMetal;
    public string[] SoldierAmmoCrate;

   static string[] SSoldierIntro;
    static string[] SSoldierCommend;
   static string[] SSoldierZapper;
   static string[] SSoldierZapperNoMetal;
    static string[] SSoldierAmmoCrate;

    public string[] VikingIntro;
    public string[] VikingCommend;
    public string[] VikingZapper;
    public string[] VikingZapperNoMetal;
    public string[] VikingAmmoCrate;

        static string[] SVikingIntro;
    static string[] SVikingCommend;
    static string[] SVikingZapper;
   static string[] SVikingZapperNoMetal;
    static string[] SVikingAmmoCrate;


    public string[] FarmerIntro;
    public string[] FarmerCommend;
    public string[] FarmerZapper;
    public string[] FarmerZapperNoMetal;
    public string[] FarmerAmmoCrate;

   static string[] SFarmerIntro;
    static string[] SFarmerCommend;
    static string[] SFarmerZapper;
    static string[] SFarmerZapperNoMetal;
   static string[] SFarmerAmmoCrate;

    public string[] NinjaIntro;
    public string[] NinjaCommend;
    public string[] NinjaZapper;
    public string[] NinjaZapperNoMetal;
    public string[] NinjaAmmoCrate;
    public string[] NinjaPerk;

    static string[] SNinjaIntro;
    static string[] SNinjaCommend;
    static string[] SNinjaZapper;
    static string[] SNinjaZapperNoMetal;
    static string[] SNinjaAmmoCrate;
    static string[] SNinjaPerk;


    /// <summary>
    /// Single terms used without a random pick, for the Piggy, GoldGot, PowerGot and GemGot cases.
    /// </summary>
    public string SheepGottenTalk;
    public string GoldGotten;
    public string PowerGotten;
    public string GemGotten;
  
 static  string SSheepGottenTalk;
 static  string SGoldGotten;
 static  string SPowerGotten;
 static string SGemGotten;

    public float IntroTalkChance;
    public static float SIntroTalkChance;

    public bool TestInd;
    public bool TestUd;

    /// <summary>
    /// Selects which group of lines SendSheepIn uses. Piggy maps to SheepGottenTalk, and the four
    /// single-term cases ignore the character number.
    /// </summary>
    public enum TalkCases
    {
        Intro,
        Commend,
        Zapper,
        ZapNoMetal,
        AmmoCrate,
        Perk,
        Piggy,
        GoldGot,
        PowerGot,
        GemGot
    }
    /// <summary>
    /// Set in Start and used by the static methods to call Invoke and CancelInvoke, which need a
    /// MonoBehaviour.
    /// </summary>
    public static TalkingSheep instance;

    /// <summary>
    /// SheepOut true means the sheep is in or entering (set by SendSheepIn). SheepOn true means it
    /// is leaving and waiting for SheepOff. Both false means idle, the only state in which
    /// SendSheepIn accepts a call unless ForceSheepIn is set.
    /// </summary>
    public static bool SheepOut = false;
    public static bool SheepOn = false;

    /// <summary>
    /// One-shot override: SendSheepIn clears it as soon as it uses it, so each forced line needs
    /// the flag set again.
    /// </summary>
    public static bool ForceSheepIn = false;

    /// <summary>
    /// Copied in Awake rather than Start because Unity runs every Awake before any Start. That way
    /// AlterSheepTalking and the holder activation in SendSheepIn work even when called from
    /// another script's Start.
    /// </summary>
    void Awake()
    {
        SSheepHolderObj = SheepHolderObj;
        SSheepsToTalk = SheepsToTalk;
    }

    // Use this for initialization
    void Start()
    {
        // Everything below is copied in Start, so a SendSheepIn call made before this Start has
        // run finds these statics still null.
        instance = this;

        SSpeechBubble = SpeechBubble;
        SSpeechText = SpeechText;
        SOutInTalk = OutInTalk;
        STalkDissapear = TalkDissapear;
        STalkAppear = TalkAppear;

        STalkAppearLabel = TalkAppearLabel;
        STalkDissapearLabel = TalkDissapearLabel;

        // Each character's arrays are mirrored as references, so edits to an inspector array's
        // elements are seen by the static code; assigning a new array later is not.
        SFluffyIntro = FluffyIntro;
        SFluffyCommend = FluffyCommend;
        SFluffyZapper = FluffyZapper;
        SFluffyZapperNoMetal = FluffyZapperNoMetal;
        SFluffyAmmoCrate = FluffyAmmoCrate;

        SIntroTalkChance = IntroTalkChance;

        SGirlIntro = GirlIntro;
        SGirlCommend = GirlCommend;
        SGirlZapper = GirlZapper;
        SGirlZapperNoMetal = GirlZapperNoMetal;
        SGirlAmmoCrate = GirlAmmoCrate;
        SGirlPerk = GirlPerk;

        SCupcakeIntro = CupcakeIntro;
        SCupcakeCommend = CupcakeCommend;
        SCupcakeZapper = CupcakeZapper;
        SCupcakeZapperNoMetal = CupcakeZapperNoMetal;
        SCupcakeAmmoCrate = CupcakeAmmoCrate;

        SConstructionIntro = ConstructionIntro;
        SConstructionCommend = ConstructionCommend;
        SConstructionZapper = ConstructionZapper;
        SConstructionZapperNoMetal = ConstructionZapperNoMetal;
        SConstructionAmmoCrate = ConstructionAmmoCrate;

        SWoolskyIntro = WoolskyIntro;
        SWoolskyCommend = WoolskyCommend;
        SWoolskyZapper = WoolskyZapper;
        SWoolskyZapperNoMetal = WoolskyZapperNoMetal;
        SWoolskyAmmoCrate = WoolskyAmmoCrate;

        SLadyIntro = LadyIntro;
        SLadyCommend = LadyCommend;
        SLadyZapper = LadyZapper;
        SLadyZapperNoMetal = LadyZapperNoMetal;
        SLadyAmmoCrate = LadyAmmoCrate;
        SLadyPerk = LadyPerk;

        SPirateIntro = PirateIntro;
        SPirateCommend = PirateCommend;
        SPirateZapper = PirateZapper;
        SPirateZapperNoMetal = PirateZapperNoMetal;
        SPirateAmmoCrate = PirateAmmoCrate;

        SSoldierIntro = SoldierIntro;
        SSoldierCommend = SoldierCommend;
        SSoldierZapper = SoldierZapper;
        SSoldierZapperNoMetal = SoldierZapperNoMetal;
        SSoldierAmmoCrate = SoldierAmmoCrate;

        SVikingIntro = VikingIntro;
        SVikingCommend = VikingCommend;
        SVikingZapper = VikingZapper;
        SVikingZapperNoMetal = VikingZapperNoMetal;
        SVikingAmmoCrate = VikingAmmoCrate;

        SFarmerIntro = FarmerIntro;
        SFarmerCommend = FarmerCommend;
        SFarmerZapper = FarmerZapper;
        SFarmerZapperNoMetal = FarmerZapperNoMetal;
        SFarmerAmmoCrate = FarmerAmmoCrate;

        SNinjaIntro = NinjaIntro;
        SNinjaCommend = NinjaCommend;
        SNinjaZapper = NinjaZapper;
        SNinjaZapperNoMetal = NinjaZapperNoMetal;
        SNinjaAmmoCrate = NinjaAmmoCrate;
        SNinjaPerk = NinjaPerk;


        // These terms have no per-character variant.
        SSheepGottenTalk = SheepGottenTalk;
        SPowerGotten = PowerGotten;
        SGoldGotten = GoldGotten;
        SGemGotten = GemGotten;
    }
    /// <summary>
    /// Snum must be between 0 and SSheepsToTalk.Length - 1. For example, with 11 sheep and Snum 3,
    /// elements 0–2 and 4–10 end inactive and only element 3 is active.
    /// </summary>
    public static void AlterSheepTalking(int Snum)
    {
        // Turning every sheep off first ensures that whichever sheep was shown before is hidden,
        // without tracking it.
        for (int i = 0; i < SSheepsToTalk.Length; i++)
        {
            SSheepsToTalk[i].SetActive(false);
        }
        SSheepsToTalk[Snum].SetActive(true);
    }

    /// <summary>
    /// Starts one speech cycle if the sheep is idle or ForceSheepIn is set; otherwise the call only
    /// reactivates the holder and returns. The term is chosen from TK and CharacterSelect.CCSNUM. A
    /// character number outside 0–10, or a Perk for a character without perk lines, sets no term,
    /// so the label keeps the term it last had.
    /// </summary>
    public static void SendSheepIn(TalkCases TK)
    {
        // Runs before the state check, so even a rejected call leaves the holder active.
        SSheepHolderObj.SetActive(true);
        // && binds tighter than ||, so this reads (both flags false) or ForceSheepIn. A forced
        // call can therefore restart a sheep that is still showing or already leaving.
        if (SheepOut == false && SheepOn == false || ForceSheepIn == true)
        {
            // Cleared at once so the next call is gated normally again.
            ForceSheepIn = false;
            SSpeechText.enabled = true;
            SSpeechBubble.enabled = true;

            // Restores full opacity on both label and bubble, whatever an earlier TweenAlpha left
            // them at.
            SSpeechText.alpha = 1;
            SSpeechBubble.alpha = 1;

            // Enter the showing stage; clearing SheepOn also stops a SheepOff that is still
            // pending from hiding the holder if it fires before the next SendSheepAway.
            SheepOn = false;
            SheepOut = true;

            // Character numbers map as 0 Fluffy, 1 Girl, 2 Cupcake, 3 Construction, 4 Woolsky, 5
            // Viking, 6 Lady, 7 Soldier, 8 Pirate, 9 Farmer, 10 Ninja. The same mapping is
            // repeated in every per-character case below.
            if (TK == TalkCases.Commend)
            {
                // Random.Range with int arguments excludes the maximum. For a 3-entry array the
                // index is 0, 1 or 2, so the Length bound never overruns.
                if (CharacterSelect.CCSNUM == 0)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SFluffyCommend[Random.Range(0, SFluffyCommend.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 1)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SGirlCommend[Random.Range(0, SGirlCommend.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 2)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SCupcakeCommend[Random.Range(0, SCupcakeCommend.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 3)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SConstructionCommend[Random.Range(0, SConstructionCommend.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 4)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SWoolskyCommend[Random.Range(0, SWoolskyCommend.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 5)
                {
                    // Index 5 is Viking even though the field declarations list Pirate, Soldier
                    // and Viking in a different order; the mapping follows these branches, not the
                    // field order.
                    SSpeechText.GetComponent<Localize>().SetTerm(SVikingCommend[Random.Range(0, SVikingCommend.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 6)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SLadyCommend[Random.Range(0, SLadyCommend.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 7)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SSoldierCommend[Random.Range(0, SSoldierCommend.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 8)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SPirateCommend[Random.Range(0, SPirateCommend.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 9)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SFarmerCommend[Random.Range(0, SFarmerCommend.Length)]);
                }

              

                else if (CharacterSelect.CCSNUM == 10)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SNinjaCommend[Random.Range(0, SNinjaCommend.Length)]);
                }
            }

            else if (TK == TalkCases.GemGot)
            {
                SSpeechText.GetComponent<Localize>().SetTerm(SGemGotten);
            }
            else if (TK == TalkCases.Piggy)
            {
                // The Piggy case shows the SheepGottenTalk term.
                SSpeechText.GetComponent<Localize>().SetTerm(SSheepGottenTalk);
            }
            else if (TK == TalkCases.GoldGot)
            {
                SSpeechText.GetComponent<Localize>().SetTerm(SGoldGotten);
            }
            else if (TK == TalkCases.PowerGot)
            {
                SSpeechText.GetComponent<Localize>().SetTerm(SPowerGotten);
            }


            else if (TK == TalkCases.Perk)
            {
                // Only characters 1, 6 and 10 have perk arrays, so a Perk call for any other
                // character only replays the tweens with the previous term.
                if (CharacterSelect.CCSNUM == 1)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SGirlPerk[Random.Range(0, SGirlPerk.Length)]);
                }
                else if (CharacterSelect.CCSNUM == 6)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SLadyPerk[Random.Range(0, SLadyPerk.Length)]);
                }
               
                else if (CharacterSelect.CCSNUM == 10)
                {
                    // For character 10 the label and bubble are switched off before the term is
                    // set. The sheep slides in silently, and the term still changes on the hidden
                    // label.
                    SSpeechText.enabled = false;
                    SSpeechBubble.enabled = false;
                    SSpeechText.GetComponent<Localize>().SetTerm(SNinjaPerk[Random.Range(0, SNinjaPerk.Length)]);
                }
            }

            else if (TK == TalkCases.AmmoCrate)
            {
                // The same per-character selection as Commend, over the AmmoCrate arrays.
                if (CharacterSelect.CCSNUM == 0)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SFluffyAmmoCrate[Random.Range(0, SFluffyAmmoCrate.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 1)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SGirlAmmoCrate[Random.Range(0, SGirlAmmoCrate.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 2)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SCupcakeAmmoCrate[Random.Range(0, SCupcakeAmmoCrate.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 3)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SConstructionAmmoCrate[Random.Range(0, SConstructionAmmoCrate.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 4)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SWoolskyAmmoCrate[Random.Range(0, SWoolskyAmmoCrate.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 5)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SVikingAmmoCrate[Random.Range(0, SVikingAmmoCrate.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 6)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SLadyAmmoCrate[Random.Range(0, SLadyAmmoCrate.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 7)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SSoldierAmmoCrate[Random.Range(0, SSoldierAmmoCrate.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 8)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SPirateAmmoCrate[Random.Range(0, SPirateAmmoCrate.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 9)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SFarmerAmmoCrate[Random.Range(0, SFarmerAmmoCrate.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 10)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SNinjaAmmoCrate[Random.Range(0, SNinjaAmmoCrate.Length)]);
                }
            }

            else if (TK == TalkCases.ZapNoMetal)
            {
                // The same per-character selection, over the ZapperNoMetal arrays.
                if (CharacterSelect.CCSNUM == 0)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SFluffyZapperNoMetal[Random.Range(0, SFluffyZapperNoMetal.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 1)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SGirlZapperNoMetal[Random.Range(0, SGirlZapperNoMetal.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 2)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SCupcakeZapperNoMetal[Random.Range(0, SCupcakeZapperNoMetal.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 3)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SConstructionZapperNoMetal[Random.Range(0, SConstructionZapperNoMetal.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 4)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SWoolskyZapperNoMetal[Random.Range(0, SWoolskyZapperNoMetal.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 5)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SVikingZapperNoMetal[Random.Range(0, SVikingZapperNoMetal.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 6)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SLadyZapperNoMetal[Random.Range(0, SLadyZapperNoMetal.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 7)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SSoldierZapperNoMetal[Random.Range(0, SSoldierZapperNoMetal.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 8)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SPirateZapperNoMetal[Random.Range(0, SPirateZapperNoMetal.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 9)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SFarmerZapperNoMetal[Random.Range(0, SFarmerZapperNoMetal.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 10)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SNinjaZapperNoMetal[Random.Range(0, SNinjaZapperNoMetal.Length)]);
                }
            }


            else if (TK == TalkCases.Zapper)
            {
                // The same per-character selection, over the Zapper arrays.
                if (CharacterSelect.CCSNUM == 0)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SFluffyZapper[Random.Range(0, SFluffyZapper.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 1)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SGirlZapper[Random.Range(0, SGirlZapper.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 2)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SCupcakeZapper[Random.Range(0, SCupcakeZapper.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 3)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SConstructionZapper[Random.Range(0, SConstructionZapper.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 4)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SWoolskyZapper[Random.Range(0, SWoolskyZapper.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 5)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SVikingZapper[Random.Range(0, SVikingZapper.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 6)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SLadyZapper[Random.Range(0, SLadyZapper.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 7)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SSoldierZapper[Random.Range(0, SSoldierZapper.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 8)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SPirateZapper[Random.Range(0, SPirateZapper.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 9)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SFarmerZapper[Random.Range(0, SFarmerZapper.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 10)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SNinjaZapper[Random.Range(0, SNinjaZapper.Length)]);
                }
            }

            else if (TK == TalkCases.Intro)
            {
                // The same per-character selection, over the Intro arrays. SIntroTalkChance is not
                // consulted here, so every Intro call that passes the gate shows a line.
                if (CharacterSelect.CCSNUM == 0)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SFluffyIntro[Random.Range(0, SFluffyIntro.Length)]);
                }
             
                else if (CharacterSelect.CCSNUM == 1)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SGirlIntro[Random.Range(0, SGirlIntro.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 2)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SCupcakeIntro[Random.Range(0, SCupcakeIntro.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 3)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SConstructionIntro[Random.Range(0, SConstructionIntro.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 4)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SWoolskyIntro[Random.Range(0, SWoolskyIntro.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 5)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SVikingIntro[Random.Range(0, SVikingIntro.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 6)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SLadyIntro[Random.Range(0, SLadyIntro.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 7)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SSoldierIntro[Random.Range(0, SSoldierIntro.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 8)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SPirateIntro[Random.Range(0, SPirateIntro.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 9)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SFarmerIntro[Random.Range(0, SFarmerIntro.Length)]);
                }

                else if (CharacterSelect.CCSNUM == 10)
                {
                    SSpeechText.GetComponent<Localize>().SetTerm(SNinjaIntro[Random.Range(0, SNinjaIntro.Length)]);
                }
            }





            // ResetToBeginning before Play restarts the entry slide from its first frame, even if
            // a previous run was mid-way or finished.
            SOutInTalk.positions[0].ResetToBeginning();
            SOutInTalk.positions[0].enabled = true;
            SOutInTalk.positions[0].Play();

            // Scales the bubble in. TalkAppearLabel is not played here, so the label only receives
            // the alpha reset above.
            STalkAppear.ResetToBeginning();
            STalkAppear.enabled = true;
            STalkAppear.Play();

            // Cancelling first keeps exactly one pending exit, so every accepted call (forced ones
            // included) gets a full 2.9 s on screen counted from now. Pending SheepOff calls are
            // not cancelled here.
            instance.CancelInvoke("SendSheepAway");
            instance.Invoke("SendSheepAway", 2.9f);

        }
    }
    /// <summary>
    /// Called by Invoke 2.9 s after an accepted SendSheepIn. It moves the state from showing to
    /// leaving and plays the exit tweens: the slide on positions[1], and the fades on the bubble
    /// and label.
    /// </summary>
    void SendSheepAway()
    {
        // The exit only plays while the sheep is in the showing stage. If SendSheepAwayInstantly
        // or SheepOutF has cleared SheepOut, no tween starts.
        if (SheepOut == true)
        {
            SheepOn = true;
            SheepOut = false;

            SOutInTalk.positions[1].ResetToBeginning();
            SOutInTalk.positions[1].enabled = true;
            SOutInTalk.positions[1].Play();

            STalkDissapear.ResetToBeginning();
            STalkDissapear.enabled = true;
            STalkDissapear.Play();

            STalkDissapearLabel.ResetToBeginning();
            STalkDissapearLabel.enabled = true;
            STalkDissapearLabel.Play();
        }
        // Scheduled even when the branch above was skipped; SheepOff then does nothing unless
        // SheepOn is true when it fires 5 s later.
        instance.Invoke("SheepOff", 5f);
    }


    /// <summary>
    /// Final stage, 7.9 s after entry when nothing intervenes. It hides the holder and disables the
    /// exit tweens, rewound to their start, ready for the next cycle.
    /// </summary>
    void SheepOff()
    {
        // A forced SendSheepIn in the meantime sets SheepOn to false, so a stale SheepOff skips
        // the hide unless another SendSheepAway has set SheepOn again before it fires.
        if (SheepOn == true)
        {
            SheepOn = false;
            // Deactivating the holder hides the sheep and bubble together, whatever the tweens
            // last left on screen.
            SSheepHolderObj.SetActive(false);

            SOutInTalk.positions[1].ResetToBeginning();
            SOutInTalk.positions[1].enabled = false;

            STalkDissapear.ResetToBeginning();
            STalkDissapear.enabled = false;

            STalkDissapearLabel.ResetToBeginning();
            STalkDissapearLabel.enabled = false;
        }
    }



    /// <summary>
    /// Stops the cycle at any stage and returns to idle at once. It cancels both pending invokes,
    /// clears the flags, hides the holder, and rewinds and disables all four tweens it drives. It
    /// also snaps scale and position back to their starting values, so the next SendSheepIn starts
    /// from the rest pose.
    /// </summary>
    public static void SendSheepAwayInstantly()
    {
        // Both timers are cancelled so that no late SendSheepAway or SheepOff acts on the next
        // cycle.
        instance.CancelInvoke("SheepOff");
        instance.CancelInvoke("SendSheepAway");

        // Both flags false is the idle state, so the next SendSheepIn is accepted without
        // ForceSheepIn.
        SheepOut = false;
        SheepOn = false;

        SSheepHolderObj.SetActive(false);

        SOutInTalk.positions[0].ResetToBeginning();
        SOutInTalk.positions[0].enabled = false;

        STalkAppear.ResetToBeginning();
        STalkAppear.enabled = false;


        SOutInTalk.positions[1].ResetToBeginning();
        SOutInTalk.positions[1].enabled = false;

        STalkDissapear.ResetToBeginning();
        STalkDissapear.enabled = false;

        STalkDissapearLabel.ResetToBeginning();
        STalkDissapearLabel.enabled = false;


        // Disabling a tween leaves the object where it stopped, so the starting scale and position
        // are written back directly from the tweens' from values.
        STalkAppear.gameObject.transform.localScale = STalkAppear.from;
        SOutInTalk.gameObject.transform.localPosition = SOutInTalk.positions[0].from;
        SSheepHolderObj.SetActive(false);

    }

    /// <summary>
    /// Clears only SheepOut. SheepOn and any pending invokes are left as they are, so a pending
    /// SendSheepAway then plays no exit but still schedules SheepOff.
    /// </summary>
    void SheepOutF()
    {
        SheepOut = false;
    }
  

 

}
