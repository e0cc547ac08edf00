/*
 * On the character's parent: keeps the shadow projector off while the child shadow camera renders,
 * so the character's own shadow is not drawn into it.
 */
using UnityEngine;

public class CharacterShadow : MonoBehaviour
{
	public GameObject shadowProjector;

	public void OnPreCull()
	{
		shadowProjector.SetActive(false);
	}

	public void OnPostRender()
	{
		shadowProjector.SetActive(true);
	}
}
