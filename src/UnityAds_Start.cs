/*
 * Starts Unity Ads once and shows a rewarded video through a static instance. A fully watched ad
 * sets a PlayerPrefs flag, calls GUIController's after-ad load with 7, and logs to analytics. If
 * no ad is ready, the fallback load runs instead.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds_Start : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so the last instance to wake wins.
	/// </summary>
	public static UnityAds_Start Instance;
	void Awake(){
		Instance = this;
	}

	void Start(){
		if (Advertisement.isInitialized == false) {
			// The second argument turns test mode off.
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID",false);
		}
	}

	public	void ShowRewardedAd_Mazecraft()
	{
		if(Advertisement.IsReady("rewardedVideoZone"))
		{
			ShowOptions options = new ShowOptions();
			// Called after playback ends, not during Show.
			options.resultCallback = HandleShowResult;
			
			Advertisement.Show("rewardedVideoZone", options);

			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen ("UnityAds Maze");
			}

		} else {
			GUIController.Instance.Load_Level_Fail_VideoAd (7);
		}
	}

	private static void HandleShowResult (ShowResult result)
	{
		if (result == ShowResult.Finished) {
			PlayerPrefs.SetString ("AdFinished", "Ad_Fi");
			GUIController.Instance.Load_Level_After_VideoAd (7);
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen ("UnityAd_Finished Maze");
			}
			Debug.Log ("The ad was successfully shown.");
		} else if (result == ShowResult.Skipped) {
			Debug.Log ("The ad was skipped before reaching the end.");
		} else if (result == ShowResult.Failed) {
			if (GoogleAnalytics.instance) {
				GoogleAnalytics.instance.LogScreen ("UnityAd_Failed Maze");
			}
			Debug.LogError ("The ad failed to be shown.");
		}
	}

}
