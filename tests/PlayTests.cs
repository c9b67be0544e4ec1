/*
 * Tests that drive a started game through the test base's commands and check the results on balls,
 * camera, HUD, audio and saved preferences. The commands are flicks, triggers, collisions, key
 * presses, button presses, waits and frame steps. Each test starts from a zone-1 game (a can game
 * where one is named). It then checks one part of play: throwing, scoring, missing, game over,
 * returning to the menu, wind, collisions, trail and shadow, wall exits, and the dolly zoom.
 * Timings such as the two-second wait for the next ball are shared by several tests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class PlayTests : GameTest
{
	[Fact]
	public void Flick_ThrowsTheBallWithThrowBallsVelocityAndCountsTheShot()
	{
		StartZone1();
		Transform ball = game.currentBall.transform;

		Throw();

		// Zone 1 is within 20 of the backboard, and the quickest flick throws hardest: 17 forward and
		// 12 up, times 1.3 and 1.4. One frame of gravity has acted since.
		Vector3 expected = ball.forward * 22.1f + ball.up * 16.8f + Physics.gravity / 60f;
		Assert.True(Vector3.Distance(expected, ball.GetComponent<Rigidbody>().velocity) < 0.01f);
		// The countdown label shows the shots left, so one throw of the starting three leaves 2.
		Assert.Equal("2", hud.labelCountDown.text);
		// Shot totals are checked through the preferences, so the data is saved first.
		GameDataController.instance.SaveUserData();
		Assert.Equal(1, PlayerPrefs.GetInt("TotalShotBallZone1", 0));
	}

	[Fact]
	public void Flick_TooShortOrStartedAboveTheBottomEighth_ThrowsNothing()
	{
		StartZone1();

		Run("flick 540 50 540 300 8", "flick 540 300 540 1200 8");

		// Neither flick threw, so all three shots remain and the ball is still ready.
		Assert.Equal(3, game.gameRemainingShots);
		Assert.Equal(Ball.BALLSTATE.READYFORUSE, game.currentBall.GetComponent<Ball>().state);
	}

	[Fact]
	public void Basket_ScoresGivesTheShotBackPlaysTheNetAndMovesTheCamera()
	{
		StartZone1();
		Vector3 cameraBefore = game.gameCamera.position;
		Throw();

		Run("score");

		Assert.Equal("1", hud.labelScoreCurrent.text);
		// A basket gives its shot back, so the count stays at 3 after the throw.
		Assert.Equal(3, game.gameRemainingShots);
		Assert.True(BasketballGoalNet.instance.netAnimation.isPlaying);
		Assert.Equal(game.onePointAudioClip, game.audio.played);
		// Each basket effect emits 10 particles.
		Assert.Equal(10, FXBasketPoint.instance.point1.particleCount);
		Assert.Equal(10, FXBasketPoint.instance.point2.particleCount);
		Assert.Contains(hud.hudMessage.entries, e => hud.gamePointMessages.Contains(e.text));
		Assert.NotEqual(cameraBefore, game.gameCamera.position);
		// The camera moves to a new spot but stays within 20 of the backboard.
		Assert.True(Vector3.Distance(game.gameCamera.position, game.backboard.position) < 20f);
		Assert.Equal(Ball.BALLSTATE.READYFORUSE, game.currentBall.GetComponent<Ball>().state);
	}

	[Fact]
	public void Basket_NeedsTheGoalZoneFirstWithNoInvalidCrossing_CountsOnceAThrow()
	{
		StartZone1();
		Throw();
		// Leaving the goal zone through the invalid crossing voids this basket.
		Run("trigger BALLPOINT", "trigger INVALIDPOINT", "score");
		// Waiting 2.1 seconds lets the next ball appear, as the miss test shows.
		Run("wait 2.1");
		Throw();
		// Scoring without first entering the goal zone counts nothing, so the score stays 0.
		Run("trigger DEADZONE", "score");
		Assert.Equal(0, game.gameScoreCurrent);

		Run("wait 2.1");
		for (int i = 0; i < 4; i++)
		{
			Throw();
			Run("score", "trigger BALLPOINT");
		}
		// Each of the four throws added exactly one point.
		Assert.Equal(4, game.gameScoreCurrent);

		// The next throw reuses the first pooled ball, which entered the goal zone before.
		Throw();
		Run("trigger INVALIDPOINT", "score");
		Assert.Equal(4, game.gameScoreCurrent);
	}

	[Fact]
	public void Miss_NextBallTwoSecondsAfterTheThrow_GameOverThreeSecondsAfterTheLast()
	{
		StartZone1();
		Throw();
		// The next ball is not there at 1.9 seconds after the throw but is at 2.1.
		Run("wait 1.9");
		Assert.True(game.currentBall == null);
		Run("wait 0.2");
		Assert.True(game.currentBall != null);

		Throw();
		Run("wait 2.1");
		Throw();
		// The third throw uses the last shot; game over comes between 2.9 and 3.1 seconds later.
		Run("wait 2.9");
		Assert.Equal(STATE.GAME, game.state);
		Run("wait 0.2");
		Assert.Equal(STATE.GAMEOVER, game.state);
		Assert.True(Shown(hud.gameOverFrame));
		Assert.False(Shown(hud.gameFrame));
		Assert.Equal("0", hud.gameOverScoreCurrent.text);

		// Back does nothing on the game-over frame.
		Run("key Escape");
		Assert.True(Shown(hud.gameOverFrame) && !session.ended);
	}

	[Fact]
	public void GameOver_ANewBestIsShownAndSaved_ATieShowsTheStoredBest_ScoresAreStoredUpTo999()
	{
		StartZone1();
		// A first score of 1 beats the empty best, so the new-best badge shows and the preference
		// file holds it.
		PlayToGameOver(1);
		Assert.True(Shown(hud.gameOverNewBestScore));
		Assert.False(Shown(hud.gameOverBestScoreNumber));
		Assert.Contains("BestScoreBallZone1=1", File.ReadAllLines(prefs));

		Run("press buttonReplay");
		// Scoring 1 again ties the best, so the stored best is shown instead of the badge.
		PlayToGameOver(1);
		Assert.False(Shown(hud.gameOverNewBestScore));
		Assert.True(Shown(hud.gameOverBestScoreNumber));
		Assert.Equal("1", hud.gameOverScoreBest.text);

		Run("press buttonReplay");
		// The HUD shows the full 1200, but the stored best is capped at 999.
		game.gameScoreCurrent = 1200;
		PlayToGameOver();
		Assert.Equal("1200", hud.gameOverScoreCurrent.text);
		Assert.Equal(999, GameDataController.instance.GetBestScoreBallZone(1));
	}

	[Fact]
	public void GameOverButtons_ReplayStartsTheSameGame_MainMenuShowsTheMenu()
	{
		StartZone1("Can");
		PlayToGameOver();

		Run("press buttonReplay");
		Assert.Equal(STATE.GAME, game.state);
		Assert.Equal(3, game.gameRemainingShots);
		Assert.Equal(Ball.BALLTYPE.CAN, game.currentBall.GetComponent<Ball>().type);
		Assert.True(Shown(hud.gameCountdownLogoCan));

		PlayToGameOver();
		Run("press buttonMainMenu");
		Assert.True(Shown(hud.panel0));
		Assert.False(Shown(hud.gameOverFrame));
	}

	[Fact]
	public void GameToMenuAd_ComesOnTheFourthCountedReturnOnceBallZone1BestIsTen()
	{
		Start(storedPrefs: "BestScoreBallZone1=9");
		// With a best of 9 the return to the menu is not counted, so the counter stays 0.
		StartZone1();
		Run("key Escape");
		Assert.Equal(0, PlayerPrefs.GetInt("PrefGameToMenuCounter", 0));

		Start(storedPrefs: "BestScoreBallZone1=10");
		// With a best of 10, the first three returns request no ad, and the fourth does.
		for (int i = 0; i < 4; i++)
		{
			Assert.False(Called("PlayHaven.Request playHavenGameToMenu"));
			StartZone1();
			Run("key Escape");
		}
		Assert.True(Called("PlayHaven.Request playHavenGameToMenu"));
	}

	[Fact]
	public void EscapeMidGame_ShowsTheMainMenuRunsTheDemoAndDropsThePooledBalls()
	{
		StartZone1();
		Throw();
		GameObject[] pool = game.ballList.ToArray();

		Run("key Escape");

		Assert.True(Shown(hud.panel0));
		Assert.False(Shown(hud.gameFrame));
		Assert.Equal(STATE.DEMO, game.state);
		// Destroyed Unity objects compare equal to null, so each ball of the pool was destroyed.
		Assert.All(pool, b => Assert.True(b == null));
		// After about three seconds the demo shoots a ball of its own.
		Run("wait 3.1");
		Assert.Contains(Balls(), b => b.isDemo && b.state == Ball.BALLSTATE.SHOOTING);
	}

	[Fact]
	public void WindKeys_PushTheFlyingBallAlongX_SpaceMovesTheCameraAlongThePath()
	{
		StartZone1();
		// W turns wind on with a nonzero force between -10 and 10.
		Run("key W");
		Assert.True(game.isWindEnable);
		Assert.InRange(game.windForce, -10f, 10f);
		Assert.NotEqual(0f, game.windForce);
		Rigidbody body = game.currentBall.GetComponent<Rigidbody>();
		Throw();
		float speedX = body.velocity.x;
		Run("frames 10");
		// Each frame's wind is windForce × dt × 20, as a force.
		Assert.Equal(speedX + 10 * game.windForce * 20f / 3600f, body.velocity.x, 3);

		// E turns the wind off again, which the unchanged x speed at the end confirms.
		Run("wait 2.1", "key E");
		Vector3 camera = game.gameCamera.position;
		Run("key Space");
		Assert.NotEqual(camera, game.gameCamera.position);
		Assert.True(Vector3.Distance(game.gameCamera.position, game.backboard.position) < 20f);

		body = game.currentBall.GetComponent<Rigidbody>();
		Throw();
		speedX = body.velocity.x;
		Run("frames 10");
		Assert.Equal(speedX, body.velocity.x);
	}

	[Fact]
	public void Collisions_MakeDustAndBounceSoundsByStrength_TheRimHasItsOwnClip()
	{
		StartZone1();
		Ball ball = game.currentBall.GetComponent<Ball>();
		AudioSource audio = ball.audio;
		Throw();

		// A ground hit of strength 16 plays the bounce clip at volume 0.5 and leaves dust for 1.4
		// to 1.6 seconds.
		Run("collide GROUND 16");
		Assert.Equal(ball.bounceAudioClip, audio.played);
		Assert.Equal(0.5f, audio.volume);
		var dust = Object.FindObjectOfType(typeof(DestroyParticleAfter)) as DestroyParticleAfter;
		Run("wait 1.4");
		Assert.True(dust != null);
		Run("wait 0.2");
		Assert.True(dust == null);

		// A weaker hit on anything else plays at 0.2 and makes no dust.
		Run("collide OTHER 10");
		Assert.Equal(0.2f, audio.volume);
		Assert.Null(Object.FindObjectOfType(typeof(DestroyParticleAfter)));

		Run("collide RIM 10");
		Assert.Equal(ball.rimAudioClip, audio.played);
		int plays = audio.playCount;
		// A rim hit of 7 plays nothing, while one of 10 plays the rim clip.
		Run("collide RIM 7");
		Assert.Equal(plays, audio.playCount);
	}

	[Fact]
	public void Trail_ShowsOnlyWhileFallingBeforeTheFirstHit_TheShadowStaysOnTheFloor()
	{
		StartZone1();
		Ball ball = game.currentBall.GetComponent<Ball>();
		Transform shadow = ball.shadow.transform;
		Throw();
		Assert.False(Shown(ball.trail));
		// While the ball is in flight its shadow grows to a scale above 1 and at most 1.5.
		Assert.True(shadow.localScale.x > 1f && shadow.localScale.x <= 1.5f);

		Run("wait 1.5");
		// After 1.5 seconds the ball is falling, so the trail shows until the first collision.
		Assert.True(Shown(ball.trail));
		Assert.Equal(-6.2f, shadow.position.y, 3);
		Run("collide OTHER 5", "frames 1");
		Assert.False(Shown(ball.trail));

		Run("wait 2");
		// Two seconds later the shadow is back at scale 1.
		Assert.Equal(1f, shadow.localScale.x);
	}

	[Fact]
	public void OutOfWall_SoundsOnceAndNeverForACan()
	{
		StartZone1();
		AudioSource audio = game.currentBall.GetComponent<AudioSource>();
		Throw();
		// A second wall exit of the same ball makes no second sound.
		Run("trigger OUTOFWALL", "trigger OUTOFWALL");
		Assert.Equal(1, audio.playCount);
		Assert.StartsWith("outOfWallClip", audio.played.name);

		Run("key Escape");
		StartZone1("Can");
		audio = game.currentBall.GetComponent<AudioSource>();
		Throw();
		Run("trigger OUTOFWALL");
		Assert.Equal(0, audio.playCount);
	}

	[Fact]
	public void DollyZoom_NearsTheTargetKeepingTheFramedWidth_StopPutsTheCameraBack()
	{
		Camera lens = game.gameCamera.GetComponent<Camera>();
		// The lens is at 55 degrees in the menu, 50 in play, and back at 55 after returning to the
		// menu.
		Assert.Equal(55f, lens.fieldOfView);
		StartZone1();
		Transform camera = game.gameCamera;
		Vector3 start = camera.position;
		float distance = Vector3.Distance(start, game.backboard.position);
		Throw();

		Run("frames 30");
		float nearer = Vector3.Distance(camera.position, game.backboard.position);
		Assert.True(nearer < distance - 1f);
		// The view width at the backboard stays what it was at the start with 50 degrees, so the
		// field of view widens as the camera nears.
		Assert.Equal(Width(distance, 50f), Width(nearer, lens.fieldOfView), 3);

		Run("wait 2");
		Assert.Equal(start, camera.position);
		Assert.Equal(50f, lens.fieldOfView);
		Run("key Escape");
		Assert.Equal(55f, lens.fieldOfView);
	}

	/// <summary>
	/// Width of view at a distance: 2 × distance × tan(fov / 2), with the half angle in radians as
	/// fov × π / 360. A fov of 90 gives tan 45° = 1, so the width is twice the distance.
	/// </summary>
	static float Width(float distance, float fieldOfView) { return 2f * distance * (float)Math.Tan(fieldOfView * Math.PI / 360.0); }
}
