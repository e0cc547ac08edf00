/*
 * The level GUI that EndLevel and clickToShowBanner refer to.
 */
using UnityEngine;

public class GUIscript2 : MonoBehaviour
{
}
