// Stand-in for Prime31's Flurry Analytics plug-in: each event is printed to standard output
// instead of being sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public static class FlurryAnalytics
	{
		public static void logEvent(string eventName) { Debug.Log("Flurry event: " + eventName); }

		public static void logEvent(string eventName, bool isTimed)
		{
			Debug.Log("Flurry event: " + eventName + (isTimed ? " (timed)" : ""));
		}

		public static void logEvent(string eventName, Dictionary<string, string> parameters)
		{
			Debug.Log("Flurry event: " + eventName + " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}");
		}
	}
}
