/*
 * Component with empty Start and Update, so it does nothing at runtime.
 */
using UnityEngine;

public class mapCamera : MonoBehaviour
{
	// Use this for initialization
	public virtual void  Start (){
	}
	// Update is called once per frame
	public virtual void  Update (){
	}
}
