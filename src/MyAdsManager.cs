using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Loads the AdMob banner and rewarded video with the IDs that AddControllertoCamera carries.
/// Awake stores the latest instance in the static field.
/// </summary>
public class MyAdsManager : MonoBehaviour
{
	public static MyAdsManager instance;
	public RewardBasedVideoAd rewardBasedVideo;
	BannerView bannerView;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		bannerView = new BannerView(AddControllertoCamera.instance.AdmobAppID, AdPosition.Bottom);
		bannerView.LoadAd(new AdRequest.Builder().Build());

		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), AddControllertoCamera.instance.RewardedVideoID);
	}

	public void ShowBanner()
	{
		bannerView.Show();
	}

	public void HideBanner()
	{
		bannerView.Hide();
	}
}
