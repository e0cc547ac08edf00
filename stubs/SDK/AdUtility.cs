/*
 * Stand-in for the publisher's bridge to its Java side (ads, gifts, promotions). There is no Java
 * side here: each call prints itself, and the answers that Java would send back as messages to
 * GUIController's *_CallBack methods are sent by the host (the example or a test).
 */
using UnityEngine;

public static class AdUtility
{
	public static void Call(string method, params string[] args)
	{
		Debug.Log("AdUtility.Call " + method + (args.Length > 0 ? " " + string.Join(" ", args) : ""));
	}
}
