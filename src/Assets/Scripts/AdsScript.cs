/*
 * Grants in-game rewards after a fully watched Vungle video ad. Start initializes the Vungle and
 * Unity Ads SDKs and then subscribes handlers to Vungle events, of which only the ad-finished
 * handler does work. That handler reads static request flags on GUIMaster, grants the matching
 * reward through a GUIMaster instance (or through GameMemory for coins), and then clears every
 * flag. An ad that was not watched to the end grants nothing and leaves the flags as they were.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Prime31;

public class AdsScript : MonoBehaviour
{
    /// <summary>
    /// GUI MENU REFERENCE FOR ADDING COINS
    /// </summary>
    public GUIMaster MasterMenu;
    public static bool VungleAdReady = false;

    /// <summary>
    /// INTIALIZE VUNGLE AND UNITy ADS
    /// </summary>
    private void Start()
    {
        // Kick things off by calling Vungle.init with your Android or iOS app id
        Vungle.init("YOUR_VUNGLE_APP_ID", string.Empty, string.Empty);

        // Initialize Unity Ads with your game id
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        initializeEventHandlers();
    }

    /// <summary>
    /// INTIALIZE VIDEO ADS
    /// </summary>
    private void initializeEventHandlers()
    {
        // listen to all events
        Vungle.onAdStartedEvent += () =>
        {
        };
        Vungle.onAdFinishedEvent += (AdFinishedEventArgs args) =>
        {
            if (args.IsCompletedView)
            {
                // If no GUIMaster was assigned in the inspector, it is looked up on the scene
                // object named "Camera" before any reward uses it.
                if(MasterMenu == null && (GameObject.Find("Camera") != null))
                {
                    MasterMenu = GameObject.Find("Camera").GetComponent<GUIMaster>(); //REFERENCE TO UPDATE COINS
                }
                // The flags are checked in order: crates, coins, extra ammo, then daily. Only the
                // first flag that is set grants its reward.
                if(GUIMaster.AdWatchedForAmmoCrates == true)
                {
                    // When ShowRewardVid is 1, it is set to 0 and saved through P31Prefs so the
                    // change persists. The free-supply button is hidden, the piggy bank is shown,
                    // and OpenVideoCrate gets true.
                    if (GameMemory.ShowRewardVid == 1)
                    {
                        GameMemory.ShowRewardVid = 0;
                        P31Prefs.setInt("ShowRewardVid", GameMemory.ShowRewardVid);
                        MasterMenu.FreeSupplyVideoButton.SetActive(false);
                        MasterMenu.PiggyBankOn.SetActive(true);
                        MasterMenu.PiggyBankWait.SetActive(false);
                        MasterMenu.OpenVideoCrate(true);
                    }
                    else
                    {
                        // Otherwise OpenVideoCrate gets false and the piggy bank switches to its
                        // wait state.
                        MasterMenu.OpenVideoCrate(false);
                        MasterMenu.PiggyBankOn.SetActive(false);
                        MasterMenu.PiggyBankWait.SetActive(true);
                    }
                    GUIMaster.AdWatchedForAmmoCrates = false;
                }
                else if(GUIMaster.AdWatchedForCoins == true)
                {
                    GUIMaster.AdWatchedForCoins = false;
                    GameMemory.FreeCoin(200);
                }
                else if(GUIMaster.AdWatchedForExtraAmmo == true)
                {
                    GUIMaster.AdWatchedForExtraAmmo = false;
                    MasterMenu.StartGame();
                    // StartGame runs first, then one extra shot is added and the label is updated
                    // to match, for example 3 shots becomes 4.
                    Movement.ShotsAvailable++;
                    MasterMenu.ShotsLeftLabel.text = Movement.ShotsAvailable.ToString();
                }
                else if(GUIMaster.AdWatchedForExtraAmmoDaily == true)
                {
                    GUIMaster.AdWatchedForExtraAmmoDaily = false;
                    MasterMenu.ResumeDaily();
                }
                if (GUIMaster.AdWatchedForExtraAmmo == true)	// Starting extra ammo for normal play
                {
                    MasterMenu.StartGame();
                }
                // All four flags are cleared so each watched ad rewards at most once and the next
                // ad starts with no leftover request.
                GUIMaster.AdWatchedForAmmoCrates = false;
                GUIMaster.AdWatchedForExtraAmmoDaily = false;
                GUIMaster.AdWatchedForCoins = false;
                GUIMaster.AdWatchedForExtraAmmo = false;
            }
        };
        Vungle.adPlayableEvent += ( bool adPlayable ) =>
        {
        };
        Vungle.onLogEvent += ( string log ) => 
        {
        };
    }
}
