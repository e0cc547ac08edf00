/*
 * Empty component whose only method, Main, does nothing.
 */
using UnityEngine;
using Boo.Lang;
using System;

[Serializable]
public class eruption : MonoBehaviour
{
	public virtual void Main() 
	{
	}
}
