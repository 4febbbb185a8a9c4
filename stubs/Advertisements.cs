// Stand-in for Unity Ads: not the real SDK, and no ad network is reached. It is ready once it has
// been initialized, prints one line for each ad it "shows", and reports the video as finished.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		internal static bool initialized;

		public static void Initialize (string gameId) => initialized = true;

		public static bool IsReady (string placementId = null) => initialized;

		public static void Show (string placementId, ShowOptions showOptions = null)
		{
			Engine.Print ("Unity Ads shown: " + placementId);
			showOptions?.resultCallback?.Invoke (ShowResult.Finished);
		}
	}
}
