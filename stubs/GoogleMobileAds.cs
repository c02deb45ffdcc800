// Stand-in for the ad service: the Google Mobile Ads plug-in's types that src/GoogleMobileAds/ names
// (empty: nothing calls a member) and the game's AdsManager. There is no ad network here.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {
	}

	public class AdSize {
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}

	public class CustomNativeEventArgs : EventArgs {
	}
}

public class AdsManager {
	public static AdsManager Instance { get; } = new AdsManager();

	// No video can be shown here, so it counts as watched to its end and the reward is given.
	public void ShowRewardedVideo(Action onRewarded) {
		Console.WriteLine("(ad stand-in: rewarded video watched)");
		onRewarded();
	}
}
