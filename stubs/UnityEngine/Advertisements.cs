// Stand-in for the Unity Ads service: no ad is shown. The service is ready once Initialize ran, and Show reports
// at once that the ad played to its end (ShowResult.Finished).
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause { get; set; }
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static bool initialized;

		/// <summary>
		/// Ignores gameId and testMode, which Unity uses.
		/// </summary>
		public static void Initialize(string gameId, bool testMode) => initialized = true;
		public static bool isReady() => initialized;

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("ad shown: " + (placementId ?? "default"));
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
