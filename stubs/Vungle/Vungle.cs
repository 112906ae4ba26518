// Stand-in for the Vungle ads plug-in: an ad is playable a frame after init (adPlayableEvent), and a
// played ad starts and is then watched to the end, each on a later frame. Each ad played is printed.
using System;
using UnityEngine;

public class AdFinishedEventArgs
{
	public bool IsCompletedView { get; set; }
}

public class Vungle
{
	static bool ready;

	static Vungle()
	{
		Engine.OnReset(() => ready = false);
	}

	public static event Action<bool> adPlayableEvent;
	public static event Action onAdStartedEvent;
	public static event Action<AdFinishedEventArgs> onAdFinishedEvent;
	public static event Action<string> onLogEvent;

	public static void init(string androidAppId, string iosAppId, string winAppId)
	{
		Engine.Later(() =>
		{
			ready = true;
			if (adPlayableEvent != null) adPlayableEvent(true);
		});
	}

	public static bool isAdvertAvailable() { return ready; }

	public static void playAd(bool incentivized, string user, int orientation)
	{
		if (!ready) return;
		Debug.Log("Vungle: an ad, watched to the end");
		Engine.Later(() =>
		{
			if (onAdStartedEvent != null) onAdStartedEvent();
			Engine.Later(() =>
			{
				if (onAdFinishedEvent != null) onAdFinishedEvent(new AdFinishedEventArgs { IsCompletedView = true });
			});
		});
	}
}
