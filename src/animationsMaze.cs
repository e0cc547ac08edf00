/*
 * Turns UltimateController's movement messages into the character's run, idle and jump clips.
 */
using UnityEngine;

public class animationsMaze : MonoBehaviour
{
	public Animation characterAnimation;

	void Move_Run()
	{
		characterAnimation.Play("run");
	}

	void Move_Stop()
	{
		characterAnimation.Play("idle");
	}

	void Move_Jump()
	{
		characterAnimation.Play("jump");
	}
}
