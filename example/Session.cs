// Unity's part, played from commands: loads the game's scene into the player loop, runs frames of
// 1/60 s, hands in clicks, keys and flicks, and reports what Unity's physics would for the ball in
// flight.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using PlayHaven;
using UnityEngine;
using Object = UnityEngine.Object;

public class Session
{
	const float frameSeconds = 1f / 60f;
	// The floor, where the shadows lie.
	const float floorY = -6.2f;

	// The last ball that the player threw.
	Ball flying;

	/// <summary>Unloads what ran before, sets the start options, loads the scene and runs its first frame.</summary>
	public Session(string prefsFile, PlatformController.PLATFORM platform, string badge, int width, int height, int seed)
	{
		PlayerLoop.Unload();
		StandIn.calls.Clear();
		PlayerPrefs.Open(prefsFile);
		PlayHavenManager.instance.Badge = badge;
		Screen.width = width;
		Screen.height = height;
		UnityEngine.Random.InitState(seed);
		PlayerLoop.Load(GameScene.Build(platform));
		Frames(1);
	}

	public bool ended { get { return PlayerLoop.hasQuit; } }

	public void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#"))
			return;
		switch (w[0])
		{
			case "frames": Frames(int.Parse(w[1])); break;
			case "wait": Frames((int)Math.Round(Number(w[1]) / frameSeconds)); break;
			case "click": Click(w[1], w.Length > 2 ? w[2] : null); break;
			case "press": Press(w[1]); break;
			case "key":
				Input.PressKey(Enum.Parse<KeyCode>(w[1]));
				Frames(1);
				break;
			case "flick": Flick(new Vector3(Number(w[1]), Number(w[2]), 0f), new Vector3(Number(w[3]), Number(w[4]), 0f), int.Parse(w[5])); break;
			case "trigger":
				if (Thrown())
					flying.gameObject.SendMessage("OnTriggerEnter", Other(w[1]).AddComponent<Collider>());
				break;
			case "collide":
				if (Thrown())
					Land(flying, w[1], Number(w[2]));
				break;
			case "score":
				Run("trigger GOALZONE");
				Run("trigger BALLPOINT");
				break;
			case "pause": PlayerLoop.Pause(true); break;
			case "resume": PlayerLoop.Pause(false); break;
			case "quit": PlayerLoop.Quit(); break;
			case "show": Console.Write(Show()); break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	public void Frames(int count)
	{
		for (int i = 0; i < count && !ended; i++)
		{
			GameObject ready = GameController.instance.currentBall;
			PlayerLoop.Frame(frameSeconds);
			// Only a throw lets go of the current ball within a frame.
			if (ready != null && GameController.instance.currentBall != ready)
				flying = ready.GetComponent<Ball>();
			// A ball in flight that has sunk below the floor lands, as Unity's physics would report
			// it, and the floor holds it there.
			foreach (Ball ball in Object.FindObjectsOfType(typeof(Ball)).Cast<Ball>())
			{
				Vector3 at = ball.transform.position;
				if (ball.rigidbody.isKinematic || at.y >= floorY)
					continue;
				if (ball.state == Ball.BALLSTATE.SHOOTING)
					Land(ball, "GROUND", ball.rigidbody.velocity.magnitude);
				ball.transform.position = new Vector3(at.x, floorY, at.z);
				ball.rigidbody.velocity = Vector3.zero;
			}
		}
	}

	/// <summary>An NGUI button's click: the message to the HudController, its argument parsed to the parameter's type.</summary>
	void Click(string method, string argument)
	{
		object value = null;
		if (argument != null)
		{
			Type type = typeof(HudController).GetMethods().First(m => m.Name == method).GetParameters()[0].ParameterType;
			value = type.IsEnum ? Enum.Parse(type, argument) : Convert.ChangeType(argument, type, CultureInfo.InvariantCulture);
		}
		HudController.instance.gameObject.SendMessage(method, value);
	}

	/// <summary>OnClick to the active object of that name.</summary>
	static void Press(string name)
	{
		Transform button = Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().FirstOrDefault(t => t.name == name);
		if (button == null)
			Console.WriteLine("no active object named " + name);
		else
			button.gameObject.SendMessage("OnClick");
	}

	/// <summary>Pressed at from, moved evenly, released at to on the last of those frames.</summary>
	void Flick(Vector3 from, Vector3 to, int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			float t = frames > 1 ? i / (float)(frames - 1) : 1f;
			Input.SetMouse(i < frames - 1, from + (to - from) * t);
			Frames(1);
		}
	}

	static GameObject Other(string tag)
	{
		return new GameObject(tag) { tag = tag };
	}

	bool Thrown()
	{
		if (flying == null)
			Console.WriteLine("no ball has been thrown");
		return flying != null;
	}

	static void Land(Ball ball, string tag, float speed)
	{
		ball.gameObject.SendMessage("OnCollisionEnter", new Collision
		{
			relativeVelocity = new Vector3(0f, speed, 0f),
			contacts = new[] { new ContactPoint { point = ball.transform.position } },
			gameObject = Other(tag)
		});
	}

	/// <summary>What the screen would show: the active HUD objects, the labels and the messages; then the game's state.</summary>
	public string Show()
	{
		HudController hud = HudController.instance;
		GameController game = GameController.instance;
		var text = new StringBuilder();
		var screen = Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t != hud.transform && Under(t, hud.transform));
		text.AppendLine("screen: " + string.Join(" ", screen.Select(t => t.name)));
		text.AppendLine("labels: " + string.Join(", ", Object.FindObjectsOfType(typeof(UILabel)).Cast<UILabel>().Select(l => l.name + " " + l.text)));
		text.AppendLine("messages: " + string.Join(", ", hud.hudMessage.entries.Select(e => e.text)));
		text.AppendLine(string.Format(CultureInfo.InvariantCulture, "game: {0} {1} {2}, score {3}, shots left {4}, wind {5:F2}",
			game.state, game.gameProjectile, game.gameZone, game.gameScoreCurrent, game.gameRemainingShots, game.windForce));
		text.AppendLine(string.Format(CultureInfo.InvariantCulture, "camera: {0}, field of view {1:F1}",
			game.gameCamera.position, game.gameCamera.GetComponent<Camera>().fieldOfView));
		text.AppendLine(flying == null ? "ball: none thrown" : "ball: " + flying.state + " at " + flying.transform.position + ", velocity " + flying.rigidbody.velocity);
		FXBasketPoint fx = FXBasketPoint.instance;
		text.AppendLine("net: " + (BasketballGoalNet.instance.netAnimation.isPlaying ? "played" : "still") + ", particles " + fx.point1.particleCount + " " + fx.point2.particleCount);
		return text.ToString();
	}

	static bool Under(Transform t, Transform root)
	{
		while (t != null && t != root)
			t = t.parent;
		return t != null;
	}
}
