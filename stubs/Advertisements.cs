// Stand-in for the Unity Ads service (UnityEngine.Advertisements). There is no ad network here: no ad
// is ever ready and Show reports Failed. Only a test may make an ad ready and say how it ends.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions { public Action<ShowResult> resultCallback; }

	public static class Advertisement
	{
		internal static bool ready;
		internal static ShowResult result;
		/// <summary>For tests alone: an ad is ready and ends with the given result.</summary>
		public static void TestAd(ShowResult r) { ready = true; result = r; }
		public static bool IsReady(string placement) => ready;
		public static void Show(string placement, ShowOptions o) => o.resultCallback?.Invoke(ready ? result : ShowResult.Failed);
	}
}
