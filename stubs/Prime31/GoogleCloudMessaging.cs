// Stand-in for Prime31's Google Cloud Messaging (push) plug-in: registering with a sender id answers
// on a later frame with this phone's registration id through GoogleCloudMessagingManager's event.
using System;
using UnityEngine;

namespace Prime31
{
	public static class GoogleCloudMessaging
	{
		public static void register(string gcmSenderId)
		{
			string registrationId = "APA91b-standin-" + gcmSenderId;
			Engine.Later(() => GoogleCloudMessagingManager.RegistrationSucceeded(registrationId));
		}
	}

	public class GoogleCloudMessagingManager : MonoBehaviour
	{
		public static event Action<string> registrationSucceededEvent;

		internal static void RegistrationSucceeded(string registrationId)
		{
			if (registrationSucceededEvent != null) registrationSucceededEvent(registrationId);
		}
	}
}
