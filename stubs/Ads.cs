// Stand-ins for the ad services: Unity Ads (UnityEngine.Advertisements) and AdMob
// (GoogleMobileAds.Api). No ad network is reachable here, so an ad is ready only where the
// example says so. Each prints what it shows, and the banner when it appears or goes.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool Ready;
		public static ShowResult Result;
		public static bool IsReady(string placementId) => Ready;

		/// <summary>The ad ends with the result the example set, Finished unless it said otherwise.</summary>
		public static void Show(string placementId, ShowOptions options = null)
		{
			Console.WriteLine("Unity ad shows: " + placementId);
			options?.resultCallback?.Invoke(Result);
		}
	}
}

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Bottom }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		static bool shown;
		readonly string adUnitId;
		bool loaded;

		public BannerView(string adUnitId, AdPosition position) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) => loaded = true;
		public void Show() => Set(loaded);
		public void Hide() => Set(false);

		void Set(bool show)
		{
			if (show != shown) Console.WriteLine($"AdMob banner {adUnitId} {(show ? "appears" : "goes")}");
			shown = show;
		}
	}

	public class RewardBasedVideoAd
	{
		public static bool Ready;
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
		string adUnitId;

		public void LoadAd(AdRequest request, string adUnitId) => this.adUnitId = adUnitId;
		public bool IsLoaded() => adUnitId != null && Ready;
		public void Show() => Console.WriteLine("AdMob rewarded video shows: " + adUnitId);
	}
}
