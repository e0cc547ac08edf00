/*
 * Puts data into this object's Text, ignoring data2, and fades by crossfading that Text's alpha to
 * full or zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditLineInstanceTitle : CreditLineInstance
{
	public override void setVisual(string data, string data2)
	{
		GetComponent<Text>().text = data;
	}
	
	public override void fadeIn(float time)
	{
		GetComponent<Text>().CrossFadeAlpha(1,time,false);
	}
	
	public override void fadeOut(float time)
	{
		GetComponent<Text>().CrossFadeAlpha(0,time,false);
	}
}
