using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Navigation_PlayOpensTheProjectilesEscapeGoesBackAndQuitsOnTheMainMenu()
	{
		Run("click ClickButtonMainMenuPlay");
		Assert.True(Shown(hud.panel1));
		Assert.False(Shown(hud.panel0));

		Run("click ClickButtonSelectCan", "key Escape");
		Assert.True(Shown(hud.panel1));
		Assert.False(Shown(hud.panel2));

		Run("key Escape");
		Assert.True(Shown(hud.panel0));
		Assert.False(Shown(hud.panel1));

		Run("key Escape");
		Assert.True(session.ended);
		// Quitting saves PlayerPrefs to the temporary prefs file, so the counter can be read back
		// from its lines.
		Assert.Contains("PrefGameStartCounter=2", File.ReadAllLines(prefs));
	}

	[Fact]
	public void MoreGames_LogsAndRequestsThenHidesTheButton_TheBadgeFollowsPlayHaven()
	{
		Assert.False(Shown(hud.badgeMoreGames) || Shown(hud.badgeMoreGamesLabel));

		// A fresh launch where PlayHaven reports a badge of "3"; the launch before it had an empty
		// badge and showed neither badge object.
		Start(badge: "3");
		Assert.True(Shown(hud.badgeMoreGames) && Shown(hud.badgeMoreGamesLabel));
		Assert.Equal("3", hud.badgeMoreGamesLabel.GetComponent<UILabel>().text);

		Run("click ClickButtonMoreGames");
		Assert.True(Called("FlurryAndroid.logEvent ClickButtonMoreGames") && Called("FlurryAndroid.logEvent PLAYHAVENSHOWMOREGAMES"));
		Assert.True(Called("PlayHaven.Request playHavenMoreGames"));
		Assert.False(Shown(hud.buttonMoreGames) || Shown(hud.badgeMoreGames) || Shown(hud.badgeMoreGamesLabel));

		Start(PlatformController.PLATFORM.AMAZON, badge: "5");
		Assert.False(Shown(hud.buttonMoreGames) || Shown(hud.badgeMoreGames) || Shown(hud.badgeMoreGamesLabel));
	}

	[Fact]
	public void RateMe_ShownOnceBallAndCanZone1BestsAreHighEnough_OpensTheStore_HiddenOnAmazon()
	{
		// With the Ball best held at 7, a Can best of 4 keeps Rate Me hidden and a Can best of 5
		// shows it.
		Start(storedPrefs: "BestScoreBallZone1=7 BestScoreCanZone1=4");
		Assert.False(Shown(hud.buttonRateMe));

		Start(storedPrefs: "BestScoreBallZone1=7 BestScoreCanZone1=5");
		Assert.True(Shown(hud.buttonRateMe));
		Run("click ClickButtonRateMe");
		Assert.Contains(StandIn.calls, c => c.StartsWith("Application.OpenURL market://details?id="));

		Start(PlatformController.PLATFORM.AMAZON, storedPrefs: "BestScoreBallZone1=7 BestScoreCanZone1=5");
		Assert.False(Shown(hud.buttonRateMe));
	}

	[Fact]
	public void ProjectileChoice_OpensTheZonePanelWithItsLogoAndItsOwnBestScores()
	{
		// Each best is distinct, three times the projectile index plus the zone, so a label
		// showing another projectile's score fails: the Can, index 1, must show 4, 5 and 6.
		Start(storedPrefs: "BestScoreBallZone1=1 BestScoreBallZone2=2 BestScoreBallZone3=3 BestScoreCanZone1=4 BestScoreCanZone2=5 "
			+ "BestScoreCanZone3=6 BestScoreShoeZone1=7 BestScoreShoeZone2=8 BestScoreShoeZone3=9");
		string[] projectiles = { "Ball", "Can", "Shoe" };
		for (int i = 0; i < 3; i++)
		{
			Run("click ClickButtonMainMenuPlay", "click ClickButtonSelect" + projectiles[i]);

			Assert.True(Shown(hud.panel2));
			Assert.Equal(new[] { i == 0, i == 1, i == 2 }, new[] { hud.logoBall, hud.logoCan, hud.logoShoe }.Select(Shown));
			Assert.Equal(new[] { 3 * i + 1, 3 * i + 2, 3 * i + 3 }.Select(n => n.ToString()),
				new[] { hud.bestScoreZone1Label, hud.bestScoreZone2Label, hud.bestScoreZone3Label }.Select(t => t.GetComponent<UILabel>().text));
			// The index doubles as the GAMEPROJECTILE value, so the test expects the enum in the
			// order Ball, Can, Shoe.
			Assert.Equal((GAMEPROJECTILE)i, game.gameProjectile);
			Assert.True(Called("ChartboostAndroid.cacheInterstitial ONGAMEOVER" + projectiles[i].ToUpper()));
		}
		Assert.True(Called("ChartboostAndroid.cacheInterstitial ONZONESELECTION"));
	}

	[Fact]
	public void LockedZone_ShowsItsPopupAndStartsNothing_OkClosesIt()
	{
		Run("click ClickButtonMainMenuPlay", "click ClickButtonSelectBall", "click ClickButtonSelectZone2");
		Assert.True(Shown(hud.panelPopupUnlockBallZone2));
		Assert.Equal(STATE.DEMO, game.state);

		Run("click ClickPopupUnlockButtonOK BALLZONE2");
		Assert.False(Shown(hud.panelPopupUnlockBallZone2));
	}

	[Fact]
	public void OpenZone_StartsAGameAtTheStartOfItsPath()
	{
		StartZone1();

		Assert.Equal(STATE.GAME, game.state);
		Assert.Equal(3, game.gameRemainingShots);
		Assert.Equal("3", hud.labelCountDown.text);
		Assert.Contains(hud.hudMessage.entries, e => e.text == "START");
		Assert.Null(AdMobAndroid.banner);
		// Zone 1 starts the camera here; the test below expects zone 2 to start it at (-12, 1.3,
		// -24).
		Assert.Equal(new Vector3(-8f, 1.3f, -14f), game.gameCamera.position);
		Assert.Equal(50f, game.gameCamera.GetComponent<Camera>().fieldOfView);
	}

	[Fact]
	public void UnlockRules_ZoneTwoNeedsBothZoneOneBests_TheShoeNeedsItsOwn()
	{
		// Ball 15 and Can 14 still leave Ball zone 2 locked, a Shoe zone 1 best of 10 opens Shoe
		// zone 2, and a Shoe zone 2 best of 9 leaves Shoe zone 3 locked.
		Start(storedPrefs: "BestScoreBallZone1=15 BestScoreCanZone1=14 BestScoreShoeZone1=10 BestScoreShoeZone2=9");

		Run("click ClickButtonMainMenuPlay", "click ClickButtonSelectBall", "click ClickButtonSelectZone2");
		Assert.True(Shown(hud.panelPopupUnlockBallZone2));

		Run("click ClickButtonMainMenuPlay", "click ClickButtonSelectShoe", "click ClickButtonSelectZone3");
		Assert.True(Shown(hud.panelPopupUnlockShoeZone3));

		// No projectile is chosen again: the Shoe picked above still applies.
		Run("click ClickButtonSelectZone2");
		Assert.Equal(STATE.GAME, game.state);
		Assert.Equal(new Vector3(-12f, 1.3f, -24f), game.gameCamera.position);

		Run("key Escape");
		StartZone1("Shoe");
		Assert.Equal(STATE.GAME, game.state);
		Assert.Equal(GAMEZONE.ZONE1, game.gameZone);
	}

	[Fact]
	public void AnchoredButton_SitsFiveUnitsInsideItsSideOfTheScreen()
	{
		ButtonBase button = hud.buttonMoreGames.GetComponent<ButtonBase>();
		// The screen is 1080 wide, so the left edge sits at -540 and five units inside it is -535.
		Assert.Equal(-535f, button.transform.localPosition.x);

		button.side = ButtonBase.SIDE.RIGHT;
		// Turning the object off and on again is what makes the button place itself anew for the
		// changed side.
		NGUITools.SetActive(button.gameObject, false);
		NGUITools.SetActive(button.gameObject, true);
		Assert.Equal(535f, button.transform.localPosition.x);
	}
}
