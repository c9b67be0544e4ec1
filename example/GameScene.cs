// The game's scene, built in code as the Unity scene would hold it: the controllers, the camera and
// its paths, the backboard, the three projectile prefabs and the HUD. Empty objects stand in for
// the art.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PlayHaven;
using UnityEngine;

/// <summary>
/// Assembles the game's whole scene from empty GameObjects and components, wiring each script's
/// public fields to the objects it expects. Build makes the backboard first, because the camera,
/// the game controller, the net and the point effects all refer to it. It then adds the camera, the
/// game controller with its three paths and three projectile prefabs, the service controllers, the
/// demo thrower and finally the HUD. Projectile and Hud fill fields by reflection, so a new public
/// AudioClip field on Ball, or Transform or UILabel field on HudController, gets its object without
/// edits here.
/// </summary>
public static class GameScene
{
	// The HUD objects that sit under another; the rest sit under the HUD's root.
	const string uiTree = "panel0: buttonMoreGames buttonRateMe; buttonMoreGames: badgeMoreGames badgeMoreGamesLabel; "
		+ "panel2: logoBall logoCan logoShoe bestScoreZone1 bestScoreZone2 bestScoreZone3; "
		+ "bestScoreZone1: bestScoreZone1Label; bestScoreZone2: bestScoreZone2Label; bestScoreZone3: bestScoreZone3Label; "
		+ "gameFrame: gameCountdownLogoBall gameCountdownLogoCan gameCountdownLogoShoe gameCountdownLogoTimer labelScoreCurrent labelScoreBest labelCountDown; "
		+ "gameOverFrame: gameOverBestScoreTitle gameOverBestScoreNumber gameOverBestScoreIcon gameOverNewBestScore gameOverScoreCurrent; "
		+ "gameOverBestScoreNumber: gameOverScoreBest";

