// Stand-in for the GoogleMobileAds.Api types (AdMob) that the fragments in src/GoogleMobileAds name; empty.
using System;

namespace GoogleMobileAds.Api {
	public class AdSize {
	}

	public class CustomNativeEventArgs : EventArgs {
	}
}
