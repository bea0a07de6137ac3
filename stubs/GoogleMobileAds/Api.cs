// Stand-ins for the Google Mobile Ads SDK types named by IBannerClient; nothing calls them.
using System;

namespace GoogleMobileAds.Api {
	public class AdSize {
	}

	public class AdRequest {
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}
}
