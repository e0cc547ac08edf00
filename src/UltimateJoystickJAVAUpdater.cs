/*
 * Whenever this UI element's rectangle changes size, starts a coroutine that only waits until the
 * frame ends; subclasses can override it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

[System.Serializable]
public class UltimateJoystickJAVAUpdater : UIBehaviour 
{
	
	private UltimateJoystickJAVA[] allJoysticks;
	
	protected override void OnRectTransformDimensionsChange()
	{
		StartCoroutine(YieldRepositioning());
	}
	
	public virtual IEnumerator YieldRepositioning()
	{

		yield return new WaitForEndOfFrame();
	}
	
}
