/*
 * A credit line whose overrides do nothing: no content, no fading.
 */
using UnityEngine;

public class CreditLineInstanceSpace : CreditLineInstance
{
	public override void setVisual(string data, string data2)
	{

	}
	
	public override void fadeIn(float time)
	{

	}
	
	public override void fadeOut(float time)
	{

	}
}
