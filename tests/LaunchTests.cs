using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
	[Fact]
	public void Launch_ShowsTheMainMenuStartsTheServicesAndTheDemo()
	{
		Assert.True(Shown(hud.panel0) && Shown(hud.title));
		Assert.False(Shown(hud.panel1) || Shown(hud.panel2) || Shown(hud.gameFrame) || Shown(hud.gameOverFrame));
		Assert.Equal("YOUR_ADMOB_AD_UNIT_ID_GOOGLEPLAY_1", AdMobAndroid.banner);
		Assert.Equal("YOUR_FLURRY_API_KEY_GOOGLEPLAY", FlurryAndroid.session);
		Vector3 cameraBefore = game.gameCamera.position;

		Run("wait 3.1");

		Ball demoBall = Object.FindObjectOfType(typeof(Ball)) as Ball;
		Assert.True(demoBall.isDemo);
		Assert.Equal(Ball.BALLSTATE.SHOOTING, demoBall.state);
		Transform camera = game.gameCamera;
		Assert.NotEqual(cameraBefore, camera.position);
		Assert.InRange(Vector3.Distance(camera.position, game.backboard.position), 36f, 41f);
		Vector3 toBackboard = (game.backboard.position - camera.position).normalized;
		Assert.True(Vector3.Distance(camera.forward, toBackboard) < 0.001f);
	}
}
