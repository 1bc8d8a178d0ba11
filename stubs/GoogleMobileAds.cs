// Stand-in for the Google Mobile Ads plug-in (an ad service). It serves no ads: every load reports
// AdFailedToLoad and no interstitial is ever loaded. Showing or hiding a banner goes to
// Engine.Report.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }
	public enum Gender { Male }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }
			public Builder AddKeyword(string keyword) { return this; }
			public Builder SetGender(Gender gender) { return this; }
			public Builder SetBirthday(DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { return this; }
			public Builder AddExtra(string key, string value) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class Ad
	{
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public void LoadAd(AdRequest request)
		{
			// The failure is raised synchronously, before LoadAd returns, whereas the real plug-in
			// answers later, once the network request ends.
			if (AdFailedToLoad != null)
				AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
		}

		public void Destroy() { }
	}

	public class BannerView : Ad
	{
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { this.position = position; }

		public void Show()
		{
			Engine.Report.Add("ad banner " + position + " shown");
		}

		public void Hide()
		{
			Engine.Report.Add("ad banner " + position + " hidden");
		}
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) { }
		public bool IsLoaded() { return false; }
		public void Show() { }
	}
}
