/*
 * Puts data in the header Text and data2 in the text Text, fading both together over the same
 * time.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditLineInstanceTwoColumns : CreditLineInstance{

	/// <summary>
	/// Must be assigned and carry a Text component, as must text.
	/// </summary>
	public GameObject header;
	public GameObject text;
	
	public override void setVisual(string data, string data2)
	{
		header.GetComponent<Text>().text = data;
		text.GetComponent<Text>().text = data2;
	}
	
	public override void fadeIn(float time)
	{
		header.GetComponent<Text>().CrossFadeAlpha(1,time,false);
		text.GetComponent<Text>().CrossFadeAlpha(1,time,false);
	}
	
	public override void fadeOut(float time)
	{
		header.GetComponent<Text>().CrossFadeAlpha(0,time,false);
		text.GetComponent<Text>().CrossFadeAlpha(0,time,false);
	}
}
