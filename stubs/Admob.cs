// Stand-in for the AdMob plug-in: not the real SDK, and no ad network is reached. An interstitial
// is ready once it has been loaded and is used up when shown; each show prints one line.
namespace admob
{
	public enum AdSize { Banner }

	public enum AdPosition { TOP_RIGHT }

	public class Admob
	{
		internal static Admob instance;
		bool interstitialLoaded;

		public static Admob Instance () => instance ??= new Admob ();

		public void initAdmob (string bannerID, string fullID) { }

		public void showBannerRelative (AdSize size, AdPosition position, int marginY, string instanceName) =>
			UnityEngine.Engine.Print ("AdMob banner shown: " + instanceName + ", " + size + " at " + position);

		public void loadInterstitial () => interstitialLoaded = true;

		public bool isInterstitialReady () => interstitialLoaded;

		public void showInterstitial ()
		{
			interstitialLoaded = false;
			UnityEngine.Engine.Print ("AdMob interstitial shown");
		}
	}
}
