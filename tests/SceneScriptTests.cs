using UnityEngine;
using Xunit;

public class SceneScriptTests : GameTest
{
	[Fact]
	public void CircleCameraLogsItsMessageTwoSecondsAfterStart()
	{
		Load(4, () => New("Camera", typeof(circle_cameraBegin)));
		Host.RunSeconds(1.9f);
		Assert.False(Printed("KABOOM DUDE"));
		Host.RunSeconds(0.2f);
		Assert.True(Printed("KABOOM DUDE"));
	}
}
