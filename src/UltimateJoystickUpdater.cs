/*
 * Whenever this active UI element's rectangle changes size, waits until the frame ends, then tells
 * every UltimateJoystick in the scene to update its positioning.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class UltimateJoystickUpdater : UIBehaviour 
{
	
	private UltimateJoystick[] allJoysticks;
	
	protected override void OnRectTransformDimensionsChange()
	{
		//Ignore function if the gameobject is inactive:
		if (gameObject.activeInHierarchy == false) {
			return;
		}
		
		StartCoroutine ("YieldRepositioning");
	}
	
	private IEnumerator YieldRepositioning()
	{
		yield return new WaitForEndOfFrame();
		
		// Searched each time, so newly added joysticks are included.
		allJoysticks = FindObjectsOfType(typeof(UltimateJoystick)) as UltimateJoystick[];
		
		for(int i = 0; i < allJoysticks.Length; i++)
		{
			allJoysticks[i].UpdatePositioning();
		}
	}
	
}
