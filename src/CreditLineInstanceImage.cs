/*
 * Draws a credit line as a sprite loaded from Resources at the path in data, and fades it through
 * the Image's alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditLineInstanceImage : CreditLineInstance
{
	public override void setVisual(string data, string data2)
	{
		RectTransform t = GetComponent<RectTransform>();
		
		Sprite sprite = Resources.Load<Sprite>(data);
		
		// An unknown path leaves the sprite and the height as they were.
		if(sprite!=null)
		{
			Vector2 v = t.sizeDelta;
			v.y = sprite.rect.height;
			t.sizeDelta = v;
			
			GetComponent<Image>().sprite = sprite;
		}
	}
	
	public override void fadeIn(float time)
	{
		GetComponent<Image>().CrossFadeAlpha(1,time,false);
	}
	
	public override void fadeOut(float time)
	{
		GetComponent<Image>().CrossFadeAlpha(0,time,false);
	}
}
