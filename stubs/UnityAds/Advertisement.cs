// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad is ready a frame after initialising,
// and a shown ad is watched to the end: ShowResult.Finished reaches the options' callback on a
// later frame.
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
		static bool ready;

		static Advertisement()
		{
			Engine.OnReset(() => ready = false);
		}

		public static void Initialize(string appId, bool testMode) { Engine.Later(() => ready = true); }

		public static bool IsReady() { return ready; }

		public static void Show(string zoneId, ShowOptions options)
		{
			ShowResult result = ready ? ShowResult.Finished : ShowResult.Failed;
			Engine.Later(() =>
			{
				if (options != null && options.resultCallback != null) options.resultCallback(result);
			});
		}
	}
}
