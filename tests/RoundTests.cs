using UnityEngine;
using Xunit;

public class MovingTests : Scene {
	[Fact]
	public void HoldingRightTakesThePlayerFromZoneOneToZoneThree () {
		Run("set Gameplay.gameOn true\nframes 2");
		Input.SetKey(KeyCode.RightArrow, true);
		RunUntil(() => PlayerScript.activeZone == 3);
		Assert.Equal(new Vector3(3.725f, 0, 0), Find<PlayerScript>().transform.position);
		Assert.True(Triangles.track02_02Crossed);
	}
}
