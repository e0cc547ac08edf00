/*
 * Same one-time swipe slide as the other infographics scripts, keyed on FirstTimeInfoDiagMine.
 * Start arms it when swipe controls were chosen and the key is absent, and Update shows the slide
 * until a qualifying swipe. It then stores the key and destroys the slide and itself.
 */
using UnityEngine;

public class infographics_diagmine : MonoBehaviour
{
	public SwipeManager SwipeManagerScript;
	public bool infografDown2;
	public bool setPrefs;
	public bool firstTimeInfo;
	public GameObject slide_infographics;

	// Use this for initialization
	public virtual void  Start (){
		
		// When the swipe-controls key is absent, for example under joystick controls, the slide
		// never appears.
		if (!PlayerPrefs.HasKey("FirstTimeInfoDiagMine") && PlayerPrefs.HasKey("Controls_Swipe")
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
			
			// Any one of these six directions counts as the dismissing swipe.
			if (SwipeManager.swipeDirection == Swipe.Up ||
				SwipeManager.swipeDirection == Swipe.Down ||
				SwipeManager.swipeDirection == Swipe.Left ||
				SwipeManager.swipeDirection == Swipe.Right ||
				SwipeManager.swipeDirection == Swipe.DownLeft ||
				SwipeManager.swipeDirection == Swipe.DownRight){
				// The key is written only on dismissal, so quitting before swiping shows the slide
				// again next time.
				if(setPrefs==true){
					PlayerPrefs.SetString ("FirstTimeInfoDiagMine", "FiTiDiMi");
					setPrefs=false;
				}
				Destroy (slide_infographics);
				Destroy (gameObject);
			}
		}
	}
}
