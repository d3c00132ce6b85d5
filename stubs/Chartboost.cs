// Stand-in for the Chartboost ad plug-in, not the SDK: it reaches no network, keeps the ids it
// was given and records each interstitial asked for after init, for a host to read.
using System.Collections.Generic;

namespace Chartboost {

	public static class CBBinding {

		public static string appId { get; internal set; }
		public static string appSignature { get; private set; }
		public static readonly List<string> interstitials = new List<string>();

		public static void init (string appId, string appSignature) {
			CBBinding.appId = appId;
			CBBinding.appSignature = appSignature;
		}

		public static void showInterstitial (string location) {
			if (appId != null) {
				interstitials.Add(location);
			}
		}
	}
}
