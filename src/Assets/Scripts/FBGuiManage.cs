/*
 * Initialises the Facebook Android plugin in Awake, logs every Graph response, and lets other code
 * start a read-permission login through InitFB.
 */
using UnityEngine;
using Prime31;



public class FBGuiManage : MonoBehaviourGUI
{
	private string _userId;
	public static bool HasPulishPermish = false;
	public static bool HasPublishActions = false;


	public static string screenshotFilename = "someScreenshot.png";
	private void completionHandler( string error, object result )
	{
		if( error != null )
		{
			Debug.LogError( error );
		}
	}

	
	void Awake()
	{
		FacebookAndroid.init( true );
	}

	void Start()
	{
		// Example of hooking into the Graph API response event. This will fire for every request we make.
		FacebookManager.graphRequestCompletedEvent += ( obj ) => {
			Utils.logObject( obj );
		};
		
		
		FacebookManager.sessionOpenedEvent += () => {
		};
		
		
		// A session that is already valid at start is reported to GameMemory.FacebookAllowed.
		if(FacebookAndroid.isSessionValid())
		{
			GameMemory.FacebookAllowed();
		}
	}

	/// <summary>
	/// Returns true only when a session already exists. Otherwise it records HasFaceBookAllowed as
	/// 1 in GameMemory and prefs, starts login for email and user_friends, and returns false
	/// without waiting for the result.
	/// </summary>
	public static bool InitFB()
	{
		if(FacebookAndroid.isSessionValid())
		{
			return true;
		}
		else
		{
			GameMemory.HasFaceBookAllowed = 1;
			PlayerPrefs.SetInt("HasFaceBookAllowed",1);
			string[]   readPermissions =  new string[] { "email", "user_friends" };
			FacebookAndroid.loginWithReadPermissions( readPermissions );
			return false;
		}
		
	}
	public static void ReAuth()
	{
	}
}
