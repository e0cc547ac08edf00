/*
 * Switches the shop between its normal panels and an offline notice based on
 * Application.internetReachability. Start checks once. When offline, it shows the notice and runs
 * PingChecker, which rechecks every 3 seconds, up to 18 times (about 54 seconds). As soon as
 * carrier data or LAN reachability is reported, it restores the panels and ends the loop. After
 * the last attempt the notice stays.
 */
using System.Collections;
using UnityEngine;

public class InternetChecker : MonoBehaviour
{
	public GameObject offline_shop_text;
	public GameObject offline_shop_gold;
	public GameObject offline_shop_others;
	public GameObject offline_shop_uniforms;
	public GameObject offline_shop_content;
	private bool stopPinging;
	/// <summary>
	/// Attempt counter for PingChecker; it is never reset.
	/// </summary>
	private int i;

	// Use this for initialization
	public void Start ()
	{
		this.StartPing();
	}

	private IEnumerator PingChecker()
	{

		if (!stopPinging)
		{
			while (!stopPinging && i < 18)
			{
				// The wait comes first, so the first recheck happens 3 seconds after the shop goes
				// offline.
				yield return new WaitForSeconds(3f);
				i++;
				this.PingIfNoInternet();
			}
		}
	}

	private void StartPing()
	{
		NetworkReachability internetReachability = Application.internetReachability;
		// Reachability reports that a network route exists, not that any server answers.
		if (internetReachability != NetworkReachability.ReachableViaCarrierDataNetwork && internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			this.InternetIsNotAvailable();
			return;
		}
		this.InternetAvailable();
	}

	private void PingIfNoInternet()
	{
		NetworkReachability internetReachability = Application.internetReachability;
		if (internetReachability != NetworkReachability.ReachableViaCarrierDataNetwork && internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			// Leaving stopPinging false keeps the loop running until the 18-attempt cap.
			this.stopPinging = false;
			return;
		}
		this.InternetAvailable();
	}

	private void InternetIsNotAvailable()
	{
		this.stopPinging = false;
		offline_shop_text.SetActive(true);
		offline_shop_gold.SetActive(false);
		offline_shop_others.SetActive(false);
		offline_shop_content.SetActive(false);
		offline_shop_uniforms.SetActive(false);
		base.StartCoroutine(this.PingChecker());
	}

	private void InternetAvailable()
	{
		// The coroutine's while condition sees this after PingIfNoInternet returns, which ends the
		// loop.
		this.stopPinging = true;
		offline_shop_text.SetActive(false);
		offline_shop_gold.SetActive(true);
		offline_shop_others.SetActive(true);
		offline_shop_content.SetActive(true);
		offline_shop_uniforms.SetActive(true);
	}
}
