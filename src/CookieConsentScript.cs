/*
 * Backs the cookie consent banner: accepting stores a CookiesAccepted preference and hides the
 * banner, and the privacy action opens the policy page.
 */
using UnityEngine;



public class CookieConsentScript : MonoBehaviour {

    public GameObject cookiesConsentBanner;
	
    public void UserAccepted()
    {
        
        // Logging is skipped when no GoogleAnalytics instance exists, so acceptance still works
        // without it.
        if(GoogleAnalytics.instance != null)
        {
            GoogleAnalytics.instance.LogScreen("Cookies Accepted Maze");
        }
        PlayerPrefs.SetString("CookiesAccepted", "ca");
        cookiesConsentBanner.SetActive(false);
        Debug.Log("UserAccepted");
    }

    public void GoToPrivacyPolicy()
    {
        if (GoogleAnalytics.instance != null)
        {
            GoogleAnalytics.instance.LogScreen("Privacy Policy Maze");
        }
        Application.OpenURL("http://privacy.example/privacy-policy");
        Debug.Log("GoToPrivacyPolicy");
    }
}
