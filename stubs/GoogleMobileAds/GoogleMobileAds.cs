// Stand-in for the Google Mobile Ads SDK, an ad service that is not rebuilt here: the banner only
// prints what it does.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest();
			}
		}
	}

	public class BannerView {
		private string adUnitId;
		private AdPosition position;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd (AdRequest request) {
			Debug.Log("Banner " + adUnitId + " shown at " + position);
		}

		public void Hide () {
			Debug.Log("Banner " + adUnitId + " hidden");
		}

		public void Destroy () {
			Debug.Log("Banner " + adUnitId + " destroyed");
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}

	public class CustomNativeEventArgs : EventArgs {
	}
}
