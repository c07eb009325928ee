/*
 * Keeps one ad manager alive across scene loads. At start it loads a bottom smart banner and two
 * interstitials, then shows them when UI or game code asks. Both interstitials share one set of
 * handlers, so closing either one, or leaving the app from either one, destroys and reloads both.
 * Closing an interstitial also grants a fuel reward to PlayArea when the "Add" preference is 1. A
 * finished Vungle ad sets the "VungleClosed" preference. Callers reach the manager through the
 * static Instance, which Awake sets.
 */
using UnityEngine;
using System;
using System.Collections;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour {

	private static GoogleMobileAdsDemoScript instance = null;
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private InterstitialAd interstitialVideo;


	void Start()
	{
		this.RequestBanner ();
		this.RequestInterstitial ();
		this.RequestInterstitialVideo ();
		Vungle.AdFinished += HandleVungleAdFinished;
	}
	public static GoogleMobileAdsDemoScript Instance
	{
		// This is null until the first Awake runs, so callers that read it earlier get null.
		get { return instance; }
	}

	void Awake()
	{
		// A second copy, for example from reloading a scene that holds this component, destroys
		// itself and returns before DontDestroyOnLoad. That leaves the first instance as the only
		// one kept across scene loads.
		if (instance != null && instance != this) 
		{
			Destroy(this.gameObject);
			return;
		}
		else
		{
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
	}



	public void RateUsLink() 
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenrofenstudio.extremecarrealdriving");    
	}

	public void MoreGamesLink() 
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Zenrofen+Studios");    
	}



	public void showB()
	{
		// Assumes RequestBanner has already run in Start; before that, bannerView is null.
		bannerView.Show ();
	}

	public void HideBannerAds()
	{
		bannerView.Hide();
	}


	/// <summary>
	/// Keeps a loaded interstitial; one that is not loaded is destroyed and requested again. Then
	/// waits 2 seconds before showing, which gives a new load a short head start. If it is still
	/// not loaded, nothing is shown.
	/// </summary>
	public void showI()
	{
		if (!this.interstitial.IsLoaded())
		{
			this.interstitial.Destroy();
			RequestInterstitial();
		}
		// The coroutine is started by its string name, so renaming DisplatIntersial breaks this
		// call without a compile error.
		StartCoroutine("DisplatIntersial");
	}
	/// <summary>
	/// Works like showI, but for the video interstitial: an ad that is not loaded is destroyed and
	/// requested again. It is shown after the 2-second wait only if it has loaded by then.
	/// </summary>
	public void showIV()
	{
		if (!this.interstitialVideo.IsLoaded())
		{
			this.interstitialVideo.Destroy();
			RequestInterstitialVideo();
		}
		StartCoroutine("DisplatIntersialVideo");
	}
	IEnumerator DisplatIntersial() 
	{
		// WaitForSeconds runs on scaled time, so with Time.timeScale at 0 the show would wait
		// indefinitely.
		yield return new WaitForSeconds(2);
		ShowInterstitial();
	}

	IEnumerator DisplatIntersialVideo() 
	{
		yield return new WaitForSeconds(2);
		ShowInterstitialVideo ();
	}

	private void RequestInterstitialVideo()
	{
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/VIDEO_INTERSTITIAL_UNIT_ID";


		// Initialize an InterstitialAd.
		this.interstitialVideo = new InterstitialAd(adUnitId);

		// Register for ad events.
		this.interstitialVideo.AdLoaded += HandleInterstitialLoaded;
		// The video interstitial reuses the plain interstitial handlers, so its close and
		// leave-app events also tear down and reload the other interstitial.
		this.interstitialVideo.AdFailedToLoad += HandleInterstitialFailedToLoad;
		this.interstitialVideo.AdOpened += HandleInterstitialOpened;
		this.interstitialVideo.AdClosing += HandleInterstitialClosing;
		this.interstitialVideo.AdClosed += HandleInterstitialClosed;
		this.interstitialVideo.AdLeftApplication += HandleInterstitialLeftApplication;

		// Load an interstitial ad.
		this.interstitialVideo.LoadAd(createAdRequest());
	}




	private void RequestBanner()
	{
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_UNIT_ID";


		// Create a smart banner at the bottom of the screen.
		this.bannerView=new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

		// Register for ad events.
		this.bannerView.AdLoaded += HandleAdLoaded;
		this.bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		this.bannerView.AdOpened += HandleAdOpened;
		this.bannerView.AdClosing += HandleAdClosing;
		this.bannerView.AdClosed += HandleAdClosed;
		this.bannerView.AdLeftApplication += HandleAdLeftApplication;

		// Load a banner ad.
		this.bannerView.LoadAd(createAdRequest());
	}


	private void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_UNIT_ID";

		// Create an interstitial.
		this.interstitial = new InterstitialAd (adUnitId);

		// Register for ad events.
		this.interstitial.AdLoaded += HandleInterstitialLoaded;
		this.interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		this.interstitial.AdOpened += HandleInterstitialOpened;
		this.interstitial.AdClosing += HandleInterstitialClosing;
		this.interstitial.AdClosed += HandleInterstitialClosed;
		this.interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

		// Load an interstitial ad.
		this.interstitial.LoadAd(createAdRequest());
	}

	// Returns an ad request with custom ad targeting.
	private AdRequest createAdRequest()
	{
		// Each call builds a fresh request. The banner and both interstitials all use the same
		// keyword, targeting, test devices and extra.
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
				.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
				.Build();
	}

	private void ShowInterstitial()
	{

		// Checked again here because a load requested by showI may still be pending after the
		// 2-second delay. In that case only a log line is written.
		if (this.interstitial.IsLoaded())
		{
			this.interstitial.Show();
		}
		else
		{
			print("Interstitial is not ready yet.");
		}
	}

	private void ShowInterstitialVideo()
	{

		if (this.interstitialVideo.IsLoaded())
		{
			this.interstitialVideo.Show();
		}
		else
		{
			print("Interstitial is not ready yet.");
		}
	}
	#region Banner callback handlers

	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}

	void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}

	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}

	#endregion

	#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}



	/// <summary>
	/// Runs as the ad starts closing. It destroys both interstitials and requests new ones, so the
	/// next showI or showIV already has a fresh load in progress.
	/// </summary>
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
		interstitial.Destroy ();
		interstitialVideo.Destroy ();
		RequestInterstitial ();
		RequestInterstitialVideo ();
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		// When the "Add" preference is 1, closing grants the reward: the fuel alert is hidden,
		// timervalue is set to 150 and the TimerText coroutine is restarted. The flag is then
		// cleared to 0 so a later close does not repeat the reward. This needs an object named
		// "MainCamera" with a PlayArea in the current scene, otherwise the component access
		// throws.
		if(PlayerPrefs.GetInt("Add")==1)
		{
			GameObject Playarea = GameObject.Find("MainCamera");
			PlayArea area=Playarea.GetComponent<PlayArea>();
			area.FuelAlert.enabled=false;
			area.timervalue=150;
			area.StartCoroutine("TimerText");
			PlayerPrefs.SetInt("Add",0);
		}
		print("HandleInterstitialClosed event received");
		interstitial.Destroy ();
		interstitialVideo.Destroy ();
		RequestInterstitial ();
		RequestInterstitialVideo ();
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
		// Leaving the app is handled like a close: both interstitials are replaced.
		interstitial.Destroy ();
		interstitialVideo.Destroy ();
		RequestInterstitial ();
		RequestInterstitialVideo ();
	}

	#endregion

	#region Vungle callback handlers

	/// <summary>
	/// A finished double-fuel video sets "VungleClosed" to 1, which PlayArea turns into the reward.
	/// </summary>
	public void HandleVungleAdFinished(object sender, EventArgs args)
	{
		PlayerPrefs.SetInt("VungleClosed", 1);
		print("HandleVungleAdFinished event received");
	}

	#endregion
}
