/*
 * One shown line of the credits roll: it takes its data and fades in and out.
 */
using UnityEngine;

public abstract class CreditLineInstance : MonoBehaviour
{
	public abstract void setVisual(string data, string data2);

	public abstract void fadeIn(float time);

	public abstract void fadeOut(float time);
}
