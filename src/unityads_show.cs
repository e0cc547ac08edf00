/*
 * An empty component whose Start does nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class unityads_show : MonoBehaviour {
	void Start () {
	}
}