	/// <summary>
	/// Returns the nine root objects; everything else hangs beneath them. The shared dust object
	/// and the three prefabs are not among the roots.
	/// </summary>
	public static GameObject[] Build(PlatformController.PLATFORM platform)
	{
		// The backboard sits at the origin's x and z, 4 units up. The camera paths are laid out
		// relative to it.
		GameObject backboard = Node("backboard", null, new Vector3(0f, 4f, 0f));

		// The camera stands at 1.3, the same height as the paths, and 16 units back from the
		// backboard.
		GameObject cameraObject = Node("gameCamera", null, new Vector3(0f, 1.3f, -16f));
		// The Camera goes on first so it is already on the object when CameraController's Awake
		// fetches it.
		cameraObject.AddComponent<Camera>();
		CameraController cameraController = cameraObject.AddComponent<CameraController>();
		cameraController.target = backboard.transform;
		cameraController.menuFieldOfView = 55f;
		cameraController.gameFieldOfView = 50f;
		cameraController.dollyZoomSpeed = 3f;

		GameObject game = Node("GameController", null, Vector3.zero);
		game.AddComponent<AudioSource>();
		GameController gameController = game.AddComponent<GameController>();
		gameController.onePointAudioClip = new AudioClip("onePoint");
		gameController.backboard = backboard.transform;
		gameController.gameCamera = cameraObject.transform;
		// This is a child of the camera, 1 below and 2 ahead of it, so it moves with the camera.
		gameController.throwStartPosition = Node("throwStartPosition", cameraObject.transform, new Vector3(0f, -1f, 2f)).transform;
		// Arcs around the backboard: zone 1 about 16 away, zone 2 about 27, zone 3 about 39.
		gameController.splinePath1 = Path("splinePath1", 8f, 14f, 16f);
		gameController.splinePath2 = Path("splinePath2", 12f, 24f, 28f);
		gameController.splinePath3 = Path("splinePath3", 16f, 36f, 40f);
		// There is one step per zone, and it grows with the path's size.
		gameController.pathDistanceStep1 = 3f;
		gameController.pathDistanceStep2 = 4f;
		gameController.pathDistanceStep3 = 5f;
		// A single dust object is shared by all three prefabs and destroys itself after 1.5 s.
		GameObject dust = Node("fxDust", null, Vector3.zero);
		dust.AddComponent<ParticleSystem>();
		dust.AddComponent<DestroyParticleAfter>().destroyAfter = 1.5f;
		gameController.ballPrefab = Projectile("ball", Ball.BALLTYPE.BALL, dust);
		gameController.canPrefab = Projectile("can", Ball.BALLTYPE.CAN, dust);
		gameController.shoePrefab = Projectile("shoe", Ball.BALLTYPE.SHOE, dust);

		GameObject controllers = Node("controllers", null, Vector3.zero);
		controllers.AddComponent<GameDataController>();
		controllers.AddComponent<AdController>();
		controllers.AddComponent<AnalyticsController>();
		controllers.AddComponent<PlatformController>().platform = platform;
		controllers.AddComponent<ChartboostController>();

		GameObject demo = Node("DemoShootController", null, Vector3.zero);
		DemoShootController demoShoot = demo.AddComponent<DemoShootController>();
		demoShoot.throwStartPosition1 = Node("throwStartPosition1", demo.transform, new Vector3(-6f, -3f, -10f)).transform;
		demoShoot.throwStartPosition2 = Node("throwStartPosition2", demo.transform, new Vector3(6f, -3f, -12f)).transform;
		demoShoot.throwStartPosition3 = Node("throwStartPosition3", demo.transform, new Vector3(0f, -3f, -16f)).transform;
		demoShoot.throwStartPosition4 = Node("throwStartPosition4", demo.transform, new Vector3(-10f, -3f, -20f)).transform;

		GameObject net = Node("BasketballGoalNet", backboard.transform, new Vector3(0f, -1f, -1f));
		net.AddComponent<BasketballGoalNet>().netAnimation = net.AddComponent<Animation>();

		GameObject fx = Node("FXBasketPoint", backboard.transform, new Vector3(0f, -1f, -1f));
		FXBasketPoint fxBasketPoint = fx.AddComponent<FXBasketPoint>();
		fxBasketPoint.point1 = Node("point1", fx.transform, Vector3.zero).AddComponent<ParticleSystem>();
		fxBasketPoint.point2 = Node("point2", fx.transform, Vector3.zero).AddComponent<ParticleSystem>();

		return new[] { backboard, cameraObject, game, gameController.splinePath1.gameObject, gameController.splinePath2.gameObject,
			gameController.splinePath3.gameObject, controllers, demo, Hud(controllers) };
	}

