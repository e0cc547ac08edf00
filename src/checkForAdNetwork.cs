/*
 * Carries public isAdmob and isUnity flags and a static Instance field shared by every script.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class checkForAdNetwork : MonoBehaviour {

	private string adNumberURL = "http://adnetwork.example/anm1.txt"; 
	private string lvlName;
    public bool isAdmob;
    public bool isUnity;

    public static checkForAdNetwork Instance;
}
