/*
 * Runs the mission result panels, the connection checks and the Facebook and server side effects
 * of the game's main menu. UpdateMissions turns the Missionsets progress and start-point arrays
 * into a clamped MissionParameters for one of three mission slots. The skip and claim handlers
 * reveal star objects, replay the slot's first scale tween and schedule MissionCheckEndGame 0.4
 * seconds later; the Back handlers play the second tween. ReadyToClickAgain is the shared latch:
 * skip and claim set it false so a second tap does nothing, and the Back handlers set it true
 * again. Facebook actions and brag posts first race two pings in a coroutine that sets
 * Loads.HasInternet, and bacon pickups count to three before they turn into a golden piggy and a
 * server post.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

using UnityEngine.Advertisements;

using Prime31;

public partial class GUIMaster : MonoBehaviour {

	/// <summary>
	/// Builds the display data for mission slot MissionNumber, which indexes the Missionsets
	/// arrays, so only 0, 1 and 2 are usable. Progress is the distance from the slot's start point,
	/// clamped to the range 0 to AmountNeeded. For example, progress 12, start 5 and needed 5 gives
	/// 7, clamped to 5, a ratio of 1 and Completed true.
	/// </summary>
	public MissionParameters UpdateMissions(int MissionNumber)
	{
		MissionParameters ReturnMissionVar = new MissionParameters();

		int[] valuesProgreso = new int[3];
		valuesProgreso = Missionsets.GetProgress();
		int[] missionStartPointvar = new int[3];
		missionStartPointvar = Missionsets.GetStartPoints();
		int[] AmountNeeded = new int[3];
		AmountNeeded = Missionsets.AmountNeeded;

		// Counts only what was gained since the mission began, not the lifetime total that
		// GetProgress reports.
		int progressMissionvar =  valuesProgreso[MissionNumber] - missionStartPointvar[MissionNumber];

		if(progressMissionvar < 0)
		{
			progressMissionvar = 0;
		}
		if(progressMissionvar > AmountNeeded[MissionNumber])
		{
			progressMissionvar = AmountNeeded[MissionNumber];
		}

		ReturnMissionVar.ProgressAmout = progressMissionvar;
		ReturnMissionVar.AmountNeeded = AmountNeeded[MissionNumber];
		ReturnMissionVar.MissionDescription = Missionsets.MissionDescripText[MissionNumber];
		ReturnMissionVar.MissionHeader = Missionsets.MissionTexts[MissionNumber];

		// The float casts keep this from being integer division, so 3 of 5 gives 0.6 rather than
		// 0.
		float progressvar = (float) progressMissionvar / (float) AmountNeeded[MissionNumber];

		if( progressvar > 1)
		{   
			progressvar = 1;

		}

		if(progressvar >= 1)
		{
			ReturnMissionVar.Completed = true;
		}
		else 
		{
			ReturnMissionVar.Completed = false;

		}

		ReturnMissionVar.ProgressProcent = progressvar;


		// Star rewards come from GameMemory per slot; any other MissionNumber leaves StarsGiven at
		// its default.
		if(MissionNumber == 0)
		{
			ReturnMissionVar.StarsGiven = GameMemory.StarsByMis1;
		}
		else if(MissionNumber == 1)
		{
			ReturnMissionVar.StarsGiven = GameMemory.StarsByMis2;
		}
		else if(MissionNumber == 2)
		{
			ReturnMissionVar.StarsGiven = GameMemory.StarsByMis3;
		}

	
		return ReturnMissionVar;
	}

    /// <summary>
    /// Works only while mission 1 is flagged as skippable and the click latch is open. Clearing
    /// Mish1SSed makes the skip one-shot. A one-star result shows one skip star; any other
    /// StarsByLastMish value shows two.
    /// </summary>
    public void SkipMission1()
    {
		if(Missionsets.Mish1SSed && ReadyToClickAgain)
		{
			ReadyToClickAgain = false;
            Missionsets.Mish1SSed = false;
			Mission1Star1GameOver.SetActive(false);
			Mission1Star2GameOver.SetActive(false);


			// The end-screen star slot that lights up is the one equal to CurrentStars, so with
			// CurrentStars 3 only GainStarEnd3 turns on. Values outside 1 to 4 light nothing.
			if(Missionsets.StarsByLastMish == 1)
			{
				SkipStar1Mission1.SetActive(true);
                if (GameMemory.CurrentStars == 1)
                {
                    GainStarEnd1.SetActive(true);
                }
                if (GameMemory.CurrentStars == 2)
                {
                    GainStarEnd2.SetActive(true);
                }
                if (GameMemory.CurrentStars == 3)
                {
                    GainStarEnd3.SetActive(true);
                }
                if (GameMemory.CurrentStars == 4)
                {
                    GainStarEnd4.SetActive(true);
                }
			}
			else
			{
				SkipStar1Mission1.SetActive(true);
				SkipStar2Mission1.SetActive(true);


                // In the two-star case the two slots ending at CurrentStars light up; for example,
                // CurrentStars 3 lights slots 2 and 3. CurrentStars 1 matches no branch here.
                if (GameMemory.CurrentStars == 2)
                {
                    GainStarEnd1.SetActive(true);
                    GainStarEnd2.SetActive(true);
                }
                if (GameMemory.CurrentStars == 3)
                {
                    GainStarEnd2.SetActive(true);
                    GainStarEnd3.SetActive(true);
                }
                if (GameMemory.CurrentStars == 4)
                {
                    GainStarEnd3.SetActive(true);
                    GainStarEnd4.SetActive(true);
                }
			}

			// Resetting before PlayForward makes the pop tween replay from its start on every
			// press instead of staying at its end state.
			Mission1PopInOut.Scales[0].ResetToBeginning();
			Mission1PopInOut.Scales[0].PlayForward();

			// Invoke calls the method by name, so renaming MissionCheckEndGame breaks this
			// silently. The 0.4 second delay runs it after the pop tween has started.
			Invoke("MissionCheckEndGame", 0.4f);
		
    	}
    }

    /// <summary>
    /// Reopens the click latch and plays the panel's second scale tween; until this runs, all skip
    /// and claim buttons stay dead.
    /// </summary>
    public void MissionPanel1Back()
    {
		ReadyToClickAgain = true;
		Mission1PopInOut.Scales[1].ResetToBeginning();
		Mission1PopInOut.Scales[1].PlayForward();
    }

    /// <summary>
    /// Same flow as SkipMission1, driven by mission 2's skip flag and star objects; the shared
    /// GainStarEnd slots follow the same CurrentStars mapping.
    /// </summary>
    public void SkipMission2()
    {
		if(Missionsets.Mish2SSed && ReadyToClickAgain)
		{
			ReadyToClickAgain = false;
            Missionsets.Mish2SSed = false;
			Mission2Star1GameOver.SetActive(false);
			Mission2Star2GameOver.SetActive(false);

			if(Missionsets.StarsByLastMish == 1)
			{
				SkipStar1Mission2.SetActive(true);
				if (GameMemory.CurrentStars == 1)
				{
					GainStarEnd1.SetActive(true);
				}
				if (GameMemory.CurrentStars == 2)
				{
					GainStarEnd2.SetActive(true);
				}
				if (GameMemory.CurrentStars == 3)
				{
					GainStarEnd3.SetActive(true);
				}
				if (GameMemory.CurrentStars == 4)
				{
					GainStarEnd4.SetActive(true);
				}
			}
			else
			{
				SkipStar1Mission2.SetActive(true);
				SkipStar2Mission2.SetActive(true);

				if (GameMemory.CurrentStars == 2)
				{
					GainStarEnd1.SetActive(true);
					GainStarEnd2.SetActive(true);
				}
				if (GameMemory.CurrentStars == 3)
				{
					GainStarEnd2.SetActive(true);
					GainStarEnd3.SetActive(true);
				}
				if (GameMemory.CurrentStars == 4)
				{
					GainStarEnd3.SetActive(true);
					GainStarEnd4.SetActive(true);
				}
			}
			Mission2PopInOut.Scales[0].ResetToBeginning();
			Mission2PopInOut.Scales[0].PlayForward();

			Invoke("MissionCheckEndGame", 0.4f);

		}
	
    }

    public void MissionPanel2Back()
    {
		ReadyToClickAgain = true;
		Mission2PopInOut.Scales[1].ResetToBeginning();
		Mission2PopInOut.Scales[1].PlayForward();
    }

    /// <summary>
    /// Same flow as SkipMission1 for mission 3, using Mish3SSed and the mission 3 objects.
    /// </summary>
    public void SkipMission3()
    {
		if(Missionsets.Mish3SSed && ReadyToClickAgain)
		{
			ReadyToClickAgain = false;
            Missionsets.Mish3SSed = false;
			Mission3Star1GameOver.SetActive(false);
			Mission3Star2GameOver.SetActive(false);

			if(Missionsets.StarsByLastMish == 1)
			{
				SkipStar1Mission3.SetActive(true);
				if (GameMemory.CurrentStars == 1)
				{
					GainStarEnd1.SetActive(true);
				}
				if (GameMemory.CurrentStars == 2)
				{
					GainStarEnd2.SetActive(true);
				}
				if (GameMemory.CurrentStars == 3)
				{
					GainStarEnd3.SetActive(true);
				}
				if (GameMemory.CurrentStars == 4)
				{
					GainStarEnd4.SetActive(true);
				}
			}
			else
			{
				SkipStar1Mission3.SetActive(true);
				SkipStar2Mission3.SetActive(true);

				if (GameMemory.CurrentStars == 2)
				{
					GainStarEnd1.SetActive(true);
					GainStarEnd2.SetActive(true);
				}
				if (GameMemory.CurrentStars == 3)
				{
					GainStarEnd2.SetActive(true);
					GainStarEnd3.SetActive(true);
				}
				if (GameMemory.CurrentStars == 4)
				{
					GainStarEnd3.SetActive(true);
					GainStarEnd4.SetActive(true);
				}
			}
				Mission3PopInOut.Scales[0].ResetToBeginning();
				Mission3PopInOut.Scales[0].PlayForward();

				Invoke("MissionCheckEndGame", 0.4f);

		}
	
    }

    public void MissionPanel3Back()
    {
		  ReadyToClickAgain = true;
		  Mission3PopInOut.Scales[1].ResetToBeginning();
		  Mission3PopInOut.Scales[1].PlayForward();
    }

    /// <summary>
    /// Unlike the skip handlers, claiming is gated only by the click latch, not by a per-mission
    /// flag. It hides the mission 1 tutorial hint if the tutorial end panel is showing and plays
    /// the claim sound. It then swaps the claim button for the earned star objects, using the same
    /// one-star or two-star slot mapping as the skip handlers.
    /// </summary>
    public void ClaimMission1()
    {
		if(ReadyToClickAgain)
		{
			if (TuturialEndGame.activeSelf)
			{
				TutEndMish1.SetActive(false);
			}

            SoundMusic.PlayEffect(SoundMusic.EffectType.ClaimStar);
			ReadyToClickAgain = false;
			// The claim button that is hidden must match the one that was shown for this star
			// count, or a stale button stays visible.
			if(Missionsets.StarsByLastMish == 1)
			{
				Claim1StarMission1.SetActive(false);
				ClaimStar1Mission1.SetActive(true);
				if (GameMemory.CurrentStars == 1)
				{
					GainStarEnd1.SetActive(true);
				}
				if (GameMemory.CurrentStars == 2)
				{
					GainStarEnd2.SetActive(true);
				}
				if (GameMemory.CurrentStars == 3)
				{
					GainStarEnd3.SetActive(true);
				}
				if (GameMemory.CurrentStars == 4)
				{
					GainStarEnd4.SetActive(true);
				}
			}
			else
			{
				Claim2StarMission1.SetActive(false);
				ClaimStar1Mission1.SetActive(true);    
				ClaimStar2Mission1.SetActive(true);

				if (GameMemory.CurrentStars == 2)
				{
					GainStarEnd1.SetActive(true);
					GainStarEnd2.SetActive(true);
				}
				if (GameMemory.CurrentStars == 3)
				{
					GainStarEnd2.SetActive(true);
					GainStarEnd3.SetActive(true);
				}
				if (GameMemory.CurrentStars == 4)
				{
					GainStarEnd3.SetActive(true);
					GainStarEnd4.SetActive(true);
				}
			}
			Mission1PopInOut.Scales[0].ResetToBeginning();
			Mission1PopInOut.Scales[0].PlayForward();

			Invoke("MissionCheckEndGame", 0.4f);

		}
    }

    /// <summary>
    /// Mirror of ClaimMission1 for mission 2, with its own tutorial hint and claim button objects.
    /// </summary>
    public void ClaimMission2()
    {
		if(ReadyToClickAgain)
		{
			if (TuturialEndGame.activeSelf)
			{
				TutEndMish2.SetActive(false);
			}

            SoundMusic.PlayEffect(SoundMusic.EffectType.ClaimStar);
			ReadyToClickAgain = false;
			if(Missionsets.StarsByLastMish == 1)
			{
				Claim1StarMission2.SetActive(false);
				ClaimStar1Mission2.SetActive(true);
				if (GameMemory.CurrentStars == 1)
				{
					GainStarEnd1.SetActive(true);
				}
				if (GameMemory.CurrentStars == 2)
				{
					GainStarEnd2.SetActive(true);
				}
				if (GameMemory.CurrentStars == 3)
				{
					GainStarEnd3.SetActive(true);
				}
				if (GameMemory.CurrentStars == 4)
				{
					GainStarEnd4.SetActive(true);
				}
			}
			else
			{
				Claim2StarMission2.SetActive(false);   
				ClaimStar1Mission2.SetActive(true);     
				ClaimStar2Mission2.SetActive(true);

				if (GameMemory.CurrentStars == 2)
				{
					GainStarEnd1.SetActive(true);
					GainStarEnd2.SetActive(true);
				}
				if (GameMemory.CurrentStars == 3)
				{
					GainStarEnd2.SetActive(true);
					GainStarEnd3.SetActive(true);
				}
				if (GameMemory.CurrentStars == 4)
				{
					GainStarEnd3.SetActive(true);
					GainStarEnd4.SetActive(true);
				}
			}
			Mission2PopInOut.Scales[0].ResetToBeginning();
			Mission2PopInOut.Scales[0].PlayForward();

			Invoke("MissionCheckEndGame", 0.4f);
		}
    }

    /// <summary>
    /// Mirror of ClaimMission1 for mission 3.
    /// </summary>
    public void ClaimMission3()
    {
		if(ReadyToClickAgain)
		{
			if (TuturialEndGame.activeSelf)
			{
				TutEndMish3.SetActive(false);
			}

            SoundMusic.PlayEffect(SoundMusic.EffectType.ClaimStar);
			ReadyToClickAgain = false;
			if(Missionsets.StarsByLastMish == 1)
			{
				Claim1StarMission3.SetActive(false);
				ClaimStar1Mission3.SetActive(true);
				if (GameMemory.CurrentStars == 1)
				{
					GainStarEnd1.SetActive(true);
				}
				if (GameMemory.CurrentStars == 2)
				{
					GainStarEnd2.SetActive(true);
				}
				if (GameMemory.CurrentStars == 3)
				{
					GainStarEnd3.SetActive(true);
				}
				if (GameMemory.CurrentStars == 4)
				{
					GainStarEnd4.SetActive(true);
				}
			}
			else
			{
				Claim2StarMission3.SetActive(false);   
				ClaimStar1Mission3.SetActive(true);     
				ClaimStar2Mission3.SetActive(true);

				if (GameMemory.CurrentStars == 2)
				{
					GainStarEnd1.SetActive(true);
					GainStarEnd2.SetActive(true);
				}
				if (GameMemory.CurrentStars == 3)
				{
					GainStarEnd2.SetActive(true);
					GainStarEnd3.SetActive(true);
				}
				if (GameMemory.CurrentStars == 4)
				{
					GainStarEnd3.SetActive(true);
					GainStarEnd4.SetActive(true);
				}
			}
			Mission3PopInOut.Scales[0].ResetToBeginning();
			Mission3PopInOut.Scales[0].PlayForward();

			Invoke("MissionCheckEndGame", 0.4f);
		}
    }

    /// <summary>
    /// Closes all the popups listed below. If the new-version popup was the one open and the player
    /// has anything in BallPouch, it first shows the ammo-crate-to-gems popup, labelled with the
    /// value ConvertAmmoCrateToGems returns.
    /// </summary>
    public void CloseEyeBlasters()
    {
		EyeBlasterAmmoCrateToGems.SetActive(false);

		
		// This check must run before EyeBlasterNewVersion is deactivated below; otherwise
		// activeSelf would already be false and the conversion would never show.
		if(EyeBlasterNewVersion.activeSelf && GameMemory.BallPouch > 0)
		{
			EyeBlasterAmmoCrateToGems.SetActive(true);

			GemConversionEyeBlasterTxt.text = "+" +  GameMemory.ConvertAmmoCrateToGems().ToString();
		}

         EyeBlasterFaceboo.SetActive(false);
         EyeBlasterGameCenter.SetActive(false);
         EyeBlasterNewVersion.SetActive(false);
         EyeBlasterOffer.SetActive(false);
         EyeBlasterGooglePlaySignIn.SetActive(false);
    }

    /// <summary>
    /// Runs 5 seconds after Start. A stored AndroidIsSignedIn value of 1 triggers a silent Play
    /// Games sign-in and swaps the sign-in icon for the leaderboard and achievement buttons. Any
    /// other value leaves the sign-in icon visible.
    /// </summary>
    private void CheckSignedInPlay()
    {
        if (Prime31.P31Prefs.getInt("AndroidIsSignedIn") == 1)
        {
            LoadSaveGoogleOnce = true;
            Prime31.PlayGameServices.attemptSilentAuthentication();
            GameCenerIconAndroid.SetActive(false);
            AndroidHighScore.SetActive(true);
            AndroidAchievements.SetActive(true);

        }
        else
        {
            GameCenerIconAndroid.SetActive(true);
        }
    }
     


    
    void Awake() {
      

        

    }

    private void GetSponsorPayStuff()
    {

    }

	// Use this for initialization
	void Start () {

        // Chooses one of three logos by the current I2 Localization language name; the comparison
        // is exact, so a different spelling of the language falls through to the default logo.
        if (I2.Loc.LocalizationManager.CurrentLanguage.Equals("Chinese (Chinese)"))
        {
            ChinaLogo.SetActive(true);
            TaiwanLogo.SetActive(false);
            Logo.SetActive(false);
        }
        else if( I2.Loc.LocalizationManager.CurrentLanguage.Equals("Taiwan (Taiwan)"))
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
        
        // Every ad shown with these options reports its outcome to HandleShowResult.
        options = new ShowOptions();
		options.resultCallback = HandleShowResult;

        // The purchase helper lives on a persistent PreItemLoad object. It gets a back reference
        // to this menu so it can call into it.
        if (GameObject.Find("PreItemLoad") != null)
        {
			AndroidBuyHolder = GameObject.Find("PreItemLoad").GetComponent<AndroidBuy>();
			AndroidBuyHolder.MasterMenu = this;
        }

        PopUpNumberSystem.PopCam = CameraPart;

        GlobalGameOverTimer = GameOverTimer;
        GlobalGameOverTimerNoReSupply = GameOverTimerNoReSupply;

        // The Ads object is looked up only when PreItemLoad exists, so AdScriptToUse stays
        // unassigned otherwise.
        if (GameObject.Find("PreItemLoad") != null)
        {
			AdScriptToUse = GameObject.Find("Ads").GetComponent<AdsScript>();
        }
       
        // Shows the new-content popup once, outside the tutorial. Writing ContentPatch3 back to 0
        // keeps it from appearing on the next start.
        if (GameMemory.TUTORIALENABLED == 0 && Prime31.P31Prefs.getInt("ContentPatch3") == 1)
        {
            Prime31.P31Prefs.setInt("ReadAchievementsOnce", 1);
            EyeBlasterNewVersion.SetActive(true);   
			GameMemory.ContentPatch2 = 0;
			Prime31.P31Prefs.setInt("ContentPatch3",0);
        }
        else
        {
            EyeBlasterNewVersion.SetActive(false);
        }
      

            // The sign-in icon starts visible; CheckSignedInPlay may hide it once it runs 5
            // seconds later.
            GameCenerIconAndroid.SetActive(true);
            Invoke("CheckSignedInPlay", 5f);
        
        
        

        
        Placement.RandomListOfDailies = DailyRandomList;
   



	}
	
	/// <summary>
	/// Runs at the fixed physics rate. In game it refreshes the score label and the gold label,
	/// which is this run's coins plus cow coins. In the menu it spins the wagon around the world
	/// origin's vertical axis by Speed times -0.02 degrees per step; for example, Speed 50 turns it
	/// -1 degree per step.
	/// </summary>
	void  FixedUpdate () {

        if (CurrentlyIngame)
        {
            ScoreLabelInGame.text = GameMemory.CurrentScore.ToString();
            GoldLabelInGame.text = (GameMemory.CoinsSinceGameStarted + GameMemory.CowCoinsInCurrentRound).ToString();
        }
        else
        {
            WagonToMoveMenu.transform.RotateAround(Vector3.zero, Vector3.up, Speed * -0.02f);
        }
	
	}
    
    



    /// <summary>
    /// Shows the loading indicator before the connection test; CheckConnection hides it again on
    /// failure.
    /// </summary>
    public void ConnectToFacebook()
    {
		FriendsLoadingToFB.SetActive(true);
        TestIfConnection("Facebook");
    }

    /// <summary>
    /// HasInternet is reset first so an earlier result cannot count for this test. Two pings go to
    /// the addresses held by Loads, and either one succeeding is enough.
    /// </summary>
    private void TestIfConnection(string ConnectionRequestFor)
    {
		Loads.HasInternet = false;
		Ping RPing = new Ping(Loads.AlterPing);
		Ping TPing = new Ping(Loads.AlterPingMain);
         
		StartCoroutine(CheckConnection(RPing, TPing,ConnectionRequestFor));
    }
	/// <summary>
	/// Polls once per frame until a ping finishes or about 10 seconds of frame time pass.
	/// CurrentlyTestingConnection stays true for the whole wait.
	/// </summary>
	private IEnumerator CheckConnection(Ping RPing, Ping TPing, String RequestFor) {
		CurrentlyTestingConnection = true;
       
		float MaxWait = 10.0f;  

		bool loadtrial = false;  
		while (!loadtrial && (!RPing.isDone && !TPing.isDone))
		{
			if(RPing.isDone)
			{
				loadtrial = RPing.isDone;
			}
			if(TPing.isDone)
			{
				loadtrial = TPing.isDone;
			}

			if(MaxWait <= 0.0f) 
			{
				loadtrial = true;
			}
			MaxWait -= Time.deltaTime;
			yield return null;
		}

		// Ping.time is -1 until a reply arrives, so a ping counts only if it finished with a time.
		// The request string then picks the action: Facebook init, one of two like pages, or
		// nothing for any other string.
		if( (RPing.isDone && RPing.time > -1) ||  (TPing.isDone && TPing.time > -1))
		{
			
			Loads.HasInternet = true;
            //THIS IS WHERE THE MAJOR STUFF HAPPENS
            if (RequestFor.Equals("Facebook"))
            {
                FBGuiManage.InitFB();
            }
            else if (RequestFor.Equals("FBBlockAmok"))
            {
                LikeBlockAmokOnFB();
            }
            else if (RequestFor.Equals("FBALLCAPS"))
            {
                LikeALLCAPSOnFB();
            }
		}
        // On failure the Facebook request returns the UI to the pre-sign-in state with the
        // no-connection message. The loading indicator is hidden for every request type.
        if(!Loads.HasInternet)
		{
            if (RequestFor.Equals("Facebook"))
            {
                PreSignedOnFB.SetActive(true);
                PostSignedOnFB.SetActive(false);
                NoFBConnection.SetActive(true);
                WeWantYouFB.SetActive(false);
				FriendsLoadingToFB.SetActive(false);
            }
			FriendsLoadingToFB.SetActive(false);
		}

		CurrentlyTestingConnection = false;

	}

    /// <summary>
    /// Waits for the download and ignores errors. It drops the first character of the reply and
    /// splits the rest on commas, keeping non-empty fields from the first four positions. For
    /// example, a reply "x12,34,,56" becomes fields 12, 34, empty and 56.
    /// </summary>
    private IEnumerator BaconFetchReturn(WWW wa) {

         yield return wa;
         if(wa.error != null)
         {
         }
         else if(wa.text != null && !wa.text.Equals(String.Empty))
         {  
             string FIDS = wa.text;
             FIDS = FIDS.Substring(1);
             
             string[] Fidss = new string[]{System.String.Empty, System.String.Empty, System.String.Empty, System.String.Empty};
             Fidss = FIDS.Split(new char[]{','});
             string[] checkS = new string[]{System.String.Empty, System.String.Empty, System.String.Empty, System.String.Empty};
             int i = 0;
             while(i < Fidss.Length)
             {
                 if(Fidss[i].Length > 0 && i < 4)
                 {
                     checkS[i] = Fidss[i];
                 }
                 i++;
             
             }
             // Stores the first three IDs together, but only when at least one new ID arrives for
             // a stored ID that is shorter than 2 characters.
             if ((checkS[0].Length > 0 && GameMemory.BaconID1.Length < 2) || (checkS[1].Length > 0 && GameMemory.BaconID2.Length < 2) || (checkS[2].Length > 0 && GameMemory.BaconID3.Length < 2))
             {
                 GameMemory.SetFBBid(checkS[0], checkS[1], checkS[2]);
             }
         }
        
     }

    /// <summary>
    /// Handles the Facebook friends request. On error it shows the player's own best score and the
    /// sign-in prompt, and PreSignedOnFB ends active on both inner branches. On success it walks
    /// every list value in the result and adds each friend that has an installed key, with score 0
    /// and the last picture URL found, unless FriendsScript already holds that ID.
    /// </summary>
    private void completionHandler(string error, object result)
    {
		Dictionary<string, object> resultFriends = new Dictionary<string, object>();
        if(error != null)
        {
			PurchaseTimer.SetActive(false);

            ScoreIfAlone.text = GameMemory.BestScore.ToString();
            PostSignedOnFB.SetActive(false);
            if (Prime31.FacebookAndroid.isSessionValid())
            {
                PreSignedOnFB.SetActive(false);
            }
            else
            {
                WeWantYouFB.SetActive(true);
                NoFBConnection.SetActive(false);
                PreSignedOnFB.SetActive(true); 
            }
            PreSignedOnFB.SetActive(true); 
           
        }
        else
        {
			resultFriends = result as Dictionary<string, object>;

            foreach( KeyValuePair<string, object> kv in resultFriends )
            {
				
				List<object> list = new List<object>();
				list = kv.Value as List<object>;

				if(list != null && list.Count > 0)
				{
					
					foreach( object friend in list )
					{
						String Name = String.Empty;
						String FriendID = String.Empty;
						String PictureURL = String.Empty;
						int Highscore = 0;
						Dictionary<string, object> friendFields = new Dictionary<string, object>();

						friendFields = friend as Dictionary<string, object>;

						// Name and id are read by scanning the keys, so a friend entry without
						// them is added with empty strings.
						foreach( KeyValuePair<string, object> Kvpair in friendFields )
						{

							if(Kvpair.Key.Equals("name"))
							{
								Name = Kvpair.Value.ToString();
							}
							
							if(Kvpair.Key.Equals("id"))
							{
								FriendID = Kvpair.Value.ToString();
							}
						}

						if(friendFields.ContainsKey("installed"))
                        {
                            
							Dictionary<string, object> Picture = new Dictionary<string, object>();
							Picture = friendFields["picture"] as Dictionary<string, object>;

							foreach( KeyValuePair<string, object> Kvpair in Picture )
							{
								Dictionary<string, object> URLS = new Dictionary<string, object>();
								URLS = Kvpair.Value as Dictionary<string, object>;

								PictureURL = URLS["url"].ToString();
							}
							
							Highscore = 0;
							// The ID check keeps repeated responses from adding the same friend
							// twice.
							if(!FriendsScript.IDlist.Contains(FriendID))
							{
								FriendsScript.AddFriend(Name, FriendID,Highscore,PictureURL, null,	null);
							}
                        }
					}
				}
              
            }
			PreSignedOnFB.SetActive(false);
			PostSignedOnFB.SetActive(true);
            
        }

    }
    

     /// <summary>
     /// Asks the Android package manager for every installed package and returns true at the first
     /// name that compares equal to package. Each entry's Java object is disposed as it goes; this
     /// works only on an Android player.
     /// </summary>
     private bool checkPackageAppIsPresent (string package){
          AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
          AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
          AndroidJavaObject pm = currentActivity.Call<AndroidJavaObject>("getPackageManager");
          AndroidJavaObject list = pm.Call<AndroidJavaObject>("getInstalledPackages", 0);
          int size = list.Call<int>("size");
          for(int i=0; i<size; ++i) {
              AndroidJavaObject app = list.Call<AndroidJavaObject>("get",i);
              string packageName = app.Get<string>("packageName");
              app.Dispose();
              if(packageName.CompareTo(package) == 0){
                  return true;
              }
          }
          return false;
      }

    
    
    /// <summary>
    /// Waits for the rank post to finish; the result is not used in either branch.
    /// </summary>
    private IEnumerator RankPostReturn(WWW w) {

        yield return w;
        if(w.error != null)
        {
        }
        else
        {
        }
     }
    
    /// <summary>
    /// Posts the player's MEID and CurrentMissionBonus as the rank. The request is fire-and-forget
    /// apart from RankPostReturn waiting on it.
    /// </summary>
    private void RankToServer()
    {
         WWWForm form = new WWWForm();
         form.AddField("user", GameMemory.MEID);
         form.AddField("rank", GameMemory.CurrentMissionBonus);

         WWW w = new WWW("https://game-server.example/RankUp.php", form);
         StartCoroutine(RankPostReturn(w));
    
    }
        
    /// <summary>
    /// Adds one bacon, updates the counter label, and marks slot 1 as taken in memory and in prefs
    /// so it stays taken after a restart. For example, going from 2 to 3 bacon with no daily pig
    /// yet triggers BaconToPig.
    /// </summary>
    private void TakenBacon1()
    {
         
        GameMemory.AddBacon(1);
        BaconCounter.text = GameMemory.AmountOfBacon.ToString()+ " / 3";
        GameMemory.Bacon1Taken = 1;
        Prime31.P31Prefs.setInt("Bacon1Taken", 1);
        if (GameMemory.AmountOfBacon >= 3 && GameMemory.DailyBaconPig == 0)
        {
            BaconToPig();
        }
    }
      
    /// <summary>
    /// Same as TakenBacon1 for slot 2.
    /// </summary>
    private void TakenBacon2()
    {
        GameMemory.AddBacon(1);
        BaconCounter.text = GameMemory.AmountOfBacon.ToString() + " / 3";
        GameMemory.Bacon2Taken = 1;
        Prime31.P31Prefs.setInt("Bacon2Taken", 1);
        if (GameMemory.AmountOfBacon >= 3 && GameMemory.DailyBaconPig == 0)
        {
            BaconToPig();
        }
        
    
    }
        
    /// <summary>
    /// Same as TakenBacon1 for slot 3.
    /// </summary>
    private void TakenBacon3()
    {
        GameMemory.AddBacon(1);
        BaconCounter.text = GameMemory.AmountOfBacon.ToString()+ " / 3";;
        GameMemory.Bacon3Taken = 1;
        Prime31.P31Prefs.setInt("Bacon3Taken", 1);
        if (GameMemory.AmountOfBacon >= 3 && GameMemory.DailyBaconPig == 0)
        {
            BaconToPig();
        }
    }
    /// <summary>
    /// Turns three bacon into a golden piggy. It hides the progress panel, resets the counter,
    /// spends the bacon, counts the pig and opens the piggy bank panel. It also clears the stored
    /// bacon IDs and all three taken flags so a new round of collecting can start.
    /// </summary>
    private void BaconToPig()
    {
        BaconProgressPanel.SetActive(false);
        BaconCounter.text = "0 / 3";
        BaconCollected.SetActive(true);
        BaconNoYetCollected.SetActive(false);
        GameMemory.UseBacon();
        GameMemory.GMPig++;

          BreakPig.IsGolden = true;
          Placement.PiggyShot = 1;
          PiggyBankPanel.SetActive(true);
          GameMemory.SetFBBid(String.Empty, String.Empty, String.Empty);
          GameMemory.Bacon1Taken = 0;
          Prime31.P31Prefs.setInt("Bacon1Taken", 0);
          GameMemory.Bacon2Taken = 0;
          Prime31.P31Prefs.setInt("Bacon2Taken", 0);
          GameMemory.Bacon3Taken = 0;
          Prime31.P31Prefs.setInt("Bacon3Taken", 0);

          
          WWWForm form = new WWWForm();
          form.AddField("user", GameMemory.MEID);

          // Constructing the WWW starts the post at once; BaconEatReturn only waits on it.
          WWW w = new WWW("https://game-server.example/BaconEat.php", form);
          
		  // The lifetime bacon-pig count is saved so the achievement threshold of 10 holds across
		  // sessions.
		  GameMemory.GMBaconPig++;
		  Prime31.P31Prefs.setInt("GMBaconPig", GameMemory.GMBaconPig);

		  if (GameMemory.GMBaconPig >= 10)
		  {
			  // When not signed in to Play Games, the achievement ID is appended to a
			  // comma-terminated pref list and ReadAchievementsOnce is reset to 0 instead of
			  // unlocking it now.
			  if(GameMemory.AndroidIsSignedIn == 1)
			  {
				  PlayGameServices.unlockAchievement("ACHIEVEMENT_ID_BACON_PIG", true);
			  }
			  else
			  {
				  Prime31.P31Prefs.setInt("ReadAchievementsOnce",0);
				  Prime31.P31Prefs.setString("AndAchiementList",Prime31.P31Prefs.getString("AndAchiementList") + "ACHIEVEMENT_ID_BACON_PIG,");
			  }
		  }
          StartCoroutine(BaconEatReturn(w));
          

    }

    
    
    
    /// <summary>
    /// Waits for the bacon post; the result is not used.
    /// </summary>
    private IEnumerator BaconEatReturn(WWW wa) {

        yield return wa;
        if(wa.error != null)
        {
        }
       
     }
    
    
    /// <summary>
    /// Uses the same ping race as CheckConnection but does not touch CurrentlyTestingConnection,
    /// and it shows nothing on failure. On success the brag text comes from the localized term,
    /// with {HIGH_SCORE} replaced by the best score.
    /// </summary>
    private IEnumerator tryPingFB(Ping RPing, Ping TPing) {


		float MaxWait = 10.0f;  

		bool loadtrial = false;  
		while (!loadtrial && (!RPing.isDone && !TPing.isDone))
		{
			if(RPing.isDone)
			{
				loadtrial = RPing.isDone;
			}
			if(TPing.isDone)
			{
				loadtrial = TPing.isDone;
			}

			if(MaxWait <= 0.0f) 
			{
				loadtrial = true;
			}
			MaxWait -= Time.deltaTime;
			yield return null;
		}

		if( (RPing.isDone && RPing.time > -1) ||  (TPing.isDone && TPing.time > -1))
		{
			Loads.HasInternet = true;
			
          String ChosenBrag = System.String.Empty;
          ChosenBrag = "I just got "+ GameMemory.BestScore+" points in Block Amok! Can you beat it?";
                
			// SetTerm fills FBTrans's text, which the next line reads; the term must be set before
			// that read.
			FBTrans.GetComponent<I2.Loc.Localize>().SetTerm("Other/Facebook/FBmyHighscoreBrag", null);
			ChosenBrag = FBTrans.text;
			ChosenBrag = ChosenBrag.Replace("{HIGH_SCORE}",GameMemory.BestScore.ToString());
    
              String ChosenUrl = String.Empty;
              ChosenUrl = "http://facebook.com/BlockAmok";
            
            if(Loads.HasInternet)
            {
                
                // Without Facebook permission it starts the Facebook init flow rather than opening
                // the share dialog.
                if(GameMemory.HasFaceBookAllowed == 0)
                {
                    FBGuiManage.InitFB();
                }
                else
                {
                    var parameters = new Dictionary<string, object>();
                    parameters.Add("contentURL", ChosenUrl);
                    parameters.Add("title", "Block Amok");
                    parameters.Add("imageURL", "http://game-server.example/FBBA.png");
                    parameters.Add("description", ChosenBrag);
                    FacebookAndroid.showFacebookShareDialog(parameters);
                }

                
            }
        }
    
    }
    /// <summary>
    /// Resets HasInternet and starts the brag coroutine, which shares only if one of the two pings
    /// succeeds.
    /// </summary>
    private void PostBrag()
    {
		Loads.HasInternet = false;
		Ping RPing = new Ping(Loads.AlterPing);
		Ping TPing = new Ping(Loads.AlterPingMain);

		StartCoroutine(tryPingFB(RPing, TPing));

    }
    
    private void CloseNoAdventureCon()
    {
        NoAdventureCon.SetActive(false);
    }

    /// <summary>
    /// Sends the typed code, then starts the purchase timer while the server replies.
    /// </summary>
    private void VoucherSendButton()
    {
        VoucherReward(VoucherInputField.value);
        StartPurchaseTimer();
    }
    public void VoucherRewardFailed()
    {
        VoucherFailed.SetActive(true);
    }
    public void CloseVoucherRewardFailed()
    {
        VoucherFailed.SetActive(false);
    }
    public void CloseVoucherRewardSuccess()
    {
        VoucherSuccess.SetActive(false);
    }
    public void OpenVoucherRewardSuccess()
    {
        VoucherSuccess.SetActive(true);
    }

    public void RemoveVoucherLabel()
    {
        VoucherInputLabel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Posts the typed code as VouchId; VoucherReturn handles the reply.
    /// </summary>
    private void VoucherReward(string InputString)
    {

        WWWForm form = new WWWForm();
        form.AddField("VouchId", InputString);

        WWW w = new WWW("https://game-server.example/vouchersystem.php", form);
        StartCoroutine(VoucherReturn(w));
    }
   
}
