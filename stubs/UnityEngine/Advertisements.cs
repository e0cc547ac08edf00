/*
 * Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): Initialize marks it initialized,
 * an ad is ready once it is and the network is reachable, and Show prints the ad and, on the next
 * frame as after playback, reports it finished.
 */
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
		public static bool isInitialized { get; internal set; }

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
			Host.Print("Unity Ads initialized for " + gameId);
		}

		public static bool IsReady(string placementId)
		{
			return isInitialized && Application.internetReachability != NetworkReachability.NotReachable;
		}

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Host.Print("Ad: Unity Ads video " + placementId + " shown");
			Host.nextFrame.Add(() => showOptions.resultCallback(ShowResult.Finished));
		}
	}
}
