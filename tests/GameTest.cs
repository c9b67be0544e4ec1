using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static singletons, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an unloaded scene, fresh PlayerPrefs in a temporary file and a fixed seed.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string prefs = Path.GetTempFileName();
	protected Session session;

	protected GameTest() { Start(); }

	protected void Start(PlatformController.PLATFORM platform = PlatformController.PLATFORM.GOOGLEPLAY, string badge = "", string storedPrefs = "")
	{
		if (storedPrefs != "")
			File.WriteAllText(prefs, storedPrefs.Replace(' ', '\n'));
		session = new Session(prefs, platform, badge, 1080, 1920, 7);
	}

	public void Dispose() { File.Delete(prefs); }

	protected static GameController game { get { return GameController.instance; } }
	protected static HudController hud { get { return HudController.instance; } }

	protected void Run(params string[] lines)
	{
		foreach (string line in lines)
			session.Run(line);
	}

	protected static bool Called(string call) { return StandIn.calls.Contains(call); }
	protected static bool Shown(Transform t) { return t.gameObject.active; }

	/// <summary>Main menu, Play, that projectile, zone 1.</summary>
	protected void StartZone1(string projectile = "Ball")
	{
		Run("click ClickButtonMainMenuPlay", "click ClickButtonSelect" + projectile, "click ClickButtonSelectZone1");
	}

	/// <summary>A quick flick from the bottom of the screen: the strongest throw.</summary>
	protected void Throw() { Run("flick 540 50 540 900 2"); }

	/// <summary>That many baskets, then three misses and the wait for game over.</summary>
	protected void PlayToGameOver(int baskets = 0)
	{
		for (int i = 0; i < baskets; i++)
		{
			Throw();
			Run("score");
		}
		for (int i = 0; i < 3; i++)
		{
			Throw();
			Run("wait 2.1");
		}
		Run("wait 1");
	}

	protected static Ball[] Balls() { return UnityEngine.Object.FindObjectsOfType(typeof(Ball)).Cast<Ball>().ToArray(); }
}
