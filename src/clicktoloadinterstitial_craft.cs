/*
 * On start, writes the string preference Admob_craft, overwriting any earlier value.
 */
using UnityEngine;

public class clicktoloadinterstitial_craft : MonoBehaviour {

    // Use this for initialization
    void Start () {
        PlayerPrefs.SetString("Admob_craft", "Ad_Cr");
    }


}
