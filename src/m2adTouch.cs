/*
 * Turns touches on the scene object named 3DMaze2Ad into a store link. Each frame, it casts a ray
 * from the main camera through every touch. When a touch ends over that object, it logs an
 * analytics screen view if the GoogleAnalytics instance exists, then opens the store page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class m2adTouch : MonoBehaviour
{
	// Update is called once per frame
	public virtual void  Update (){
		RaycastHit hit = new RaycastHit();
		Touch[] myTouches = Input.touches;
		for(int i = 0; i < myTouches.Length; i++)
		{
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(myTouches[i].position.x, myTouches[i].position.y, 0));
			if(Physics.Raycast(ray, out hit, Mathf.Infinity))
			{
				if(hit.collider.gameObject.name == "3DMaze2Ad")
	            {
					// Only the Ended phase fires, so a held finger opens the page once, on
					// release.
					if(myTouches[i].phase == TouchPhase.Ended)
					{
						if(GoogleAnalytics.instance)
						{
							GoogleAnalytics.instance.LogScreen("3DMaze2 AD Maze");
						}
						Application.OpenURL("market://details?id=com.lorrorix.Maze3");
	                }
				}
			}
		}
	}
}
