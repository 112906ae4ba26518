using UnityEngine;
using Prime31;

// The project's copy of Prime31's push (Google Cloud Messaging) event listener: registers this
// phone for push at the start and keeps the registration id the push service answers with in
// PushAnd, which FBListener and FriendList send to the score server as the player's device.
public class GoogleCloudMessagingEventListener : MonoBehaviour {

	/// <summary>
	/// Stays empty until registration succeeds; an answer arriving while this object is disabled is
	/// not recorded, since the handler is unsubscribed then.
	/// </summary>
	public static string PushAnd = string.Empty;

	public string GCMSenderID;

	void OnEnable()
	{
		GoogleCloudMessagingManager.registrationSucceededEvent += registrationSucceededEvent;
	}

	void OnDisable()
	{
		GoogleCloudMessagingManager.registrationSucceededEvent -= registrationSucceededEvent;
	}

	void Start()
	{
		GoogleCloudMessaging.register(GCMSenderID);
	}

	void registrationSucceededEvent(string registrationId)
	{
		PushAnd = registrationId;
	}
}
