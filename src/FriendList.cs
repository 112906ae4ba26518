/*
 * Builds the friends leaderboard each time the object is enabled. LoadUP pings two hosts for up to
 * about ten seconds to decide whether the network is reachable. When online, it creates or
 * refreshes a FriendBar for each FriendsScript entry, fetching each score and picture in turn and
 * reconciling the player's own score with GameMemory; it then sorts by score and stacks the bars
 * 24 units apart. When offline, it reuses existing bars and their last scores, or shows the alone
 * message when there are no friends. Recommend runs a similar ping check before opening the app
 * invite dialog.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public class FbarClass
{
	public FriendBar FBarNum;
	public string FBIDNum;
}

public class FriendList : MonoBehaviour
{
	public GameObject FriendTempObj;
	public GameObject ObjHolder;
	/// <summary>
	/// Static, so it persists across enables. Each newly created bar adds its id here. An empty
	/// list forces the full rebuild, and bars are only laid out when it holds at least one id.
	/// </summary>
	public static List<string> ListOfIDs = new List<string>();
	/// <summary>
	/// Assigned the same list object as FriendsScript.FriendList, so sorting it also reorders that
	/// shared list.
	/// </summary>
	private List<Friend> ThisFriendList = new List<Friend>();
	private Texture TmpImg;
	/// <summary>
	/// Y position of the next bar. It starts at 3 and drops by 24 per bar: 3, -21, -45.
	/// </summary>
	private float YLastPost = 3;
	private string user;
	public GameObject BClaim;
	public int ScoreToReceive;

	public GameObject loadingP;
	public GameObject DragObject;

	public int SetFBtestM;

	/// <summary>
	/// Used by LoadUP; tryPing declares a local of the same name that hides this field.
	/// </summary>
	private bool loadtrial;

	public bool testspawn;

	private bool SpawnOnceOnly;
	public SpringPanel FriendSping;
	public GameObject ImAloneObj;

	public UILabel FBTrans;


	/// <summary>
	/// Only waits for the upload and does not read the reply.
	/// </summary>
	private IEnumerator ScorePostReturn(WWW w)
	{
		yield return w;
	}
	
	private IEnumerator PostOwnScore()
	{
		if (GameMemory.MEID.Length > 2)
		{
			WWWForm form = new WWWForm();
			form.AddField("user", GameMemory.MEID);
			form.AddField("score", GameMemory.BestScore);
			GameMemory.MEDEVICE = GoogleCloudMessagingEventListener.PushAnd;
			form.AddField("device", GameMemory.MEDEVICE);
			form.AddField("sheep", GameMemory.LastCharUsed);
			form.AddField("rank", GameMemory.CurrentMissionBonus);
			form.AddField("Android", 1);
			WWW w = new WWW("http://scores.example/redirect.php", form);
			
			yield return StartCoroutine(ScorePostReturn(w));
		}
	}

	/// <summary>
	/// Sets ScoreToReceive to 0 first, so a failed request, an empty body or unparsable text all
	/// leave 0. Only the text before the first colon is parsed: "1500:x" gives 1500. Callers read
	/// the shared field straight after yielding on this coroutine.
	/// </summary>
	private IEnumerator ScoreFetchReturn(WWW w)
	{
		yield return w;
		ScoreToReceive = 0;
		if (w.error == null)
		{
			
			if (w.text != null && !w.text.Equals(string.Empty))
			{
				string textIt = w.text;
				string[] splitIt = textIt.Split(new char[]{':'});
				int.TryParse(splitIt[0], out ScoreToReceive);
			}
		}
	}

	/// <summary>
	/// The loop runs only while neither ping has finished and the timeout has not passed. It stops
	/// as soon as either ping completes or about ten seconds have elapsed.
	/// </summary>
	IEnumerator tryPing(Ping RPing, Ping TPing)
	{
		float MaxWait = 10;
		bool loadtrial = false;
		while(!loadtrial && !RPing.isDone && !TPing.isDone)
		{
			if(RPing.isDone)
			{
				loadtrial = RPing.isDone;
			}
			
			if(TPing.isDone)
			{
				loadtrial = TPing.isDone;
			}
			
			if(MaxWait <= 0)
				loadtrial = true;
			
			MaxWait -= Time.deltaTime;
			yield return null;
		}

		// A ping counts only when it has finished with a time above -1, so a finished ping that
		// got no reply does not mark the network as reachable.
		if(RPing.isDone && RPing.time > -1 || TPing.isDone && TPing.time > -1)
		{
			Loads.HasInternet = true;
			if (Loads.HasInternet)
			{
				FacebookAndroid.showAppInviteDialog("https://fb.me/APP_LINK_ID_PLACEHOLDER", null);
			}
		}
	}

	void Recommend()
	{
		// Cleared first, so it stays false unless tryPing sees a reply.
		Loads.HasInternet = false;
		
		Ping TestPingR = new Ping(Loads.AlterPing);
		Ping TestPingMain = new Ping(Loads.AlterPingMain);
		StartCoroutine(tryPing(TestPingR,TestPingMain));
	}

	void OnEnable()
	{	
		// Runs on every enable, so each time the panel opens the reachability check and the list
		// build run again.
		StartCoroutine("LoadUP");
	}

	IEnumerator LoadUP()
	{
		// Hides the list and shows the loading indicator while the network is checked.
		ObjHolder.SetActive(false);
		
		loadingP.SetActive(true);
		
		Loads.HasInternet = false;
		Ping TestPingR = new Ping(Loads.AlterPing);
		Ping TestPingMain = new Ping(Loads.AlterPingMain);
		float MaxWait = 10;
		loadtrial = false;
		// Loops while loadtrial is false and at least one ping is unfinished. Because the body
		// sets loadtrial when either ping finishes, the loop exits one frame after the first
		// result, or after roughly ten seconds.
		while(!loadtrial && !TestPingMain.isDone || !loadtrial && !TestPingR.isDone)
		{
			if(TestPingR.isDone)
			{
				loadtrial = TestPingR.isDone;
			}
			
			if(TestPingMain.isDone)
			{
				loadtrial = TestPingMain.isDone;
			}
			
			if(MaxWait <= 0)
				loadtrial = true;
			
			MaxWait -= Time.deltaTime;
			yield return null;
		}
		
		if(TestPingR.isDone && TestPingR.time > -1 || TestPingMain.isDone && TestPingMain.time > -1)
		{
			Loads.HasInternet = true;
		}		

		if (Loads.HasInternet)
		{
			ImAloneObj.SetActive(false);

			ObjHolder.SetActive(true);

			string SentBTo = GameMemory.SentBaconTo;
			// SentBaconTo holds comma-separated ids. A friend whose id is listed gets BaconButton
			// instead of SendBaconObj.
			string[] SentBToArr = SentBTo.Split(',');
			int pos = 1;
			YLastPost = 3;
			ThisFriendList = FriendsScript.FriendList;

			// Hides every existing bar before the rebuild so none shows at an old position until
			// it is laid out again.
			foreach(Friend fd in ThisFriendList)
			{
				if(fd.FbarObj != null)
				{
					fd.FbarObj.gameObject.SetActive(false);
				}
			}

			// The full pass runs when DailyTimer asks for a reload, when no bar was ever recorded,
			// or when any friend still lacks a bar. Otherwise only the player's own score text is
			// refreshed.
			if (DailyTimer.LoadScoresAgain || ListOfIDs.Count == 0 || ThisFriendList.Exists(delegate(Friend f) { return f.FbarObj == null; }))
			{
				foreach(Friend fd in ThisFriendList)
				{
					if(fd.FbarObj == null)
					{
						GameObject temp = Instantiate(FriendTempObj) as GameObject;
						temp.transform.parent = ObjHolder.transform;
						// New bars are parked at x -1000 until the layout pass moves them into
						// place.
						temp.transform.localPosition = new Vector3(-1000,0,0);
						FriendBar FBar = temp.GetComponent<FriendBar>();

						FBar.UName.text = fd.Name.ToUpper();

						FBar.UScore.text = fd.Score.ToString();

						WWWForm form = new WWWForm();
						form.AddField("user", fd.ID);
						WWW w;

						w = new WWW("http://scores.example/fetch.php", form);

						// Friends are processed one at a time: each waits for its score and then
						// its picture before the next starts, so load time grows with the friend
						// count.
						yield return StartCoroutine(ScoreFetchReturn(w));
						fd.Score = ScoreToReceive;

						// For the player's own entry, a server score at least equal to the local
						// best is adopted, saved and sent to Play Games when signed in. A lower
						// server score keeps the local best and reposts it; for example, server
						// 800 and local 1000 shows 1000.
						if(GameMemory.MEID.Equals(fd.ID))
						{
							if(fd.Score >= GameMemory.BestScore)
							{
								GameMemory.BestScore = fd.Score;
								P31Prefs.setInt("GameMemory.BestScore",GameMemory.BestScore);
								
								if(GameMemory.AndroidIsSignedIn == 1)
									PlayGameServices.submitScore("LEADERBOARD_ID_PLACEHOLDER",GameMemory.BestScore,string.Empty);
							}
							else
							{
								fd.Score = GameMemory.BestScore;
								StartCoroutine("PostOwnScore");
								Debug.Log("post first");
							}

							FBar.UScore.text = GameMemory.BestScore.ToString();
						}

						else
						{
							FBar.UScore.text = ScoreToReceive.ToString();
						}

						WWW www = new WWW(fd.FaceIMG);
						
						yield return www;
						
						FBar.GetComponent<MeshRenderer>().material.mainTexture = www.texture;
						FBar.PictureObj.GetComponent<UITexture>().material = FBar.GetComponent<MeshRenderer>().material;
						// Only newly created bars add their id here; the existing-bar branch does
						// not.
						ListOfIDs.Add(fd.ID);

						FBar.UID = fd.ID;
						fd.FbarObj = FBar;

						if(GameMemory.MEID.Equals(fd.ID))
						{
							FBar.BragScoreObj.SetActive(true);
							FBar.gameObject.transform.localScale = new Vector3(1,1,1);
						}
						else
						{	
							FBar.SendBaconObj.SetActive(true);

							foreach(string SentToID in SentBToArr)
							{
								if(SentToID.Equals(FBar.UID))
								{
									FBar.SendBaconObj.SetActive(false);
									FBar.BaconButton.SetActive(true);
								}
							}
							FBar.gameObject.transform.localScale = new Vector3(1,1,1);
						}
					}
					else
					{
						FriendBar FBar = fd.FbarObj;
						FBar.UID = fd.ID;
						FBar.UName.text = fd.Name.ToUpper();
						fd.FbarObj.gameObject.transform.localPosition = new Vector3(-1000,0,0);

						WWWForm form = new WWWForm();
						form.AddField("user", fd.ID);
						WWW w;
						w = new WWW("http://scores.example/fetch.php", form);
						
						yield return StartCoroutine(ScoreFetchReturn(w));
						fd.Score = ScoreToReceive;

						if(GameMemory.MEID.Equals(fd.ID))
						{
							if(fd.Score >= GameMemory.BestScore)
							{
								GameMemory.BestScore = fd.Score;
								P31Prefs.setInt("GameMemory.BestScore",GameMemory.BestScore);

								if(GameMemory.AndroidIsSignedIn == 1)
									PlayGameServices.submitScore("LEADERBOARD_ID_PLACEHOLDER",GameMemory.BestScore,string.Empty);
							}else
							{
								fd.Score = GameMemory.BestScore;
							}

							// In this branch the player's score is reposted in both cases, while
							// the new-bar branch reposts only when the local best is higher.
							StartCoroutine("PostOwnScore");
							FBar.UScore.text = GameMemory.BestScore.ToString();
						}
						else
						{
							FBar.UScore.text = ScoreToReceive.ToString();
						}

						WWW www = new WWW(fd.FaceIMG);
						yield return www;

						FBar.GetComponent<MeshRenderer>().material.mainTexture =  www.texture;
						FBar.PictureObj.GetComponent<UITexture>().material = FBar.GetComponent<MeshRenderer>().material;
						
						// When ResetBaconSends is set, every friend's send button comes back. The
						// flag is cleared only after the loop, so every bar in this pass sees the
						// reset.
						if (DailyTimer.ResetBaconSends)
						{
							if(GameMemory.MEID.Equals(fd.ID))
							{
								FBar.BragScoreObj.SetActive(true);
								FBar.gameObject.transform.localScale = new Vector3(1,1,1);
							}
							else
							{
								FBar.BaconButton.SetActive(false);
								FBar.SendBaconObj.SetActive(true);
								FBar.gameObject.transform.localScale = new Vector3(1,1,1);
							}
						}
						else
						{
							foreach(string SentToID in SentBToArr)
							{
								if(SentToID.Equals(FBar.UID))
								{
									FBar.SendBaconObj.SetActive(false);
									FBar.BaconButton.SetActive(true);
								}
							}
						}
					}
				}
			}
			else
			{
				// Light path: refreshes only the player's bar text from GameMemory and reposts the
				// score.
				if(ListOfIDs.Count > 0)
				{
					foreach(Friend fd in ThisFriendList)
					{
						if(GameMemory.MEID.Equals(fd.ID))
						{
							FriendBar FBar = fd.FbarObj;
							FBar.UScore.text = GameMemory.BestScore.ToString();
							StartCoroutine("PostOwnScore");
						}
					}
				}
			}

			if (DailyTimer.ResetBaconSends)
			{
				DailyTimer.ResetBaconSends = false;
			}

			if (ThisFriendList.Count > 0)
			{
				// Sorts in descending order by comparing y to x: scores 500, 1200, 900 become
				// 1200, 900, 500.
				ThisFriendList.Sort(delegate(Friend x, Friend y) {
					return y.Score.CompareTo(x.Score);
				}); 
			}

			if (ListOfIDs.Count > 0)
			{
				foreach(Friend fd in ThisFriendList)
				{
					FriendBar FBar = fd.FbarObj;
					// Rank numbers start at 1, in sorted order, with each bar 24 units below the
					// one before.
					fd.FbarObj.gameObject.transform.localPosition = new Vector3(0,YLastPost,0);
					fd.FbarObj.gameObject.transform.localScale = new Vector3(1,1,1);
					YLastPost -= 24f;
					FBar.UPositionNr.text = pos.ToString();
					pos++;
					fd.FbarObj.gameObject.SetActive(true);
				}
			}

			loadingP.SetActive(false);
		}
		else
		{
			// Offline path: nothing is fetched, so cached scores decide the order. Friends without
			// a bar are skipped, so ranks count only the bars that exist.
			ObjHolder.SetActive(true);

			int pos = 1;
			YLastPost = 3;
			ThisFriendList = FriendsScript.FriendList;

			if (ThisFriendList.Count > 0)
			{
				ImAloneObj.SetActive(false);

				foreach(Friend fd in ThisFriendList)
				{
					if(fd.FbarObj != null)
						fd.FbarObj.gameObject.SetActive(false);
				}

				if (ThisFriendList.Count > 0)
				{
					ThisFriendList.Sort(delegate(Friend x, Friend y) {
						return y.Score.CompareTo(x.Score);
					}); 
					}
				
					if (ListOfIDs.Count > 0)
					{
						foreach(Friend fd in ThisFriendList)
						{
							if(fd.FbarObj != null)
							{
								FriendBar FBar = fd.FbarObj;
								fd.FbarObj.gameObject.transform.localPosition = new Vector3(0,YLastPost,0);
								YLastPost -= 24f;
								FBar.UPositionNr.text = pos.ToString();
								pos++;
								fd.FbarObj.gameObject.SetActive(true);
							}
						}
					}

					foreach(Friend fd in ThisFriendList)
					{
						if(fd.FbarObj != null)
						{
							fd.FbarObj.gameObject.SetActive(true);

						}
					}
				loadingP.SetActive(false);
			}
			else
			{
				// With no friends at all, only the alone message is shown.
				ImAloneObj.SetActive(true);
				loadingP.SetActive(false);
			}
		}

		if(Loads.HasInternet)
		{
			// Shows the claim button when any of the three slots is untaken (0) and has an id
			// longer than two characters.
			if(GameMemory.Bacon1Taken == 0 && GameMemory.BaconID1.Length > 2 ||
				GameMemory.Bacon2Taken == 0 && GameMemory.BaconID2.Length > 2 ||
				GameMemory.Bacon3Taken == 0 && GameMemory.BaconID3.Length > 2)
			{
					BClaim.SetActive(true);
			}

		}

		if (ThisFriendList.Count > 0)
		{

			// Sizes the drag area from the friend count n: its height is 24n and its center y is
			// 18 - 12(n - 1). For n = 3 that gives a height of 72 and y = -6.
			DragObject.transform.localPosition = new Vector3(91,18f-(12*(ThisFriendList.Count-1)),10);
			DragObject.GetComponent<BoxCollider>().size = new Vector3(224,24f*ThisFriendList.Count,1);
			DragObject.GetComponent<UISprite>().width = 224;
			DragObject.GetComponent<UISprite>().height = (int)(24f*ThisFriendList.Count);



		}

		// Starts NGUI's spring motion toward FriendSping's target at strength 15, moving the
		// scroll panel after the list changes.
		SpringPanel.Begin(FriendSping.gameObject, FriendSping.target,15);
		loadingP.SetActive(false);

		yield return null;
	}
}
