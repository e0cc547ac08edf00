/*
 * Holds inspector-set references, GUI styles, a score text, a level ID and a completion texture
 * for the end-of-level display. Its Start and Main do nothing.
 */
using UnityEngine;
using System;

[ Serializable ]
public class EndLevel : MonoBehaviour
{
	public EndTimer2 EndTimer2Script;
	public GUIscript2 GUIscript2Script;
	public GUIStyle asking;
	public GUIStyle infoScoreStyle;
	public GUIStyle Score3DStyle;
	public GUIStyle newRecord3DStyle;
	public String EndInfoScore;
	public int whatLevelID;
	public Texture levelCompletedTex;
	
	public virtual void Start()
	{
	}
	
	public virtual void Main()
	{
	}
	
}
