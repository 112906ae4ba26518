// Stand-in for Prime31's Facebook plug-in (FacebookAndroid, Facebook, FacebookManager and its
// events, FacebookMeResult): one stand-in user with three friends who play the game. Login opens
// the session on a later frame; "me" and the friends list are answered on a later frame while the
// session is open; the share and invite dialogs report success. Pictures live on Facebook's
// servers, which this phone can't reach.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public class FacebookMeResult
	{
		public string id;
		public string name;
		public string first_name;

		internal FacebookMeResult Copy() { return new FacebookMeResult { id = id, name = name, first_name = first_name }; }
	}

	public static class FacebookAndroid
	{
		internal static bool sessionOpen;
		static int posts;

		static FacebookAndroid()
		{
			Engine.OnReset(() => { sessionOpen = false; posts = 0; });
		}

		// Nothing to set up: the stand-in has no app key and no key hash to print.
		public static void init(bool printKeyHash) { }

		public static bool isSessionValid() { return sessionOpen; }

		public static void loginWithReadPermissions(string[] permissions)
		{
			Engine.Later(() =>
			{
				sessionOpen = true;
				FacebookManager.SessionOpened();
			});
		}

		public static void logEvent(string eventName, Dictionary<string, object> parameters)
		{
			Debug.Log("Facebook event: " + eventName + " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}");
		}

		public static void showFacebookShareDialog(Dictionary<string, object> parameters)
		{
			string postId = Facebook.Me.id + "_" + ++posts;
			Debug.Log("Facebook share dialog: {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}");
			Engine.Later(() => FacebookManager.ShareDialogSucceeded(postId));
		}

		public static void showAppInviteDialog(string appLinkUrl, string previewImageUrl)
		{
			Engine.Later(FacebookManager.AppInviteSucceeded);
		}
	}

	public class Facebook
	{
		const string NoSession = "An active access token must be used to query information about the current user.";

		/// <summary>The stand-in user and the friends who play the game (the score servers know them too).</summary>
		internal static readonly FacebookMeResult Me = new FacebookMeResult { id = "10000000001", name = "Sam Shepherd", first_name = "Sam" };
		internal static readonly FacebookMeResult[] Friends =
		{
			new FacebookMeResult { id = "10000000002", name = "Robin Meadow", first_name = "Robin" },
			new FacebookMeResult { id = "10000000003", name = "Alex Hill", first_name = "Alex" },
			new FacebookMeResult { id = "10000000004", name = "Kim Fold", first_name = "Kim" },
		};

		public static Facebook instance { get; } = new Facebook();

		public void getMe(Action<string, FacebookMeResult> completionHandler)
		{
			Engine.Later(() =>
			{
				if (FacebookAndroid.sessionOpen) completionHandler(null, Me.Copy());
				else completionHandler(NoSession, null);
			});
		}

		public void graphRequest(string path, HTTPVerb verb, Action<string, object> completionHandler)
		{
			Engine.Later(() =>
			{
				string error = FacebookAndroid.sessionOpen ? null : NoSession;
				object result = error == null ? Answer(path, out error) : null;
				if (error == null) FacebookManager.GraphRequestCompleted(result);
				else FacebookManager.GraphRequestFailed(new P31Error(error));
				completionHandler(error, result);
			});
		}

		// The Graph API's "me/friends" (optionally after a version, e.g. "v2.0/"), with the fields asked.
		static object Answer(string path, out string error)
		{
			string[] parts = path.TrimStart('/').Split(new[] { '?' }, 2);
			string route = parts[0];
			if (route.StartsWith("v") && route.Contains("/")) route = route.Substring(route.IndexOf('/') + 1);
			error = route == "me/friends" ? null : "(#803) Unknown path components: /" + route;
			if (error != null) return null;
			string[] fields = { "name" };
			foreach (string pair in parts.Length > 1 ? parts[1].Split('&') : new string[0])
				if (pair.StartsWith("fields=")) fields = pair.Substring(7).Split(',');
			List<object> data = new List<object>();
			foreach (FacebookMeResult friend in Friends)
			{
				Dictionary<string, object> entry = new Dictionary<string, object> { { "id", friend.id } };
				if (fields.Contains("name")) entry["name"] = friend.name;
				if (fields.Contains("installed")) entry["installed"] = true;
				if (fields.Contains("picture"))
					entry["picture"] = new Dictionary<string, object> { { "data", new Dictionary<string, object> { { "url", "http://graph.facebook.com/" + friend.id + "/picture" } } } };
				data.Add(entry);
			}
			return new Dictionary<string, object> { { "data", data } };
		}
	}

	public class FacebookManager : MonoBehaviour
	{
		public static event Action sessionOpenedEvent;
		public static event Action<P31Error> loginFailedEvent;
		public static event Action<object> graphRequestCompletedEvent;
		public static event Action<P31Error> graphRequestFailedEvent;
		public static event Action<bool> facebookComposerCompletedEvent;
		public static event Action<string> shareDialogSucceededEvent;
		public static event Action<P31Error> shareDialogFailedEvent;
		/// <summary>The app invite dialog was sent (nothing in the game listens yet).</summary>
		public static event Action appInviteSucceededEvent;

		internal static void SessionOpened() { if (sessionOpenedEvent != null) sessionOpenedEvent(); }
		internal static void GraphRequestCompleted(object result) { if (graphRequestCompletedEvent != null) graphRequestCompletedEvent(result); }
		internal static void GraphRequestFailed(P31Error error) { if (graphRequestFailedEvent != null) graphRequestFailedEvent(error); }
		internal static void ShareDialogSucceeded(string postId) { if (shareDialogSucceededEvent != null) shareDialogSucceededEvent(postId); }
		internal static void AppInviteSucceeded() { if (appInviteSucceededEvent != null) appInviteSucceededEvent(); }
	}
}
