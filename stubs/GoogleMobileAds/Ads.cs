// Stand-in for the AdMob plug-in (GoogleMobileAds.Api). There is no ad network here, so no ad is
// served: every LoadAd raises AdFailedToLoad, IsLoaded stays false, Show and Hide print what they
// were asked. AdFailedToLoadEventArgs is the game's own, in src/GoogleMobileAds/Api.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api {

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition {
		Bottom
	}

	public enum Gender {
		Male
	}

	public class AdRequest {
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder {
			readonly List<string> parts = new List<string> ();

			public Builder AddTestDevice (string deviceId) { parts.Add ("test device " + deviceId); return this; }
			public Builder AddKeyword (string keyword) { parts.Add ("keyword " + keyword); return this; }
			public Builder SetGender (Gender gender) { parts.Add ("gender " + gender); return this; }
			public Builder SetBirthday (DateTime birthday) { parts.Add ("birthday " + birthday.ToString ("yyyy-MM-dd")); return this; }
			public Builder TagForChildDirectedTreatment (bool tag) { parts.Add ("child directed " + tag); return this; }
			public Builder AddExtra (string key, string value) { parts.Add (key + " " + value); return this; }

			public AdRequest Build () {
				return new AdRequest { Description = string.Join (", ", parts) };
			}
		}

		public string Description { get; private set; }
	}

	// Only AdFailedToLoad is ever raised: no ad loads here.
#pragma warning disable 67
	public abstract class AdView {
		readonly string kind;
		readonly string adUnitId;
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;
#pragma warning restore 67

		protected AdView (string kind, string adUnitId) {
			this.kind = kind;
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			Host.Print ("[admob] " + kind + " " + adUnitId + " requested (" + request.Description + ")");
			AdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = "No ad network here" });
		}

		public void Show () {
			Host.Print ("[admob] " + kind + " asked to show; no ad is loaded");
		}
	}

	public class BannerView : AdView {
		public BannerView (string adUnitId, AdSize adSize, AdPosition position) : base ("banner", adUnitId) {
		}

		public void Hide () {
			Host.Print ("[admob] banner asked to hide");
		}
	}

	public class InterstitialAd : AdView {
		public InterstitialAd (string adUnitId) : base ("interstitial", adUnitId) {
		}

		public bool IsLoaded () {
			return false;
		}
	}
}
