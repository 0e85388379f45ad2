// Stand-in for Unity Ads (UnityEngine.Advertisements). No ad is ever loaded here, so IsReady answers
// false; only a test's own call to MakeReady readies one, which Show then plays with the chosen
// result and uses up.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static ShowResult? ready;

		internal static void MakeReady(ShowResult result)
		{
			ready = result;
		}

		public static bool IsReady()
		{
			return ready.HasValue;
		}

		public static bool IsReady(string placementId)
		{
			return ready.HasValue;
		}

		public static void Show()
		{
			Show(null, null);
		}

		public static void Show(string placementId, ShowOptions showOptions)
		{
			if (!ready.HasValue)
				return;
			ShowResult result = ready.Value;
			ready = null;
			Console.WriteLine("Unity ad shown: " + result);
			if (showOptions != null && showOptions.resultCallback != null)
				showOptions.resultCallback(result);
		}
	}
}
