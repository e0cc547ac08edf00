/*
 * Rolls the credits: each line's prefab is instantiated under this object, given its data, faded
 * in, shown, faded out and removed, one after another. After the last line the end listeners are
 * told.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Credits : MonoBehaviour
{
	[System.Serializable]
	public class CreditLine
	{
		public CreditLineInstance prefab;
		public string data;
		public string data2;
	}

	public delegate void CreditsEndListener(Credits credits);

	public CreditsEndListener endListeners;
	public List<CreditLine> lines = new List<CreditLine>();
	public float fadeTime = 0.5f;
	public float showTime = 2f;

	static Credits instance;

	public static Credits getInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	IEnumerator Start()
	{
		foreach (CreditLine line in lines)
		{
			CreditLineInstance shown = Instantiate(line.prefab, transform);
			shown.setVisual(line.data, line.data2);
			shown.fadeIn(fadeTime);
			yield return new WaitForSeconds(fadeTime + showTime);
			shown.fadeOut(fadeTime);
			yield return new WaitForSeconds(fadeTime);
			Destroy(shown.gameObject);
		}

		if (endListeners != null)
			endListeners(this);
	}
}
