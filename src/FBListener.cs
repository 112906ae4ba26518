/*
 * Subscribes to Prime31's FacebookManager events while enabled. When a session opens, it reads the
 * signed-in user's profile into GameMemory, adds the user to FriendsScript's list, posts the best
 * score to the score server and swaps the end-game connect button for the share button. A login
 * failure sets a static flag that blocks later session handling, and it clears the stored identity
 * through DestroySelf. GetMyInfoAgain repeats the same profile fetch on demand. Posting takes two
 * coroutines: PostOwnScore builds and sends the form, and ScorePostReturn waits for the reply and
 * records success.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public class FBListener : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares it. loginFailedEvent sets it, and while it is true
	/// sessionOpenedEvent ignores new sessions; this class never clears it.
	/// </summary>
	public static bool loginFailed;
	public GUIMaster MasterMenu;

	/// <summary>
	/// Waits for the upload to finish. Only a reply with no WWW error marks the data as sent (1)
	/// and saves that to PlayerPrefs, so a failed post leaves the saved flag as it was.
	/// </summary>
	private IEnumerator ScorePostReturn(WWW w)
	{
		yield return w;

		if (w.error == null)
		{
			GameMemory.SentFBDATA = 1;
			PlayerPrefs.SetInt("SentFBDATA", GameMemory.SentFBDATA);
		}
	}

	private IEnumerator PostOwnScore()
	{
		// The length check skips posting when no id is stored, for example after DestroySelf has
		// set MEID to an empty string.
		if (GameMemory.MEID.Length > 2)
		{
			WWWForm form = new WWWForm();
			form.AddField("user", GameMemory.MEID);
			form.AddField("score", GameMemory.BestScore);
			// Reloads the device value from the push listener before adding it, so the form
			// carries the current value.
			GameMemory.MEDEVICE = GoogleCloudMessagingEventListener.PushAnd;
			form.AddField("device", GameMemory.MEDEVICE);
			form.AddField("sheep", GameMemory.LastCharUsed);
			form.AddField("rank", GameMemory.CurrentMissionBonus);
			form.AddField("Android", 1);
			WWW w = new WWW("http://scores.example/redirect.php", form);

			// Waiting on the nested coroutine keeps this one alive until the reply has been
			// handled.
			yield return StartCoroutine(ScorePostReturn(w));
		}
	}

	
	/// <summary>
	/// These handlers match the set removed in OnDisable, so a disabled listener gets no callbacks
	/// and re-enabling does not subscribe them twice.
	/// </summary>
	private void OnEnable()
	{
		// listen to all the events
		FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
		FacebookManager.loginFailedEvent += loginFailedEvent;
		FacebookManager.graphRequestCompletedEvent += graphRequestCompletedEvent;
		FacebookManager.graphRequestFailedEvent += facebookCustomRequestFailed;
		FacebookManager.facebookComposerCompletedEvent += facebookComposerCompletedEvent;
		FacebookManager.shareDialogFailedEvent += shareDialogFailedEvent;
		FacebookManager.shareDialogSucceededEvent += shareDialogSucceededEvent;
	}


	private void OnDisable()
	{
		// remove all the event handlers
		FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
		FacebookManager.loginFailedEvent -= loginFailedEvent;
		FacebookManager.graphRequestCompletedEvent -= graphRequestCompletedEvent;
		FacebookManager.graphRequestFailedEvent -= facebookCustomRequestFailed;
		FacebookManager.facebookComposerCompletedEvent -= facebookComposerCompletedEvent;
		FacebookManager.shareDialogFailedEvent -= shareDialogFailedEvent;
		FacebookManager.shareDialogSucceededEvent -= shareDialogSucceededEvent;
	}

	/// <summary>
	/// Runs the same profile fetch as sessionOpenedEvent but ignores loginFailed.
	/// </summary>
	public void GetMyInfoAgain()
	{
		if (FacebookAndroid.isSessionValid())
		{
			Facebook.instance.getMe((error, result) =>
				{
					// A failed profile request is handled like a failed login: the stored identity
					// is cleared and the pre-sign-in panel returns.
					if (error != null)
					{
						// DESTROY
						DestroySelf();
						return;
					}
					
					if( result == null )
						return;
					
					if( result != null )
					{
						Loads.HasInternet = true;
						GameMemory.MEID = result.id;
						GameMemory.MENAME = result.name;
						GameMemory.Firstname = result.first_name;
						string PicLink = "http://graph.facebook.com/" + result.id + "/picture";
						GameMemory.MePICLink = PicLink;
						GameMemory.MEDEVICE = GoogleCloudMessagingEventListener.PushAnd;
						GameMemory.SETFBID();
						
						// The id check stops a second entry for the player when the profile is
						// fetched more than once.
						if( !FriendsScript.IDlist.Contains(GameMemory.MEID) )
						{
							FriendsScript.AddFriend(result.name,result.id,GameMemory.BestScore, PicLink,null,null);
						}
						
						GameMemory.FacebookAllowed();
						StartCoroutine("PostOwnScore");

						MasterMenu.EndGameConnect.SetActive(false);
						MasterMenu.EndGameShare.SetActive(true);

						// Reopens the friends panel to refresh it only while it is open, the
						// sign-in panel is active, game-over is hidden and CurrentlyEndGameMenu is
						// true. sessionOpenedEvent requires that flag to be false instead.
						if (MasterMenu.PreSignedOnFB.activeSelf && MasterMenu.FriendsPanel.activeSelf && !MasterMenu.GameOver.activeSelf && GUIMaster.CurrentlyEndGameMenu)
						{
							MasterMenu.MenuClose(GUIMaster.Menus.Friends);
							MasterMenu.OpenFriends();
						}
					}
				});
		}

	}

	void sessionOpenedEvent()
	{
		if(!loginFailed)
		{
			if (FacebookAndroid.isSessionValid())
			{
				Facebook.instance.getMe((error, result) =>
					{
						if (error != null)
						{
							// DESTROY
							DestroySelf();
							return;
						}

						if( result == null )
							return;

						if( result != null )
						{
							Loads.HasInternet = true;
							GameMemory.MEID = result.id;
							GameMemory.MENAME = result.name;
							GameMemory.Firstname = result.first_name;
							string PicLink = "http://graph.facebook.com/" + result.id + "/picture";
							GameMemory.MePICLink = PicLink;
							GameMemory.MEDEVICE = GoogleCloudMessagingEventListener.PushAnd;
							GameMemory.SETFBID();

							if( !FriendsScript.IDlist.Contains(GameMemory.MEID) )
							{
								FriendsScript.AddFriend(result.name,result.id,GameMemory.BestScore,PicLink,null,null);
							}

							GameMemory.FacebookAllowed();
							StartCoroutine("PostOwnScore");

							MasterMenu.EndGameConnect.SetActive(false);
							MasterMenu.EndGameShare.SetActive(true);

							if (MasterMenu.PreSignedOnFB.activeSelf && MasterMenu.FriendsPanel.activeSelf && !MasterMenu.GameOver.activeSelf && !GUIMaster.CurrentlyEndGameMenu)
							{
								MasterMenu.MenuClose(GUIMaster.Menus.Friends);
								MasterMenu.OpenFriends();
							}
						}
					});
			}
		}
	}

	/// <summary>
	/// Loops over a copy of FriendList, because removing items from the list being enumerated would
	/// throw. Every entry whose ID matches the stored id is removed.
	/// </summary>
	private void DestroySelf()
	{
		foreach(Friend obj in new List<Friend>(FriendsScript.FriendList))
		{
			if(obj.ID.Equals(GameMemory.MEID))
			{
				FriendsScript.FriendList.Remove(obj);
			}
		}

		GameMemory.MEID = string.Empty;
		GameMemory.MENAME = string.Empty;
		GameMemory.Firstname = string.Empty;
		GameMemory.MePICLink = string.Empty;
		// SETFBID runs after the fields are blanked, so it sees the cleared identity.
		GameMemory.SETFBID();
		MasterMenu.PostSignedOnFB.SetActive(false);
		MasterMenu.PreSignedOnFB.SetActive(true);

	}

	void loginFailedEvent(P31Error error)
	{
		loginFailed = true;
		DestroySelf();
	}

	/// <summary>
	/// The rest of the subscribed handlers have empty bodies and react to nothing.
	/// </summary>
	void graphRequestCompletedEvent(object obj)
	{
	}

	void facebookCustomRequestFailed(P31Error error)
	{
	}

	void facebookComposerCompletedEvent(bool didSucceed)
	{
	}

	void shareDialogFailedEvent(P31Error error)
	{
	}

	void shareDialogSucceededEvent(string postID)
	{
	}
}
