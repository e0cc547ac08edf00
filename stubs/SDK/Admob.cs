/*
 * Stand-in for the publisher's AdMob plug-in (banner and interstitial ads): it prints each ad it
 * is asked to load, show or hide.
 */
using UnityEngine;

public class bannerHandler : MonoBehaviour
{
	public static bannerHandler Instance;

	void Awake()
	{
		Instance = this;
	}

	public void Hide_Admob_Banner()
	{
		Debug.Log("Ad: banner hidden");
	}

	public void Show_Admob_Banner()
	{
		Debug.Log("Ad: banner shown");
	}
}

public class AdmobVNTIS_Interstitial
{
	public static void _loadInterstitialAd()
	{
		Debug.Log("Ad: interstitial loaded");
	}

	public static void _showInterstitial()
	{
		Debug.Log("Ad: interstitial shown");
	}
}

namespace GoogleMobileAds.Api
{
}
