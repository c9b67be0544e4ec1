/*
 * Tests for ads, saved counters and analytics, checked through the calls, banners and sessions
 * that the service wrappers record. Stored preferences set the counters close to their thresholds,
 * so one or two more actions show whether an ad comes.
 */
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
	[Fact]
	public void Interstitials_ShowOnEveryThirdGameOverAndTheFifteenthZonePanel()
	{
		// Two more zone panels bring the counter to fifteen, which shows the ad and resets the
		// counter to 0.
		Start(storedPrefs: "PrefGameOverCounter=2 ZoneSelectionCounter=13");
		Run("click ClickButtonMainMenuPlay", "click ClickButtonSelectCan");
		Assert.False(Called("ChartboostAndroid.showInterstitial ONZONESELECTION"));
		Run("click ClickButtonMainMenuPlay", "click ClickButtonSelectCan");
		Assert.True(Called("ChartboostAndroid.showInterstitial ONZONESELECTION"));
		Assert.Equal(0, PlayerPrefs.GetInt("ZoneSelectionCounter", -1));

		Run("click ClickButtonSelectZone1");
		// The game-over ad does not come on the first game over here but does on the second.
		PlayToGameOver();
		Assert.False(Called("ChartboostAndroid.showInterstitial ONGAMEOVERCAN"));
		Run("press buttonReplay");
		PlayToGameOver();
		Assert.True(Called("ChartboostAndroid.showInterstitial ONGAMEOVERCAN"));
	}

	[Fact]
	public void BestScoresAndShotTotals_AreReadBackByTheNextLoad()
	{
		StartZone1();
		PlayToGameOver(1);
		Run("quit");

		// Loading again reads the best score back. The next throw raises the stored total to 5,
		// counting the earlier game's throws.
		Start();
		Assert.Equal(1, GameDataController.instance.GetBestScoreBallZone(1));
		StartZone1();
		Throw();
		GameDataController.instance.SaveUserData();
		Assert.Equal(5, PlayerPrefs.GetInt("TotalShotBallZone1", 0));
	}

	[Fact]
	public void Banner_AlternatesTheGooglePlayUnits_GoesDuringPlay_AmazonHasItsOwn()
	{
		// Each return to the menu switches the banner between the two Google Play units.
		Run("click ClickButtonMainMenuPlay", "key Escape");
		Assert.Equal("YOUR_ADMOB_AD_UNIT_ID_GOOGLEPLAY_2", AdMobAndroid.banner);
		Run("click ClickButtonMainMenuPlay", "key Escape");
		Assert.Equal("YOUR_ADMOB_AD_UNIT_ID_GOOGLEPLAY_1", AdMobAndroid.banner);

		StartZone1();
		// No banner shows during play, and one comes back at game over.
		Assert.Null(AdMobAndroid.banner);
		PlayToGameOver();
		Assert.Equal("YOUR_ADMOB_AD_UNIT_ID_GOOGLEPLAY_2", AdMobAndroid.banner);

		Start(PlatformController.PLATFORM.AMAZON);
		Assert.Equal("YOUR_ADMOB_AD_UNIT_ID_AMAZON", AdMobAndroid.banner);
	}

	[Fact]
	public void Analytics_PauseEndsTheSessionResumeStartsOneWithThePlatformsKey_ZoneStartsAreLogged()
	{
		// Pausing ends the analytics session, and resuming opens one keyed to the current
		// platform.
		Run("pause");
		Assert.Null(FlurryAndroid.session);
		Run("resume");
		Assert.Equal("YOUR_FLURRY_API_KEY_GOOGLEPLAY", FlurryAndroid.session);

		Start(PlatformController.PLATFORM.AMAZON);
		Run("pause", "resume");
		Assert.Equal("YOUR_FLURRY_API_KEY_AMAZON", FlurryAndroid.session);
		StartZone1("Can");
		Assert.True(Called("FlurryAndroid.logEvent PLAYCANZONE1"));
	}
}
