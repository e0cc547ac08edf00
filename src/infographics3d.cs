/*
 * Runs a set of one-time swipe hints placed as trigger zones; one script serves several objects,
 * and the GameObject's name picks the branch. Start arms it when swipe controls are chosen and
 * FirstTimeInfo2 is unset. OnTriggerEnter sets Triggered, and Update then shows that object's
 * slide until a swipe. The STOP object swaps to slide_up once the character stops and is also
 * removed when its trigger is left. The LEFT object writes FirstTimeInfo2, after which every
 * object's Start leaves it unarmed.
 */
using UnityEngine;

public class infographics3d : MonoBehaviour
{
	public GameObject slide_up;
	public GameObject slide_pinch;
	public GameObject slide_infographics;
	public bool Triggered;
	public bool checked2d;
	public bool checked2d_next;
	public bool firstTimeInfo;
	public bool infografDown2;
	public bool setPrefs;
	public GameObject infoToDestroy;
	public GameObject activateDown2;
	public SwipeManager SwipeManagerScript;

	// Use this for initialization
	public virtual void  Start (){

		if (!PlayerPrefs.HasKey("FirstTimeInfo2") && PlayerPrefs.HasKey("Controls_Swipe"))
		{
			firstTimeInfo = true;
			setPrefs=true;
		}
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	
		// Both flags are needed: entering the zone does nothing once the key is stored.
		if (firstTimeInfo == true && Triggered==true) {
			// Names are compared exactly, so renaming an object in the scene silently turns off
			// its branch.
			if (gameObject.name == "infographics_STOP") {
				slide_infographics.SetActive(true);
			
				// This is checked every frame before the swipe test, so when the character stops,
				// slide_up replaces the main slide in the same frame.
				if (SwipeManagerScript.StopCharacter == true){
					slide_up.SetActive(true);
					slide_infographics.SetActive(false);
				}
			
				if (SwipeManager.swipeDirection == Swipe.Up ||
				    SwipeManager.swipeDirection == Swipe.Down ||
				    SwipeManager.swipeDirection == Swipe.Left ||
				    SwipeManager.swipeDirection == Swipe.Right ||
				    SwipeManager.swipeDirection == Swipe.DownLeft ||
				    SwipeManager.swipeDirection == Swipe.DownRight){
					Destroy (slide_up);
					Destroy (slide_infographics);
					Destroy (gameObject);
				}
			}
			if (gameObject.name == "infographics_LEFT") {
				slide_infographics.SetActive(true);
				// The key is written as soon as the LEFT slide shows, not on dismissal, so a
				// session that ends before the swipe still counts as seen.
				if(setPrefs==true){
					PlayerPrefs.SetString ("FirstTimeInfo2", "FiTi2");
					setPrefs=false;
				}
				if (SwipeManager.swipeDirection == Swipe.Up ||
				    SwipeManager.swipeDirection == Swipe.Left ||
				    SwipeManager.swipeDirection == Swipe.Right ||
				    SwipeManager.swipeDirection == Swipe.Down ||
				    SwipeManager.swipeDirection == Swipe.DownLeft ||
				    SwipeManager.swipeDirection == Swipe.DownRight){
					Destroy (gameObject);
					// infoToDestroy lets this slide remove one more object along with itself.
					Destroy (infoToDestroy);
				}
			}
			if (gameObject.name == "infographics_RIGHT") {
				slide_infographics.SetActive(true);
				if (SwipeManager.swipeDirection == Swipe.Up ||
				    SwipeManager.swipeDirection == Swipe.Left ||
				    SwipeManager.swipeDirection == Swipe.Right ||
				    SwipeManager.swipeDirection == Swipe.Down ||
				    SwipeManager.swipeDirection == Swipe.DownLeft ||
				    SwipeManager.swipeDirection == Swipe.DownRight){
					// Here the slide is only hidden and stays in the scene, while the object and
					// infoToDestroy are destroyed.
					slide_infographics.SetActive(false);
					Destroy (gameObject);
					Destroy (infoToDestroy);
				}
			}
			if (gameObject.name == "infographics_UP") {
				slide_infographics.SetActive(true);
				if (SwipeManager.swipeDirection == Swipe.Up ||
				    SwipeManager.swipeDirection == Swipe.Left ||
				    SwipeManager.swipeDirection == Swipe.Right ||
				    SwipeManager.swipeDirection == Swipe.Down ||
				    SwipeManager.swipeDirection == Swipe.DownLeft ||
				    SwipeManager.swipeDirection == Swipe.DownRight){
					Destroy (gameObject);
					// The UP branch hides its slide instead of destroying it.
					slide_infographics.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Any collider sets Triggered, not only the player's.
	/// </summary>
	public virtual void  OnTriggerEnter ( Collider collision  ){
		Triggered = true;
	}

	public virtual void  OnTriggerExit ( Collider collision  ){
		// Leaving the STOP zone removes it even without a swipe; its two slides are hidden, not
		// destroyed.
		if (Triggered == true && gameObject.name == "infographics_STOP") {
			slide_up.SetActive(false);
			slide_infographics.SetActive(false);
			Destroy (gameObject);
		}
	}
}
