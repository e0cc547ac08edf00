/*
 * Shows a swipe tutorial slide once per install. Start arms it only when the swipe-controls key
 * exists and FirstTimeInfoDiag does not. While armed, Update keeps the slide active until the
 * static SwipeManager.swipeDirection reports one of six directions, then stores the key and
 * destroys the slide and this object.
 */
using UnityEngine;

public class infographics_diag : MonoBehaviour
{
	public SwipeManager SwipeManagerScript;
	public bool infografDown2;
	public bool setPrefs;
	public bool firstTimeInfo;
	public GameObject slide_infographics;

	// Use this for initialization
	public virtual void  Start (){

		// Only the presence of each key is checked; the stored values are never read.
		if (!PlayerPrefs.HasKey("FirstTimeInfoDiag") && PlayerPrefs.HasKey("Controls_Swipe")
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

			// Only these six directions dismiss the slide.
			if (SwipeManager.swipeDirection == Swipe.Up ||
				SwipeManager.swipeDirection == Swipe.Down ||
				SwipeManager.swipeDirection == Swipe.Left ||
				SwipeManager.swipeDirection == Swipe.Right ||
				SwipeManager.swipeDirection == Swipe.DownLeft ||
				SwipeManager.swipeDirection == Swipe.DownRight){
				// setPrefs makes the key write happen a single time before both objects are
				// destroyed.
				if(setPrefs==true){
					PlayerPrefs.SetString ("FirstTimeInfoDiag", "FiTiDi");
					setPrefs=false;
				}
				Destroy (slide_infographics);
				Destroy (gameObject);
			}
		}
	}
}
