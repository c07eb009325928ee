// Stand-in for the Google Mobile Ads plug-in: no network and no ad. Ads load at once, and a shown
// interstitial opens and closes at once, as if the viewer closed it straight away.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			public Builder AddTestDevice (string deviceId) => this;
			public Builder AddKeyword (string keyword) => this;
			public Builder SetGender (Gender gender) => this;
			public Builder SetBirthday (DateTime birthday) => this;
			public Builder TagForChildDirectedTreatment (bool tagForChildDirectedTreatment) => this;
			public Builder AddExtra (string key, string value) => this;
			public AdRequest Build () => new AdRequest ();
		}
	}

	public enum Gender { Male }

	public enum AdPosition { Bottom }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class BannerView
	{
		/// <summary>
		/// AdFailedToLoad and these banner events are never raised in this stub, whereas the real
		/// plug-in raises them when a request fails or an ad opens.
		/// </summary>
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public bool shown; // the stand-in's record

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
		}
		public void LoadAd (AdRequest request) => AdLoaded?.Invoke (this, EventArgs.Empty);
		public void Show () => shown = true;
		public void Hide () => shown = false;
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		bool loaded;

		public InterstitialAd (string adUnitId)
		{
		}
		public void LoadAd (AdRequest request)
		{
			loaded = true;
			AdLoaded?.Invoke (this, EventArgs.Empty);
		}
		public bool IsLoaded () => loaded;
		public void Show ()
		{
			AdOpened?.Invoke (this, EventArgs.Empty);
			AdClosed?.Invoke (this, EventArgs.Empty);
		}
		public void Destroy () => loaded = false;
	}
}
