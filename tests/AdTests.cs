/*
 * Runs the out-of-fuel ad flows and the kept ads manager. Connection points HttpClient at a
 * loopback proxy that either answers one request or refuses it, so the game's connectivity check
 * can pass or fail as needed. OutOfFuel leaves a race with the fuel alert showing, and each flow
 * is then clicked and advanced in 0.25-second frames. Console output is captured so the logged ad
 * events can be checked.
 */
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdTests : Play
{
	// Points the proxy at a listener on this machine that answers once, or at a closed local port.
	static void Connection (bool online)
	{
		// Port 0 lets the system pick a free port, and the proxy address reads that port back.
		TcpListener listener = new TcpListener (IPAddress.Loopback, 0);
		listener.Start ();
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		// Stopping the listener at once leaves the port closed, so every request through the proxy
		// is refused.
		if (!online) {
			listener.Stop ();
			return;
		}
		// Serves one connection: it reads the request once, writes an empty 200 with Connection:
		// close, then stops the listener, so only the first request succeeds.
		Task.Run (() => {
			using TcpClient client = listener.AcceptTcpClient ();
			NetworkStream stream = client.GetStream ();
			stream.Read (new byte[4096]);
			stream.Write ("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"u8);
			listener.Stop ();
		});
	}

	static PlayArea OutOfFuel ()
	{
		PlayArea area = Race ();
		area.timervalue = 5;
		// With five seconds of fuel, running six seconds (24 frames) empties the tank and shows
		// the alert.
		Run (6);
		Assert.True (area.FuelAlert.enabled);
		return area;
	}

	[Fact]
	public void InterstitialRefuelsWhenClosed ()
	{
		PlayArea area = OutOfFuel ();
		Connection (true);
		area.refuelclick ();
		Host.Frame (0.25f);
		Assert.False (area.RefuelImg.interactable || Driver.fuelalert);
		// "Add" is 1 on the interstitial path and 2 on the video path, and it returns to 0 once
		// fuel is granted.
		Assert.Equal (1, PlayerPrefs.GetInt ("Add"));
		Run (2);
		Assert.False (area.FuelAlert.enabled);
		Assert.Equal ((150, 0), (area.timervalue, PlayerPrefs.GetInt ("Add")));
		Run (1);
		Assert.Equal ("02 : 29", area.Timer.text);
		Run (7);
		Assert.True (area.RefuelImg.interactable);
	}

	[Fact]
	public void VideoDoublesTheFuelOnce ()
	{
		PlayArea area = OutOfFuel ();
		Connection (true);
		area.doublefuelclick ();
		Host.Frame (0.25f);
		Assert.False (area.DoubleFuelImg.interactable || Driver.fuelalert);
		Assert.Equal (2, PlayerPrefs.GetInt ("Add"));
		Host.Frame (0.25f);
		Assert.False (area.FuelAlert.enabled);
		// Vungle.playAd raises AdFinished at once, so the doubled fuel arrives one frame later.
		Assert.Equal ((300, 12345), (area.timervalue, PlayerPrefs.GetInt ("VungleClosed")));
		Run (10);
		Assert.Equal (290, area.timervalue);
		Assert.True (area.DoubleFuelImg.interactable);
	}

	[Fact]
	public void WithoutAConnectionTheAlertShowsAndCloseReloads ()
	{
		PlayArea area = OutOfFuel ();
		Connection (false);
		area.doublefuelclick ();
		Host.Frame (0.25f);
		Assert.True (area.NoInternetAlert.enabled);
		area.NoInternetAlert.enabled = false;
		area.refuelclick ();
		Host.Frame (0.25f);
		Assert.True (area.NoInternetAlert.enabled && area.FuelAlert.enabled);
		Assert.Equal (0, PlayerPrefs.GetInt ("Add"));
		area.closeclick ();
		Assert.False (area.NoInternetAlert.enabled);
		Assert.Equal ("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void AdsManagerIsKeptOnceAndShowsLoadedAds ()
	{
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Scenes.Kept ();
		GoogleMobileAdsDemoScript ads = GameObject.Find ("Add").GetComponent<GoogleMobileAdsDemoScript> ();
		Host.Frame (0.25f);
		// Splitting on the message and subtracting one counts how many times it was logged.
		Assert.Equal (2, output.ToString ().Split ("HandleInterstitialLoaded").Length - 1);
		Assert.Contains ("HandleAdLoaded", output.ToString ());
		Scenes.Kept ();
		Application.LoadLevel ("ChooseLevel");
		Assert.Same (ads, GameObject.Find ("Add").GetComponent<GoogleMobileAdsDemoScript> ());
		Assert.Same (ads, GoogleMobileAdsDemoScript.Instance);

		BannerView banner = (BannerView)typeof(GoogleMobileAdsDemoScript).GetField ("bannerView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (ads);
		ads.showB ();
		Assert.True (banner.shown);
		ads.HideBannerAds ();
		Assert.False (banner.shown);

		FieldInfo interstitial = typeof(GoogleMobileAdsDemoScript).GetField ("interstitial", BindingFlags.NonPublic | BindingFlags.Instance);
		object loaded = interstitial.GetValue (ads);
		ads.showI ();
		Assert.Same (loaded, interstitial.GetValue (ads));
		// Seven frames (1.75 s) are too few, and the eighth frame (2 s) opens the interstitial.
		Run (1.75f);
		Assert.DoesNotContain ("HandleInterstitialOpened", output.ToString ());
		Run (0.25f);
		Assert.Contains ("HandleInterstitialOpened", output.ToString ());

		// Destroying the ad before the delay ends makes the delayed show report that it is not
		// ready.
		ads.showI ();
		((InterstitialAd)interstitial.GetValue (ads)).Destroy ();
		Run (2);
		Assert.Contains ("Interstitial is not ready yet.", output.ToString ());
	}
}
