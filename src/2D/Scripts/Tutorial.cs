/*
 * Runs a click-through tutorial of overlay panels, plus the level-fail, level-one-complete and
 * success popups. Awake copies inspector references into static fields so that the static entry
 * points StartTut, LevelOneCompleted, FailLevel and Succeed can be called without an instance.
 * StartTut clears every guard flag and shows panel 1; each click handler from ClickStart through
 * Panel6Click animates its panel out and calls the next PanelN method, which shows the following
 * panel and updates the step label. Tween arrays use index 0 to animate in and index 1 to animate
 * out, and the boolean flags keep repeated clicks or calls from replaying a step.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    /// <summary>
    /// Set true by StartTut and false by Succeed.
    /// </summary>
    public static bool TutorialOn;
    public GameObject G1;
    public GameObject G2;
    public GameObject G3;
    public GameObject G4;
    public GameObject G5;
    public GameObject G6;
    public GameObject G7;
    public GameObject G9;
    public GameObject G9k5;
    public GameObject G10;
    public GameObject BG;
    /// <summary>
    /// Scale tweens per panel; Scales[0] plays the panel in and Scales[1] plays it out.
    /// </summary>
    public TweenScaleDif TG1;
    public TweenScaleDif TG2;
    public TweenScaleDif TG3;
    public TweenScaleDif TG4;
    public TweenScaleDif TG5;
    public TweenScaleDif TG6;
    public TweenScaleDif TG7;
    public TweenScaleDif TG8;
    public TweenScaleDif TG9;
    public TweenScaleDif TG9k5;
    public TweenScaleDif TG10;
    /// <summary>
    /// Move tweens with the same pattern: positions[0] in, positions[1] out.
    /// </summary>
    public TweenPositionDif PG1;
    public TweenPositionDif PG2;
    public TweenPositionDif PG3;
    public TweenPositionDif PG3k5;
    public TweenPositionDif PG4;
    /// <summary>
    /// AG1 and AGB fade in with Alphas[0] and out with Alphas[1].
    /// </summary>
    public TweenAlphaDif AG1;
    public TweenAlphaDif AGB;
    /// <summary>
    /// Click colliders of the panels; each handler disables its own so that panel takes no further
    /// clicks, and StartTut enables them all again.
    /// </summary>
    public BoxCollider B1;
    public BoxCollider B2;
    public BoxCollider B3;
    public BoxCollider B4;
    public BoxCollider B5;
    public BoxCollider B6;
    public BoxCollider B7;
    public BoxCollider B8;
    public BoxCollider B9;
    /// <summary>
    /// Static copies filled in Awake and read by the static methods.
    /// </summary>
    private static BoxCollider SB1;
    private static BoxCollider SB2;
    private static BoxCollider SB3;
    private static BoxCollider SB4;
    private static BoxCollider SB5;
    private static BoxCollider SB6;
    private static BoxCollider SB7;
    private static BoxCollider SB8;
    private static BoxCollider SB9;
    public GameObject MeterToSwitch;
    public GameObject MeterToSwitchBack;
    public GameObject ActionBar;
    public GameObject AmmoBar;
    public GameObject Button1ToSwitch;
    public GameObject Button2ToSwitch;
    public GameObject ShootToSwitch;
    private static TweenScaleDif STG1;
    private static TweenScaleDif STG9;
    private static TweenScaleDif STG9k5;
    private static TweenScaleDif STG10;
    private static TweenPositionDif SPG1;
    private static TweenPositionDif SPG3;
    private static TweenPositionDif SPG4;
    private static TweenPositionDif SPG3k5;
    private static TweenAlphaDif SAGB;
    public MenuChar MCS; 
    /// <summary>
    /// Guard each click handler so it runs once per tutorial run; StartTut clears them.
    /// </summary>
    private static bool Clicked1Once;
    private static bool Clicked2Once;
    private static bool Clicked3Once;
    private static bool Clicked4Once;
    private static bool Clicked5Once;
    private static bool Clicked6Once;
    private static bool Clicked7Once;
    private static bool Clicked8Once;
    private static bool Clicked9Once;
    /// <summary>
    /// Guard the panel-show methods the same way; CO8 guards Panel7End, CO9 guards Panel8 and CO10
    /// guards Panel9, so the numbers do not match the method names.
    /// </summary>
    private static bool CO2;
    private static bool CO3;
    private static bool CO4;
    private static bool CO5;
    private static bool CO6;
    private static bool CO7;
    private static bool CO8;
    private static bool CO9;
    private static bool CO10;
    public GameObject StepsObj;
    public static GameObject SG1;
    public static GameObject SBG;
    public static GameObject SG9;
    public static GameObject SG9k5;
    public static GameObject SG10;

    public UILabel Steps;

    /// <summary>
    /// Zeroed by StartTut and Succeed.
    /// </summary>
    public static int TutorialLevel = 0;

    void Awake()
    {
        // The static entry points dereference the copies made below, so they fail if called before
        // this Awake has run.
        MCS.EnableChar();
        SBG = BG;
        SG1 = G1;
        SG9 = G9;
        SG10 = G10;
        SG9k5 = G9k5;
        SAGB = AGB;
        SPG3 = PG3;
        SPG3k5 = PG3k5;
        SPG4 = PG4;
        STG9 = TG9;
        STG9k5 = TG9k5;
        STG10 = TG10;
        STG1 = TG1;
        SPG1 = PG1;
        SB1 = B1;
        SB2 = B2;
        SB3 = B3;
        SB4 = B4;
        SB5 = B5;
        SB6 = B6;
        SB7 = B7;
        SB8 = B8;
        SB9 = B9;

    }
    public void ClickStart()    
    {
        // Logged on every call, before the guard, so repeated clicks each send the event.
        Prime31.FlurryAnalytics.logEvent("Started Tutorial", false);
        // SetTerm restores the localized template before Replace fills {TUTORIAL_STEP}; once a
        // number has been written the placeholder is gone, so Replace alone would change nothing
        // on later steps.
        Steps.GetComponent<I2.Loc.Localize>().SetTerm("Ingame/Tutorials/Step", null);
        Steps.text = Steps.text.Replace("{TUTORIAL_STEP}", "1/5");

        if (!Clicked1Once)
        {
            SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
            SB1.enabled = false;
            Clicked1Once = true;
            // Stops panel 1's scale-in and plays its scale-out and move-out together, each reset
            // first so that a rerun starts at its beginning.
            TG1.Scales[0].enabled = false;
            TG1.Scales[1].ResetToBeginning();
            PG1.positions[1].ResetToBeginning();
            TG1.Scales[1].enabled = true;
            PG1.positions[1].enabled = true;
            TG1.Scales[1].Play(true);
            PG1.positions[1].Play(true);
            // Panel 2 is shown right away, while panel 1 is still animating out.
            Panel2();
        }
    }
    /// <summary>
    /// Shows panel 2 and plays its scale-in; the CO2 guard keeps a second call from restarting the
    /// tween.
    /// </summary>
    public void Panel2()
    {
        if (!CO2)
        {
            CO2 = true;
            // The step counter stays visible from panel 2 through panel 6; Panel7 hides it.
            StepsObj.SetActive(true);
            Steps.GetComponent<I2.Loc.Localize>().SetTerm("Ingame/Tutorials/Step", null);
            Steps.text = Steps.text.Replace("{TUTORIAL_STEP}", "1/5");

            // Swaps the meter objects for this step; Panel3 swaps them back.
            MeterToSwitchBack.SetActive(false);
            MeterToSwitch.SetActive(true);
            G2.SetActive(true);
            TG2.Scales[0].ResetToBeginning();
            TG2.Scales[0].enabled = true;
            TG2.Scales[0].Play(true);
        }
    }
    public void Panel2Click()
    {
        if (!Clicked2Once)
        {
            SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
            SB2.enabled = false;
            Clicked2Once = true;
            TG2.Scales[0].enabled = false;
            // Deactivates panel 1, which ClickStart only animated out.
            SG1.SetActive(false);
            TG2.Scales[1].ResetToBeginning();
            TG2.Scales[1].enabled = true;
            TG2.Scales[1].Play(true);
            Panel3();
        }
    }
    public void Panel3()
    {
        if (!CO3)
        {
            CO3 = true;
            Steps.GetComponent<I2.Loc.Localize>().SetTerm("Ingame/Tutorials/Step", null);
            Steps.text = Steps.text.Replace("{TUTORIAL_STEP}", "2/5");

            // Reverses the meter swap from Panel2 and shows the action bar and both buttons;
            // Panel4 hides them again.
            MeterToSwitch.SetActive(false);
            MeterToSwitchBack.SetActive(true);
            ActionBar.SetActive(true);
            Button1ToSwitch.SetActive(true);
            Button2ToSwitch.SetActive(true);
            G3.SetActive(true);
            TG3.Scales[0].ResetToBeginning();
            TG3.Scales[0].enabled = true;
            TG3.Scales[0].Play(true);
        }
    }
    public void Panel3Click()
    {
        if (!Clicked3Once)
        {
            SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
            SB3.enabled = false;
            Clicked3Once = true;
            // From here on, each click handler deactivates the panel two steps back, so the
            // previous panel stays up until the next click.
            G2.SetActive(false);
            TG3.Scales[0].enabled = false;
            TG3.Scales[1].ResetToBeginning();
            TG3.Scales[1].enabled = true;
            TG3.Scales[1].Play(true);
            Panel4();
        }
    }
    public void Panel4()
    {
        if (!CO4)
        {
            CO4 = true;
            Steps.GetComponent<I2.Loc.Localize>().SetTerm("Ingame/Tutorials/Step", null);
            Steps.text = Steps.text.Replace("{TUTORIAL_STEP}", "3/5");

            ActionBar.SetActive(false);
            Button1ToSwitch.SetActive(false);
            Button2ToSwitch.SetActive(false);
            G4.SetActive(true);
            TG4.Scales[0].ResetToBeginning();
            TG4.Scales[0].enabled = true;
            TG4.Scales[0].Play(true);
            // Also fades in AG1; Panel4Click fades it out.
            AG1.Alphas[0].ResetToBeginning();
            AG1.Alphas[0].enabled = true;
            AG1.Alphas[0].Play(true);
        }
    }
    public void Panel4Click()
    {
        if (!Clicked4Once)
        {
            SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
            SB4.enabled = false;
            Clicked4Once = true;
            G3.SetActive(false);
            TG4.Scales[0].enabled = false;
            TG4.Scales[1].ResetToBeginning();
            TG4.Scales[1].enabled = true;
            TG4.Scales[1].Play(true);
            AG1.Alphas[0].enabled = false;
            AG1.Alphas[1].ResetToBeginning();
            AG1.Alphas[1].enabled = true;
            AG1.Alphas[1].Play(true);
            Panel5();
        }
    }
    public void Panel5()
    {
        if (!CO5)
        {
            CO5 = true;
            Steps.GetComponent<I2.Loc.Localize>().SetTerm("Ingame/Tutorials/Step", null);
            Steps.text = Steps.text.Replace("{TUTORIAL_STEP}", "4/5");

            G5.SetActive(true);
            // Brings the action bar back with the shoot control; Panel6 hides both again.
            ActionBar.SetActive(true);
            ShootToSwitch.SetActive(true);
            TG5.Scales[0].ResetToBeginning();
            TG5.Scales[0].enabled = true;
            TG5.Scales[0].Play(true);
        }
    }
    public void Panel5Click()
    {
        if (!Clicked5Once)
        {
            SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
            SB5.enabled = false;
            Clicked5Once = true;
            G4.SetActive(false);
            TG5.Scales[0].enabled = false;
            TG5.Scales[1].ResetToBeginning();
            TG5.Scales[1].enabled = true;
            TG5.Scales[1].Play(true);
            Panel6();
        }
    }
    public void Panel6()
    {
        if (!CO6)
        {
            CO6 = true;
            Steps.GetComponent<I2.Loc.Localize>().SetTerm("Ingame/Tutorials/Step", null);
            Steps.text = Steps.text.Replace("{TUTORIAL_STEP}", "5/5");

            G6.SetActive(true);
            // The ammo bar is shown only for this step; Panel7 hides it.
            AmmoBar.SetActive(true);
            ActionBar.SetActive(false);
            ShootToSwitch.SetActive(false);
            TG6.Scales[0].ResetToBeginning();
            TG6.Scales[0].enabled = true;
            TG6.Scales[0].Play(true);
        }
    }
    public void Panel6Click()
    {
        if (!Clicked6Once)
        {
            SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
            SB6.enabled = false;
            Clicked6Once = true;
            G5.SetActive(false);
            TG6.Scales[0].enabled = false;
            TG6.Scales[1].ResetToBeginning();
            TG6.Scales[1].enabled = true;
            TG6.Scales[1].Play(true);
            Panel7();
        }
    }
    public void Panel7()
    {
        if (!CO7)
        {
            CO7 = true;
            // Final panel: the step counter is hidden.
            StepsObj.SetActive(false);

            AmmoBar.SetActive(false);
            G7.SetActive(true);
            PG2.positions[0].ResetToBeginning();
            PG2.positions[0].enabled = true;
            PG2.positions[0].Play(true);
            TG7.Scales[0].ResetToBeginning();
            TG7.Scales[0].enabled = true;
            TG7.Scales[0].Play(true);
        }
    }
    /// <summary>
    /// Unlike the earlier handlers, this one calls no next panel; Panel7End continues the sequence.
    /// </summary>
    public void Panel7Click()
    {
        if (!Clicked7Once)
        {
            SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
            SB7.enabled = false;
            Clicked7Once = true;
            G6.SetActive(false);
            TG7.Scales[0].enabled = false;
            PG2.positions[0].enabled = false;
            TG7.Scales[1].ResetToBeginning();
            TG7.Scales[1].enabled = true;
            TG7.Scales[1].Play(true);
            PG2.positions[1].ResetToBeginning();
            PG2.positions[1].enabled = true;
            PG2.positions[1].Play(true);
        }
    }
    /// <summary>
    /// Goes straight to Panel9, guarded by CO8; no method in this class calls Panel8 or
    /// Panel8Click.
    /// </summary>
    public void Panel7End()
    {
        if (!CO8)
        {
            CO8 = true;
            Panel9();
        }
    }
    public void Panel8()
    {
        if (!CO9)
        {
            CO9 = true;
            // The panel's object is switched on here and switched off by Panel9.
            TG8.gameObject.SetActive(true);
            TG8.Scales[0].ResetToBeginning();
            TG8.Scales[0].enabled = true;
            TG8.Scales[0].Play(true);
        }
    }
    public void Panel8Click()
    {
        if (!Clicked8Once)
        {
            SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
            SB8.enabled = false;
            Clicked8Once = true;
            // Replays the same PG2 out tween that Panel7Click plays.
            PG2.positions[1].ResetToBeginning();
            PG2.positions[1].enabled = true;
            PG2.positions[1].Play(true);
            TG8.Scales[1].ResetToBeginning();
            TG8.Scales[1].enabled = true;
            TG8.Scales[1].Play(true);
        }
    }
    /// <summary>
    /// Closes the tutorial: hides the last panel and panel 8 and fades the background out with
    /// Alphas[1], the reverse of StartTut's fade-in; RemoveBG deactivates the background object
    /// itself.
    /// </summary>
    public void Panel9()
    {
        if (!CO10)
        {
            CO10 = true;
            G7.SetActive(false);
            TG8.gameObject.SetActive(false);
            SAGB.Alphas[1].ResetToBeginning();
            SAGB.Alphas[1].enabled = true;
            SAGB.Alphas[1].Play(true);
        }
    }
    /// <summary>
    /// Hides panels 2 to 7 but leaves G1 and the guard flags alone; only StartTut clears the flags.
    /// </summary>
    public void ResetTut()
    {
        G2.SetActive(false);
        G3.SetActive(false);
        G4.SetActive(false);
        G5.SetActive(false);
        G6.SetActive(false);
        G7.SetActive(false);
    }
    public void RemoveBG()
    {
        SBG.SetActive(false);
    }
    /// <summary>
    /// Shows the level-one-complete popup and plays its scale-in and move-in tweens.
    /// </summary>
    public static void LevelOneCompleted()
    {
        SG9k5.SetActive(true);
        STG9k5.Scales[0].ResetToBeginning();
        STG9k5.Scales[0].enabled = true;
        STG9k5.Scales[0].Play(true);
        SPG3k5.positions[0].ResetToBeginning();
        SPG3k5.positions[0].enabled = true;
        SPG3k5.positions[0].Play(true);
    }
    /// <summary>
    /// Instance wrapper so that a UI event can reach the static LOClickAway; FailLevelClickSend and
    /// SucceedClickSend do the same for their methods.
    /// </summary>
    public void LOClickAwaySend()
    {
        LOClickAway();
    }
    public static void LOClickAway()
    {
        // The sound plays on every call, but the out tweens only on the first call after StartTut,
        // because Clicked9Once is set here and cleared only by StartTut.
        SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
        if (!Clicked9Once)
        {
            Clicked9Once = true;
            STG9k5.Scales[1].ResetToBeginning();
            STG9k5.Scales[1].enabled = true;
            STG9k5.Scales[1].Play(true);
            SPG3k5.positions[1].ResetToBeginning();
            SPG3k5.positions[1].enabled = true;
            SPG3k5.positions[1].Play(true);
        }
    }
    /// <summary>
    /// Deactivates the popup, which LOClickAway only animates out.
    /// </summary>
    public void LOCompleted()
    {
        SG9k5.SetActive(false);
    }
    public static void FailLevel()
    {
        SG9.SetActive(true);
        STG9.Scales[0].ResetToBeginning();
        STG9.Scales[0].enabled = true;
        STG9.Scales[0].Play(true);
        SPG3.positions[0].ResetToBeginning();
        SPG3.positions[0].enabled = true;
        SPG3.positions[0].Play(true);
    }
    /// <summary>
    /// Has no guard, so each call replays the sound and both out tweens.
    /// </summary>
    public static void FailLevelClick()
    {
        SoundMusic.PlayEffect(SoundMusic.EffectType.GuiUp);
        STG9.Scales[1].ResetToBeginning();
        STG9.Scales[1].enabled = true;
        STG9.Scales[1].Play(true);

        SPG3.positions[1].ResetToBeginning();
        SPG3.positions[1].enabled = true;
        SPG3.positions[1].Play(true);
    }
    public void FailLevelClickSend()
    {
        FailLevelClick();
    }
    /// <summary>
    /// Deactivates the fail popup, which FailLevelClick only animates out.
    /// </summary>
    public void FailEnd()
    {
        SG9.SetActive(false);
    }
    /// <summary>
    /// Ends tutorial mode by clearing TutorialOn and TutorialLevel, then shows the success popup.
    /// </summary>
    public static void Succeed()
    {
        TutorialLevel = 0;
        TutorialOn = false;
        SG10.SetActive(true);
        STG10.Scales[0].ResetToBeginning();
        STG10.Scales[0].enabled = true;
        STG10.Scales[0].Play(true);
        SPG4.positions[0].ResetToBeginning();
        SPG4.positions[0].enabled = true;
        SPG4.positions[0].Play(true);
    }
    public void SucceedClickSend()
    {
        SucceedClick();
    }
    /// <summary>
    /// Plays no sound, unlike FailLevelClick, and like it has no guard, so each call replays the
    /// out tweens.
    /// </summary>
    public static void SucceedClick()
    {
        STG10.Scales[1].ResetToBeginning();
        STG10.Scales[1].enabled = true;
        STG10.Scales[1].Play(true);

        SPG4.positions[1].ResetToBeginning();
        SPG4.positions[1].enabled = true;
        SPG4.positions[1].Play(true);
    }
    /// <summary>
    /// Deactivates the success popup, which SucceedClick only animates out.
    /// </summary>
    public void SucceedEnd()
    {
        SG10.SetActive(false);
    }
    /// <summary>
    /// Restarts the tutorial from panel 1 whatever state it was left in: every panel collider is
    /// re-enabled and every guard flag is cleared, so each step can run once again.
    /// </summary>
    public static void StartTut()
    {
        SB1.enabled = true;
        SB2.enabled = true;
        SB3.enabled = true;
        SB4.enabled = true;
        SB5.enabled = true;
        SB6.enabled = true;
        SB7.enabled = true;
        SB8.enabled = true;
        SB9.enabled = true;
        CO2 = false;
        CO3 = false;
        CO4 = false;
        CO5 = false;
        CO6 = false;
        CO7 = false;
        CO8 = false;
        CO9 = false;
        CO10 = false;
        Clicked1Once = false;
        Clicked2Once = false;
        Clicked3Once = false;
        Clicked4Once = false;
        Clicked5Once = false;
        Clicked6Once = false;
        Clicked7Once = false;
        Clicked8Once = false;
        Clicked9Once = false;
        TutorialLevel = 0;
        // Shows the background and fades it in with Alphas[0]; Panel9 fades it out with Alphas[1].
        SBG.SetActive(true);
        SAGB.Alphas[0].ResetToBeginning();
        SAGB.Alphas[0].enabled = true;
        SAGB.Alphas[0].Play(true);
        TutorialOn = true;
        SG1.SetActive(true);
        // Both intro tweens are reset before being enabled and played, so a second run starts them
        // from the beginning rather than where the last run left off.
        STG1.Scales[0].ResetToBeginning();
        SPG1.positions[0].ResetToBeginning();
        STG1.Scales[0].enabled = true;
        SPG1.positions[0].enabled = true;
        STG1.Scales[0].Play(true);
        SPG1.positions[0].Play(true);
    }
}