	static GameObject Node(string name, Transform parent, Vector3 localPosition)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = localPosition;
		return go;
	}

	/// <summary>One cubic piece from (-halfWidth, nearZ) bowed out to farZ and back to (halfWidth, nearZ), at camera height, in front of the backboard.</summary>
	static BezierSplineComponent Path(string name, float halfWidth, float near, float far)
	{
		BezierSplineComponent path = Node(name, null, Vector3.zero).AddComponent<BezierSplineComponent>();
		// This makes a single Bezier piece. For path 1 the points are (-8,-14), (-4,-16), (4,-16)
		// and (8,-14) in x and z. At t = 0.5 this gives z = -(14·0.125 + 16·0.375·2 + 14·0.125) =
		// -15.5, so the arc's deepest point is 15.5 away, not 16.
		path.points = new[] { new Vector3(-halfWidth, 1.3f, -near), new Vector3(-halfWidth / 2f, 1.3f, -far),
			new Vector3(halfWidth / 2f, 1.3f, -far), new Vector3(halfWidth, 1.3f, -near) };
		return path;
	}

	/// <summary>A prefab, out of the scene: the projectile with its mesh, trail and shadow, its sounds and its dust.</summary>
	static GameObject Projectile(string name, Ball.BALLTYPE type, GameObject dust)
	{
		GameObject root = Node(name, null, Vector3.zero);
		root.AddComponent<Rigidbody>();
		root.AddComponent<AudioSource>();
		Ball ball = root.AddComponent<Ball>();
		ball.type = type;
		// Balls and shoes spin at random; cans do not.
		ball.enableRandomRotation = type != Ball.BALLTYPE.CAN;
		ball.ballMesh = Node("mesh", root.transform, Vector3.zero).transform;
		ball.trail = Node("trail", root.transform, Vector3.zero).transform;
		ball.shadow = Node("shadow", root.transform, Vector3.zero);
		ball.shadowOffset = 0.3f;
		ball.fxDust = dust;
		// Every public AudioClip field of Ball gets a clip named after that field.
		foreach (FieldInfo field in typeof(Ball).GetFields())
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(ball, new AudioClip(field.Name));
		return root;
	}

	/// <summary>The HUD: an object for each object field of HudController, named after it, with a UILabel where it needs one.</summary>
	static GameObject Hud(GameObject controllers)
	{
		GameObject ui = Node("HUD", null, Vector3.zero);
		HudController hud = ui.AddComponent<HudController>();
		var parents = new Dictionary<string, string>();
		// Each "parent: children" group maps each child name to its parent. For example, "panel0:
		// buttonMoreGames buttonRateMe" gives parents["buttonMoreGames"] = "panel0". If a child is
		// listed twice, the later entry wins.
		foreach (string[] group in uiTree.Split("; ").Select(g => g.Split(": ")))
			foreach (string child in group[1].Split(' '))
				parents[child] = group[0];
		var nodes = new Dictionary<string, Transform>();
		// A parent's field must come before its children's in the order GetFields returns, or
		// nodes[parent] throws.
		foreach (FieldInfo field in typeof(HudController).GetFields())
		{
			// Fields that are not UnityEngine.Object types, such as numbers or strings, get no
			// object.
			if (!typeof(Object).IsAssignableFrom(field.FieldType))
				continue;
			if (field.FieldType == typeof(HUDText))
			{
				hud.hudMessage = ui.AddComponent<HUDText>();
				continue;
			}
			if (field.FieldType == typeof(PlayHavenContentRequester))
			{
				// Requesters hang under the controllers, outside the HUD tree, and use the field's
				// name as their placement.
				PlayHavenContentRequester requester = Node(field.Name, controllers.transform, Vector3.zero).AddComponent<PlayHavenContentRequester>();
				requester.placement = field.Name;
				field.SetValue(hud, requester);
				continue;
			}
			GameObject go = Node(field.Name, parents.TryGetValue(field.Name, out string parent) ? nodes[parent] : ui.transform, Vector3.zero);
			nodes[field.Name] = go.transform;
			// The unlock popups are hidden in the scene until a locked zone is picked.
			go.active = !field.Name.StartsWith("panelPopupUnlock");
			// A node gets a label if its field is typed UILabel or its name ends in "Label", as
			// with bestScoreZone1Label.
			if (field.FieldType == typeof(UILabel) || field.Name.EndsWith("Label"))
				go.AddComponent<UILabel>();
			// Transform fields get the node itself; any other field gets the node's UILabel.
			field.SetValue(hud, field.FieldType == typeof(Transform) ? go.transform : go.GetComponent<UILabel>());
		}
		// The badge button is a HudController field, so its node is already in nodes.
		nodes["buttonMoreGames"].gameObject.AddComponent<ButtonBase>().side = ButtonBase.SIDE.LEFT;
		// These two buttons are not HudController fields, so they are built here under the
		// game-over frame.
		Node("buttonReplay", nodes["gameOverFrame"], Vector3.zero).AddComponent<ButtonGameOverReplay>();
		Node("buttonMainMenu", nodes["gameOverFrame"], Vector3.zero).AddComponent<ButtonGameOverMainMenu>();
		return ui;
	}
}
