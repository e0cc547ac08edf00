/*
 * Clears the LoadALevel preference at start, and the first time it reappears while
 * Unlocked_Interstitial is absent, clears it once more and stops checking.
 */
using UnityEngine;



public class checkerForAdmob : MonoBehaviour {

	private bool stopLoading = false;


	// Use this for initialization
	void Start () {
		PlayerPrefs.DeleteKey ("LoadALevel");

		if (!PlayerPrefs.HasKey ("Unlocked_Interstitial")) {
		}


	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.HasKey ("LoadALevel") && stopLoading == false && !PlayerPrefs.HasKey ("Unlocked_Interstitial" )) {
			stopLoading = true;

			PlayerPrefs.DeleteKey ("LoadALevel");
		}
	}
}
