using UnityEngine;
using UnityEngine.Advertisements;

[System.Serializable]
public class GUIbuttons : MonoBehaviour
{
	public virtual void Start()
	{

	}
	
	

	// Update is called once per frame
	public virtual void Update ()
	{
		
	}

	
	public virtual void OnGUI ()
	{
	
	}
	
	public virtual void Main ()
	{
		
	}

}
