/*
 * Shows AdMob banner and interstitial ads and starts the Heyzap SDK from one GameObject that is
 * kept across scene loads. Awake keeps only the first instance, and in scene 0 it starts Heyzap
 * and fetches its interstitial and incentivized ads. Start creates and loads the AdMob
 * interstitial. In scene 0 it also builds the banner after 3 seconds and shows it 4 seconds later.
 * Every AdMob load uses the request from createAdRequest, and the interstitial is reloaded when it
 * closes or when a show is tried before an ad is ready.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System;

public class GoogleMobileAdsImplement : MonoBehaviour {

	/// <summary>
	/// Set by ShowBanner and cleared by HideBanner; HideBanner uses it to choose between hiding a
	/// visible banner and cancelling the timed display still pending.
	/// </summary>
	bool BannerShown;
	BannerView bannerView;
	InterstitialAd interstitial;
	private string adUnitId;

	/// <summary>
	/// Editable in the Inspector and sent as the color_bg extra on every ad request.
	/// </summary>
	public string adBackgroundColor = "9B30FF";

	/// <summary>
	/// Static, so it outlives scene loads and is shared by every instance; once it is set, any
	/// later copy of this object destroys itself in Awake.
	/// </summary>
	static bool objCreated = false;
	
	void Awake()
	{
		if (!objCreated)
		{
			DontDestroyOnLoad(this.gameObject);
			objCreated = true;
		}
		else
		{
			Destroy(this.gameObject);
			// Returning here keeps a duplicate from starting the Heyzap SDK a second time.
			return;
		}
		if (Application.loadedLevel == 0)
		{
			HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS); //SDK NoOptions
			HZInterstitialAd.fetch("default");
			HZIncentivizedAd.fetch("default");


		}
	}
	void Start()
	{
		initInterstitial();

		if (Application.loadedLevel == 0)
		{
			// Invoke and CancelInvoke take method names as strings, so renaming
			// InitBannerForSingleObj or ShowBanner breaks these calls with no compile error.
			Invoke("InitBannerForSingleObj", 3f);
		}
	}
	#region admob

	void InitBannerForSingleObj()
	{
		initBanner();
		Invoke("ShowBanner", 4f);
	}
	public void Show_Heyzapp()
	{
		HZInterstitialAd.show("default");
		
		print("Calling_Heyzap");
	}
	public void ShowInterstitial()
	{
		// When no ad is ready, this call only starts a new load and shows nothing now; a later
		// call can then show the loaded ad.
		if (interstitial.IsLoaded())
		{
			print("Admob- Showing Interstitial Ad");
			interstitial.Show();
		}
		else
		{
			print("Admob- Interstitial is not ready yet.");
			interstitial.LoadAd(createAdRequest());
		}
	}

	public void ShowBanner()
	{
		print("Admob- Showing Banner Ad");

		// bannerView is assigned only in initBanner, so this must run after it.
		this.bannerView.Show();
		BannerShown = true;
	}
	public void HideBanner()
	{
		print("Admob- Hide Banner Ad");
		if (BannerShown)
		{
			this.bannerView.Hide();
			BannerShown = false;
		}
		else if (!BannerShown)
		{
			// If the banner has not been shown yet, cancelling both pending invokes stops the
			// delayed build and display, so hiding before the timers fire keeps the banner from
			// appearing.
			CancelInvoke("InitBannerForSingleObj");
			CancelInvoke("ShowBanner");
		}
	}
	private void initBanner()
	{
		string adId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
		this.bannerView = new BannerView(adId, AdSize.SmartBanner, AdPosition.Bottom);
		this.bannerView.AdLoaded += this.HandleAdLoaded;
		this.bannerView.AdFailedToLoad += this.HandleAdFailedToLoad;
		this.bannerView.AdOpened += this.HandleAdOpened;
		this.bannerView.AdClosing += this.HandleAdClosing;
		this.bannerView.AdClosed += this.HandleAdClosed;
		this.bannerView.AdLeftApplication += this.HandleAdLeftApplication;


		this.bannerView.LoadAd(this.createAdRequest());

	}



	private void initInterstitial()
	{
		this.adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

		// Create an interstitial.
		this.interstitial = new InterstitialAd(this.adUnitId);

		// Register for ad events.
		this.interstitial.AdLoaded += this.HandleInterstitialLoaded;
		this.interstitial.AdFailedToLoad += this.HandleInterstitialFailedToLoad;
		this.interstitial.AdOpened += this.HandleInterstitialOpened;
		this.interstitial.AdClosing += this.HandleInterstitialClosing;
		this.interstitial.AdClosed += this.HandleInterstitialClosed;
		this.interstitial.AdLeftApplication += this.HandleInterstitialLeftApplication;

		// Load an interstitial ad.
		this.interstitial.LoadAd(this.createAdRequest());
	}

	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", adBackgroundColor)
			.Build();
	}

	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("Admob- HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("Admob- HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("Admob- HandleAdOpened event received");
	}

	void HandleAdClosing(object sender, EventArgs args)
	{
		print("Admob- HandleAdClosing event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("Admob- HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("Admob- HandleAdLeftApplication event received");
	}

	#endregion

	#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("Admob- HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialClosed event received");
		// Loading a new ad right after close lets the next ShowInterstitial call find one ready.
		this.interstitial.LoadAd(this.createAdRequest());
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialLeftApplication event received");
	}

	#endregion

}
