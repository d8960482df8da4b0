using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// The bottom banner, the interstitial and the rewarded video; one copy is kept across scenes.
/// </summary>
public class NewAds : MonoBehaviour {

	public static NewAds Instance;

	public string bannerId;
	public string interstitialId;
	public string videoId;

	IGoogleMobileAdsBannerClient banner;
	IGoogleMobileAdsInterstitialClient interstitial;
	IGoogleMobileAdsInterstitialClient video;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);

			banner = new AdClient();
			banner.CreateBannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
			banner.LoadAd(new AdRequest());

			interstitial = new AdClient();
			interstitial.CreateInterstitialAd(interstitialId);
			interstitial.LoadAd(new AdRequest());

			video = new AdClient();
			video.CreateInterstitialAd(videoId);
			video.LoadAd(new AdRequest());
		}
		else
		{
			Destroy(gameObject);
		}
	}

	public void ShowBanner()
	{
		banner.ShowBannerView();
	}

	public void HideBanner()
	{
		banner.HideBannerView();
	}

	/// <summary>
	/// Shows a loaded interstitial and loads the next; false when none is loaded.
	/// </summary>
	public bool ShowNewAds()
	{
		return Show(interstitial);
	}

	/// <summary>
	/// As ShowNewAds with the video; a shown video gives one life.
	/// </summary>
	public bool ShowRewardedVideo()
	{
		if (Show(video))
		{
			Unibiller.CreditBalance("live", 1);
			return true;
		}
		return false;
	}

	bool Show(IGoogleMobileAdsInterstitialClient ad)
	{
		if (!ad.IsLoaded())
		{
			return false;
		}
		ad.ShowInterstitial();
		ad.LoadAd(new AdRequest());
		return true;
	}
}
