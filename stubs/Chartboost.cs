// Stand-in for the Chartboost SDK's Chartboost and CBLocation: not the real SDK, and no ad network
// is reached. Showing an interstitial prints one line. The SDK's enums stay in src/ChartboostSDK.
namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ("Default");
		readonly string name;

		CBLocation (string name) { this.name = name; }

		public override string ToString () => name;
	}

	public static class Chartboost
	{
		public static void showInterstitial (CBLocation location) =>
			UnityEngine.Engine.Print ("Chartboost interstitial shown at " + location);
	}
}
