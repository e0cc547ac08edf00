/*
 * Shows a full-screen info texture until the first touch lands anywhere on screen, then hides it
 * and plays the greeting clip through this object's AudioSource. Every new touch also sets the
 * alpha that OnGUI uses to tint its two buttons, brighter when the touch starts inside touchZone2.
 * The buttons only write to the log when clicked.
 */
using UnityEngine;

public class GUIscript : MonoBehaviour
{
	public float alpha;
	public bool infoscreen;
	public Texture infoTexture;
	public AudioClip hello;

	public bool touchPad2;
	public Rect touchZone2;
	public Rect touchinfoZone;
	public Vector2 position;

    /// <summary>
    /// Start overwrites these values, so in play the starting alpha is 0.2.
    /// </summary>
    public GUIscript()
    {
		alpha = 0.025f;
		infoscreen = true;
    }

	public virtual void  Start ()
	{
		alpha = 0.2f;
		// The zone covers the whole screen, so any first touch dismisses the info screen.
		touchinfoZone = new Rect(0, 0, Screen.width, Screen.height);
		infoscreen = true;
	}

	public virtual void  OnGUI ()
	{
		if(infoscreen){
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), infoTexture, ScaleMode.ScaleAndCrop, true, 0);
		}

		// GUI.color tints the controls drawn after it, here the two buttons.
		GUI.color = new Color(1f, 1f, 1f, alpha);

		if (GUI.Button(new Rect(10,10,50,50), "Choose level"))
			Debug.Log("Clicked the button with an image");
		
		if (GUI.Button(new Rect(10,70,50,30), "Click"))
			Debug.Log("Clicked the button with text");

	}

	public virtual void  Update ()
	{
		if (Input.touchCount > 0){
			if (Input.GetTouch(0).phase == TouchPhase.Began){
				Vector2 touchPos = Input.GetTouch(0).position;	
				// The infoscreen check makes the greeting play only once, on the touch that hides
				// the texture.
				if (touchinfoZone.Contains(touchPos) && infoscreen == true){
					infoscreen = false;
					GetComponent<AudioSource>().clip = hello;
					GetComponent<AudioSource>().Play();
				}
				// Touch positions have their origin at the bottom-left, so touchZone2 must use
				// those coordinates, unlike the top-left GUI rects; for example, a touch inside it
				// gives 0.4 and any other new touch gives 0.2.
				if (touchZone2.Contains(touchPos)){
				 	alpha = 0.4f;
				}else{
					alpha = 0.2f;
				}
			}
		}
	}
}
