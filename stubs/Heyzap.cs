// Stand-in for the Heyzap ad plug-in, not the SDK: it reaches no network, keeps the publisher id
// and options it was started with and records each interstitial asked for after start.
using System.Collections.Generic;

public static class HeyzapAds {

	public const int FLAG_NO_OPTIONS = 0;

	public static string publisherId { get; internal set; }
	public static int options { get; private set; }

	public static void start (string publisherId, int options) {
		HeyzapAds.publisherId = publisherId;
		HeyzapAds.options = options;
	}
}

public static class HZInterstitialAd {

	public static readonly List<string> shown = new List<string>();

	public static void show (string tag) {
		if (HeyzapAds.publisherId != null) {
			shown.Add(tag);
		}
	}
}
