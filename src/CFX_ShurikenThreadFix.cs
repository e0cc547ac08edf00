/*
 * Restarts every child particle system each time the object is enabled: emission is switched off
 * at once, then a coroutine waits one frame, switches it back on and plays each system with its
 * children.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
    private ParticleSystem[] systems;

    private void OnEnable()
    {
        systems = GetComponentsInChildren<ParticleSystem>();
        //In case we enable the object while it's already playing,
        //disable each system.
        foreach (ParticleSystem system in systems)
        {
            system.enableEmission = false;
        }
        //Wait a single frame before re-enabling emission.
        //This gives the Shuriken system a frame to update on the 
        //updateable thread rather than on the main thread.
        StartCoroutine("WaitFrame");
    }

    /// <summary>
    /// Started by its name in OnEnable, so renaming this method leaves emission switched off.
    /// </summary>
    IEnumerator WaitFrame()
    {
        //Wait a single frame.
        yield return null;
        //Re-enable emission
        foreach (ParticleSystem system in systems)
        {
            system.enableEmission = true;
            system.Play(true);
        }
        yield break;
    }
}
