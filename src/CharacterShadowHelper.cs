/*
 * On a camera, passes its pre-cull and post-render callbacks to the CharacterShadow on the parent,
 * fetching it again on every call.
 */
using UnityEngine;

[AddComponentMenu("")]
public class CharacterShadowHelper : MonoBehaviour
{
    void OnPreCull()
    {
        CharacterShadow s = (CharacterShadow)transform.parent.GetComponent(typeof(CharacterShadow));
        s.OnPreCull();
    }

    void OnPostRender()
    {
        CharacterShadow s = (CharacterShadow)transform.parent.GetComponent(typeof(CharacterShadow));
        s.OnPostRender();
    }
}
