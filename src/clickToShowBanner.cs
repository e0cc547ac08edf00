/*
 * Declares banner state: a JS1 object, a GUIscript2 reference, the current level name, and private
 * boolean flags that all start false because none has an initializer.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

public class clickToShowBanner : MonoBehaviour {

	public GameObject JS1;
    public GUIscript2 GS;
	string currentLevelAdmob;
	private bool stopMassLoading;
	private bool stopMassLoadingShow;
	
	private bool stopMassLoadingGPon;
	private bool stopMassLoadingGPon2;
	private bool stopMassLoadingGPon3;
	private bool stopMassLoadingGPon4;
	
	private bool stopMassLoadingUserRated;


	private bool stopMassLoadingRetro;


	private bool stopMassLoadingMaze2;
	private bool stopMassLoadingMaze3;


	private bool stopMassLoadingMute;
	private bool stopMassLoadingRateQuit;
	private bool stopMassLoadingUnityAds;
	private bool stopMassLoadingMinecraftPopup;
	private bool stopMassLoadingFB;
	
	private bool stopMassLoadingShowBanner;
	private bool stopMassLoadingHideBanner;
	private bool stopWaitingForAds;
	/// <summary>
	/// Static, so one value is shared by every instance and kept when scenes change, unlike the
	/// other flags.
	/// </summary>
	private static bool adFinished;
	
	private bool isInternetEstablished;
}
