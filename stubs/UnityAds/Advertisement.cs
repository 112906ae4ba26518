// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad is ready a frame after initialising,
// and a shown ad is watched to the end: ShowResult.Finished reaches the options' callback on a
// later frame. The next ad is ready 10 seconds (game time) after one is shown. Each ad shown is
// printed.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed = 0, Skipped = 1, Finished = 2 }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		/// <summary>Once an ad is shown, the next one is fetched: it is ready this many seconds later.</summary>
		const float NextAdAfter = 10f;
		static bool initialised;
		static float nextAt;

		static Advertisement()
		{
			Engine.OnReset(() => { initialised = false; nextAt = 0f; });
		}

		public static void Initialize(string appId, bool testMode) { Engine.Later(() => initialised = true); }

		public static bool IsReady() { return initialised && Time.time >= nextAt; }

		public static void Show(string zoneId, ShowOptions options)
		{
			ShowResult result = IsReady() ? ShowResult.Finished : ShowResult.Failed;
			if (result == ShowResult.Finished) nextAt = Time.time + NextAdAfter;
			Debug.Log(result == ShowResult.Finished ? "Unity Ads: an ad, watched to the end" : "Unity Ads: no ad ready");
			Engine.Later(() =>
			{
				if (options != null && options.resultCallback != null) options.resultCallback(result);
			});
		}
	}
}
