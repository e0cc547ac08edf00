/*
 * Hooks a handler onto the end event of the Credits instance returned by getInstance, so a message
 * is logged each time the credit roll finishes.
 */
using UnityEngine;

// Example Script to demonstrate how to get notified when the credit roll ends
public class CreditsExampleScript : MonoBehaviour
{
    void Start()
    {
        // Setting up the listener
        Credits.getInstance().endListeners += creditsEnded;
    }

    // Invoked whenever the Credits end.
    private void creditsEnded(Credits c)
    {
        Debug.Log("Credit roll finished!");
    }
}
