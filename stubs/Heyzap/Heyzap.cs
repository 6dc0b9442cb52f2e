// Stand-in for the Heyzap ad plug-in. There is no ad network here: each call prints what it was
// asked, and no ad is served.
using UnityEngine;

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;

	public static void start (string publisherId, int flags) {
		Host.Print ("[heyzap] started for " + publisherId);
	}
}

public static class HZInterstitialAd {
	public static void fetch (string tag) {
		Host.Print ("[heyzap] interstitial fetch " + tag + ": no ad served");
	}

	public static void show (string tag) {
		Host.Print ("[heyzap] interstitial show " + tag + ": no ad served");
	}
}

public static class HZIncentivizedAd {
	public static void fetch (string tag) {
		Host.Print ("[heyzap] incentivized fetch " + tag + ": no ad served");
	}
}
