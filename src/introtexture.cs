/*
 * Fits this object's GUITexture to the screen once at start; at 1280x720 the inset becomes about
 * (-150, 150, 768, 192).
 */
using UnityEngine;

public class introtexture : MonoBehaviour
{
	private GUITexture introTex;
	public Texture2D bigTexture;

	// Use this for initialization
	public virtual void  Start (){
		introTex = (GUITexture) GetComponent(typeof(GUITexture));
		introTex.pixelInset = new Rect(-(Screen.width/8.54f), Screen.height/4.80f, Screen.width/1.667f, Screen.height/3.75f);
	}
}
