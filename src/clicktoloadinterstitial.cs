/*
 * Keeps a stop flag, an AdmobVNTIS_Interstitial reference and two counters, both starting at one.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class clicktoloadinterstitial : MonoBehaviour {

	private bool stopLoading = false;
	private AdmobVNTIS_Interstitial interstitial;


	private int numberOfPlayToShowInterstitial = 1;
	private int numberOfPlayToShowUnityAd = 1;


}
