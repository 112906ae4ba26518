/*
 * Checks for internet access by pinging two fixed addresses and keeps the outcome in static fields
 * other scripts read. Awake starts the check and keeps this object alive across scene loads;
 * failures schedule a retry every 5.1 seconds, and the first success runs SetInits once.
 */
using UnityEngine;
using System.Collections;

public class Loads : MonoBehaviour {

	public static string AlterPing = "4.2.2.2";
    public static string AlterPingMain = "8.8.8.8";
    WWW www;
	public static bool HasInternet;
    public static bool WasSet;
    public StoreKitGM SKGM;
    public static StoreKitGM SSKGM;
    bool loadtrial;
    public static int AdCounter = 5;
    string _registrationId;
    public static bool LowEnd;

    public AssetBundle DownloadedDeal;
    public static bool DealFound;
    public static bool DealGotten;
    WWW vvv;

    IEnumerator Loader()
    {
        vvv = new WWW("https://games.example/TrialBundle.unity3d");
        yield return vvv;

        // DealFound only needs the request to finish without an error; DealGotten additionally
        // needs a non-null asset bundle.
        if (vvv.error == null)
        {
            DealFound = true;
            DownloadedDeal = vvv.assetBundle;
        }

        if (DownloadedDeal != null)
        {
            DealGotten = true;
        }
        
    }


	IEnumerator tryPing(Ping RPing, Ping TPing)
	{
		float MaxWait = 5.0f;

		bool loadtrial = false;

		// Exits once either ping finishes or, via the countdown, after about 5 seconds of frames.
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
			if (MaxWait <= 0)
			{
				loadtrial = true;
			}
			MaxWait -= Time.deltaTime;
			yield return null;
		}
		// Unity reports a negative time for a ping without a reply, so success needs a finished
		// ping with time zero or more.
		if (RPing.isDone && !(RPing.time < 0) || TPing.isDone && !(TPing.time < 0))
		{

			HasInternet = true;

            if (!WasSet)
            {
                SetInits();
            }
		}
		else if (!HasInternet && !WasSet)
		{
            Invoke("TrySetAgain", 5.1f);
			
		}
	}

    void TrySetAgain()
    {
        HasInternet = false;

        Ping RPing = new Ping(AlterPing);
        Ping TPing = new Ping(AlterPingMain);
        StartCoroutine(tryPing(RPing, TPing));
    }

public static void SetInits()
    {
        
        if (HasInternet)
        {
            // Setting WasSet keeps tryPing from calling SetInits again after later successes.
            WasSet = true;

            if (GameObject.Find("GameCentral") != null)
            {
                GameObject.Find("GameCentral").GetComponent<GameMemory>().retryGetTime();
            }
    }
    }

	void Awake()
	{
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        AdCounter = 5;
        HasInternet = false;

        Ping RPing = new Ping(AlterPing);
        Ping TPing = new Ping(AlterPingMain);
		StartCoroutine(tryPing(RPing, TPing));

		DontDestroyOnLoad (gameObject);
	}
}
