/*
 * Checks the game just after launch through the GameTest session: the menu and services shown at
 * start, the demo ball that is shooting by about three seconds in, how long a landed demo ball
 * lives, and how SmoothRandom changes over time.
 */
using System.Linq;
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

		Assert.Contains(Balls(), b => b.isDemo && b.state == Ball.BALLSTATE.SHOOTING);
		Transform camera = game.gameCamera;
		Assert.NotEqual(cameraBefore, camera.position);
		Assert.InRange(Vector3.Distance(camera.position, game.backboard.position), 36f, 41f);
		// Comparing unit vectors within 0.001 checks that the camera faces the backboard, not only
		// that it stands 36 to 41 units from it.
		Assert.True(Vector3.Distance(camera.forward, (game.backboard.position - camera.position).normalized) < 0.001f);
	}

	[Fact]
	public void DemoBall_IsDestroyedTenSecondsAfterLanding()
	{
		Run("wait 3.1");
		Ball demo = Balls().Single();
		// Stepping one frame at a time stops as soon as the demo ball leaves SHOOTING, so the
		// waits below count from its landing: 9.9 seconds keeps it, and 0.2 more passes ten.
		while (demo.state == Ball.BALLSTATE.SHOOTING)
			Run("frames 1");

		Run("wait 9.9");
		Assert.True(demo != null);
		Run("wait 0.2");
		Assert.True(demo == null);
	}

	[Fact]
	public void SmoothRandom_ChangesLittleOverAFrameMoreOverSecondsAndDiffersByAxis()
	{
		// Speeds at which both read the noise one unit a second.
		Vector3 vector = SmoothRandom.GetVector3(100f);
		float single = SmoothRandom.Get(10000f);

		Run("frames 1");
		Assert.True(Vector3.Distance(vector, SmoothRandom.GetVector3(100f)) < 0.05f);
		Assert.True(System.Math.Abs(single - SmoothRandom.Get(10000f)) < 0.05f);

		Run("wait 5");
		Vector3 later = SmoothRandom.GetVector3(100f);
		Assert.True(Vector3.Distance(vector, later) > 0.1f);
		Assert.True(System.Math.Abs(single - SmoothRandom.Get(10000f)) > 0.1f);
		Assert.True(later.x != later.y && later.y != later.z && later.x != later.z);
	}
}
