// Stand-in for the Google Mobile Ads plug-in: one client for the banner and interstitial
// interfaces of src/GoogleMobileAds. Loading makes an ad ready when it has a unit id; showing
// writes to the log and uses the ready interstitial up. Also the plug-in's AdSize and AdRequest.
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
	}
}

namespace GoogleMobileAds.Common
{
	internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		string unitId;
		bool ready;

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			unitId = adUnitId;
			Debug.Log("ads: banner " + adUnitId + " at the " + position);
		}

		public void CreateInterstitialAd(string adUnitId)
		{
			unitId = adUnitId;
			Debug.Log("ads: interstitial " + adUnitId);
		}

		public void LoadAd(AdRequest request)
		{
			ready = !string.IsNullOrEmpty(unitId);
			Debug.Log(ready ? "ads: loaded " + unitId : "ads: no unit id, nothing loaded");
		}

		public bool IsLoaded()
		{
			return ready;
		}

		public void ShowBannerView()
		{
			Debug.Log("ads: banner " + unitId + " shown");
		}

		public void HideBannerView()
		{
			Debug.Log("ads: banner " + unitId + " hidden");
		}

		public void DestroyBannerView()
		{
			Debug.Log("ads: banner " + unitId + " destroyed");
		}

		public void ShowInterstitial()
		{
			if (ready)
			{
				ready = false;
				Debug.Log("ads: showing " + unitId);
			}
		}

		public void DestroyInterstitial()
		{
			Debug.Log("ads: interstitial " + unitId + " destroyed");
		}
	}
}
