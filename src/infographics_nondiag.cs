/*
 * One-time swipe tutorial for the non-diagonal case, keyed on FirstTimeInfoNonDiag. Start arms it
 * when swipe controls are set and the key is missing. Update keeps the slide visible until
 * SwipeManager reports one of six directions, then stores the key and removes the slide and this
 * object.
 */
using UnityEngine;

public class infographics_nondiag : MonoBehaviour
{
	public SwipeManager SwipeManagerScript;
	public bool infografDown2;
	public bool setPrefs;
	public bool firstTimeInfo;
	public GameObject slide_infographics;

	// Use this for initialization
	public virtual void  Start (){
		
		// Both conditions come from PlayerPrefs, so they persist across sessions until the
		// preferences are cleared.
		if (!PlayerPrefs.HasKey("FirstTimeInfoNonDiag") && PlayerPrefs.HasKey("Controls_Swipe")
		    )
		{
			firstTimeInfo = true;
			setPrefs=true;
			
		}
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
		if (firstTimeInfo ==true) {
			slide_infographics.SetActive(true);
			
			// The direction is read from the static field, so a swipe handled anywhere in
			// SwipeManager counts here.
			if (SwipeManager.swipeDirection == Swipe.Up ||
			    SwipeManager.swipeDirection == Swipe.Down ||
			    SwipeManager.swipeDirection == Swipe.Left ||
			    SwipeManager.swipeDirection == Swipe.Right ||
			    SwipeManager.swipeDirection == Swipe.DownLeft ||
			    SwipeManager.swipeDirection == Swipe.DownRight){
				// The key is written on dismissal, so an unfinished session shows the slide again.
				if(setPrefs==true){
					PlayerPrefs.SetString ("FirstTimeInfoNonDiag", "FiTinon");
					setPrefs=false;
				}
				Destroy (slide_infographics);
				Destroy (gameObject);
			}
		}
	}
}
