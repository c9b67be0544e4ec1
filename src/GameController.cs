/*
 * Runs a flick-to-throw shooting game and the demo shown around it, switching between them through
 * the state field. Update reads mouse input only in GAME state: a press, drag and release near the
 * bottom of the screen becomes a throw force. After each throw it waits, then respawns a
 * projectile or ends the game when no shots are left. A pool of five projectile instances is
 * rebuilt for the chosen projectile type whenever a game starts. The camera sits on one of three
 * spline paths chosen by gameZone and steps forward on each basket, while scores, shots and
 * analytics go to the HudController, CameraController and GameDataController singletons.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
	public STATE state;
	public GAMEPROJECTILE gameProjectile;
	public GAMEMODE gameMode;
	public GAMEZONE gameZone;
	
	public int gameScoreCurrent;
	public int gameScoreBest;
	/// <summary>
	/// Set to 3 in StartGame, lowered by one per throw and raised by one per basket, so a made shot
	/// refunds itself; at 0 the post-throw wait ends in GameOver.
	/// </summary>
	public int gameRemainingShots;
	
	public bool enableGameInput;
	public AudioClip onePointAudioClip;
	
	public BezierSplineComponent splinePath1;
	public BezierSplineComponent splinePath2;
	public BezierSplineComponent splinePath3;
	
	/// <summary>
	/// How far each zone's path iterator advances on every basket, through ChangeCameraPosition;
	/// the demo moves at fixed per-second speeds instead.
	/// </summary>
	public float pathDistanceStep1;
	public float pathDistanceStep2;
	public float pathDistanceStep3;
	public float pathDistance;
	
	private BaseSpline.SplineIterator splineIterPath1;
	private BaseSpline.SplineIterator splineIterPath2;
	private BaseSpline.SplineIterator splineIterPath3;
	
	private int updateCameraPositionPathNumber;
	private float switchCameraPositionPathTimer;
	
	public bool isWindEnable;
	public float windForce;
	
	/// <summary>
	/// Seconds after a throw before the next projectile spawns (2) or, with no shots left, before
	/// game over (3); both are set in Start.
	/// </summary>
	private float waitAfterShootDuration;
	private float waitBeforeGameOverDuration;

	public Transform throwStartPosition;
	/// <summary>
	/// shootAllowed gates both the press and the release of a flick: SpawnBall sets it and
	/// ThrowBall clears it, so each spawned projectile is thrown once. isShooting marks the wait
	/// that follows a throw.
	/// </summary>
	private bool shootAllowed;
	private bool isShooting;
	private bool isFlicking;
	private float flickDuration;
	/// <summary>
	/// Vertical flick bounds in pixels, set from the screen height in Start: a flick must travel at
	/// least flickMinY upward, and an adjusted speed of flickMaxY gives full power.
	/// </summary>
	private float flickMinY;
	private float flickMaxY;
	private float secondsSinceLastThrow;
	private Vector2 flickStartPosition;
	private Vector2 flickEndPosition;
	
	public bool enableRandomLookAt;
	public Transform backboard;
	public Transform gameCamera;
	
	public int numberOfShoot;
	public GameObject ballPrefab;
	public GameObject canPrefab;
	public GameObject shoePrefab;
	public GameObject currentBall;
	/// <summary>
	/// Five pooled projectile instances, parked at ballHidePosition far below the scene until
	/// GetANewBall hands one out.
	/// </summary>
	public GameObject[] ballList;
	private Vector3 ballHidePosition;
	private bool didShowGameOverPopup;
	
	private static GameController _instance;
	/// <summary>
	/// Returns the instance recorded by OnEnable, else searches the scene; if no GameController
	/// exists it logs and returns null.
	/// </summary>
	public static GameController instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(GameController)) as GameController;
				if(_instance == null)
				{
					Debug.Log("Error: Only one GameController should be in the scene.");
				}
			}
			return _instance;
		}
	}
	void OnEnable()
	{
		_instance = this;
	}
	
	void OnDisable()
	{
		_instance = null;
	}
	
	void Start()
	{
		Application.targetFrameRate = 60;
		Time.timeScale = 1.0f;
		
		waitAfterShootDuration = 2.0f;
		waitBeforeGameOverDuration = 3.0f;
		// Scene-wide gravity of -20, about twice Unity's default, acts on every thrown projectile.
		Physics.gravity = new Vector3(0, -20f, 0);
		
		// FIRSTLAUNCH lasts only until StartDemo below, which switches to DEMO because the state
		// is not already DEMO.
		state = STATE.FIRSTLAUNCH;
		// Example: on a 1120-pixel-high screen flickMinY is 160 and flickMaxY is about 933.3.
		flickMinY = Screen.height / 7.0f;
		flickMaxY = Screen.height / 1.2f;
		
		InitBallList();
		
		StartDemo();
	}
	
	void Update()
	{
		// For testing only - Toggle wind force with W and E
		if(Input.GetKeyDown(KeyCode.W))
		{
			EnableWind();
		}
		
		if(Input.GetKeyDown(KeyCode.E))
		{
			DisableWind();
		}
		
		// For testing only - Change camera position
		if(Input.GetKeyDown(KeyCode.Space))
		{
			ChangeCameraPosition();
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			HudController.instance.ClickButtonBack();
		}
		
		// Game input is read only in GAME state with input enabled; in GAMEOVER neither branch
		// runs, so the camera stays still and the throw timer stops.
		if(state == STATE.GAME && enableGameInput == true)
		{
			// A press starts a flick only while a projectile is waiting to be thrown, and it
			// zeroes the duration left over from the previous flick.
			if(Input.GetMouseButtonDown(0) && shootAllowed == true)
			{
				// Flick start
				flickStartPosition = Input.mousePosition;
				flickEndPosition = flickStartPosition;
				flickDuration = 0;
				isFlicking = true;
			}
			
			if(Input.GetMouseButton(0) && isFlicking == true)
			{
				// Flick contact
				Vector2 currentFlickPosition = Input.mousePosition;
				// Duration counts only frames where the pointer is more than about 4.5 pixels
				// (squared distance 20) from the press point, so holding still before dragging
				// does not lower the flick speed.
				if((currentFlickPosition-flickStartPosition).sqrMagnitude > 20)
				{
					flickDuration += Time.deltaTime;
				}
			}
			
			// isFlicking is cleared before the position check, so a rejected flick cannot keep
			// adding duration.
			if(Input.GetMouseButtonUp(0) && shootAllowed == true)
			{
				isFlicking = false;
				
				// Only flicks that begin in the bottom eighth of the screen throw; on a 1120-pixel
				// screen the press must be at y 140 or lower, since mouse y counts up from the
				// bottom.
				if( flickStartPosition.y > Screen.height / 8.0f)
				{
					// The flick has been touched the HUD portion
					return;
				}
				
				// Flick end
				flickEndPosition = Input.mousePosition;
				ThrowBall(flickStartPosition, flickEndPosition, flickDuration);
			}
			
			// Once 2 s have passed after a throw, the dolly zoom is stopped every frame; with
			// shots left SpawnBall ends the wait by clearing isShooting, otherwise the timer runs
			// on until 3 s and GameOver fires. A basket skips this wait because MakeAPoint spawns
			// at once.
			if(isShooting == true && secondsSinceLastThrow > waitAfterShootDuration)
			{
				CameraController.instance.StopDollyZoom();
				if(gameRemainingShots > 0)
				{
					SpawnBall();
				}
				else if(secondsSinceLastThrow > waitBeforeGameOverDuration)
				{
					GameOver();
				}
				else
				{
					secondsSinceLastThrow += Time.deltaTime;
				}
			}
			else
			{
				secondsSinceLastThrow += Time.deltaTime;
			}
		}
		else if(state == STATE.DEMO)
		{
			// Move the camera along the path (2D Path from Bezier Spline)
			UpdateCameraPositionPath();
		}
	}
	
	/// <summary>
	/// Only allocates the five slots and the parking position; the instances are created for the
	/// projectile type in StartGame.
	/// </summary>
	void InitBallList()
	{
		ballHidePosition = new Vector3(0, -10000.0f, 0);
		ballList = new GameObject[5];
	}

	/// <summary>
	/// Destroys every pooled instance and clears its slot, so changing projectile type leaves none
	/// of the previous prefabs in the scene.
	/// </summary>
	void ResetBallList()
	{
		for(int i=0; i<5; i++)
		{
			Destroy(ballList[i]);
			ballList[i] = null;
		}
	}
	
	/// <summary>
	/// The three CreateBallList methods differ only in the prefab: each empties the pool, then
	/// instantiates five copies at the hide position and resets their Ball state.
	/// </summary>
	void CreateBallListBasketball()
	{
		ResetBallList();
		for(int i=0; i<5; i++)
		{
			ballList[i] = Instantiate(ballPrefab, ballHidePosition, Quaternion.identity) as GameObject;
			ballList[i].GetComponent<Ball>().ResetBall();
		}
	}
	
	void CreateBallListCan()
	{
		ResetBallList();
		for(int i=0; i<5; i++)
		{
			ballList[i] = Instantiate(canPrefab, ballHidePosition, Quaternion.identity) as GameObject;
			ballList[i].GetComponent<Ball>().ResetBall();
		}
	}
	
	void CreateBallListShoe()
	{
		ResetBallList();
		for(int i=0; i<5; i++)
		{
			ballList[i] = Instantiate(shoePrefab, ballHidePosition, Quaternion.identity) as GameObject;
			ballList[i].GetComponent<Ball>().ResetBall();
		}
	}
	
	/// <summary>
	/// Picks the slot from the number of throws so far: numberOfShoot 0, 1, 2, 3, 4 gives slots 0,
	/// 1, 2, 3, 0, so a projectile is reused four throws after it was thrown.
	/// </summary>
	GameObject GetANewBall()
	{
		int ballListIndex = numberOfShoot % 4;
		return ballList[ballListIndex];
	}
	
	public void SaveScore()
	{
		GameDataController.instance.SaveUserData();
	}
	
	public void RestartGame()
	{
		StartGame();
	}
	
	/// <summary>
	/// EnterGameMode runs before the state check, so a call while already in GAME only resets the
	/// camera mode and keeps the running game; from DEMO or GAMEOVER everything is rebuilt.
	/// </summary>
	private void StartGame()
	{
		CameraController.instance.EnterGameMode();
		
		if(state == STATE.GAME)
		{
			return;
		}
		
		state = STATE.GAME;
		// Restarting the count makes the first projectile come from pool slot 0.
		numberOfShoot = 0;
		
		if(gameProjectile == GAMEPROJECTILE.BALL)
		{
			CreateBallListBasketball();
		}
		else if(gameProjectile == GAMEPROJECTILE.CAN)
		{
			CreateBallListCan();
		}
		else if(gameProjectile == GAMEPROJECTILE.SHOE)
		{
			CreateBallListShoe();
		}
		
		gameScoreCurrent = 0;
		gameRemainingShots = 3;
		didShowGameOverPopup = false;
		
		HudController.instance.UpdateCountDown(gameRemainingShots);
		HudController.instance.UpdateLabelScoreCurrent();
		HudController.instance.UpdateLabelScoreBest();
		
		pathDistance = 0;
		
		// Game is ready
		enableGameInput = true;
		
		// Order matters: the camera is moved to the zone path's start and aimed at the backboard
		// before SpawnBall, which parents the projectile to the camera and aims it from there.
		InitCameraPositionPath();
		StopDemo();
		
		enableRandomLookAt = true;
		OrientateCamera();
		
		SpawnBall();
		
		HudController.instance.ShowGameMessage("START", Color.yellow, 0.5f);
	}
	
	/// <summary>
	/// The didShowGameOverPopup guard makes the popup, camera switch and save happen once per game,
	/// even if this is called again.
	/// </summary>
	private void GameOver()
	{
		if(didShowGameOverPopup == true)
		{
			return;
		}
		didShowGameOverPopup = true;
		state = STATE.GAMEOVER;
		CameraController.instance.EnterMenuMode();
		HudController.instance.ShowGameOverUI();
		SaveScore();
	}
	
	/// <summary>
	/// Destroys only a projectile still held at the camera; ThrowBall nulls currentBall, so a
	/// projectile already thrown stays in the pool.
	/// </summary>
	private void StopGame()
	{
		if(currentBall != null)
		{
			Destroy(currentBall);
			currentBall = null;
		}
	}
	
	/// <summary>
	/// Runs after a basket: rerolls the wind, stops the zoom, moves the camera one step along the
	/// zone path and spawns the next projectile there.
	/// </summary>
	private void MoveAndSpawnBall()
	{
		ChangeWindForce();
		CameraController.instance.StopDollyZoom();
		ChangeCameraPosition();
		SpawnBall();
	}
	
	/// <summary>
	/// Readies a pooled projectile: throwing is re-enabled, the projectile is placed at
	/// throwStartPosition and parented to the camera so it follows later camera moves, and LookAt
	/// points its forward axis at the backboard, the direction ThrowBall throws along.
	/// </summary>
	private void SpawnBall()
	{
		shootAllowed = true;
		isShooting = false;
		
		currentBall = GetANewBall();
		currentBall.GetComponent<Ball>().ResetBall();
		currentBall.transform.position = throwStartPosition.position;
		currentBall.transform.parent = gameCamera;
		currentBall.transform.LookAt(backboard.position);
	}
	
	/// <summary>
	/// The vertical pixel travel is divided by six times the flick duration and mapped to a 0..1
	/// ratio between flickMinY and flickMaxY, which blends forward and upward forces from a band
	/// chosen by camera distance to the backboard. Example: height 1120, a 400-pixel flick over 0.1
	/// s gives 400 / 0.6 ≈ 666.7 and a ratio of about 0.655; at distance 25, forward is Lerp(12,
	/// 20) ≈ 17.24, times 1.3 ≈ 22.4, and upward is Lerp(11, 13) ≈ 12.31, times 1.4 ≈ 17.2.
	/// </summary>
	private void ThrowBall(Vector2 startPosition, Vector2 endPosition, float flicktime)
	{
		Vector2 movement = endPosition-startPosition;
		
		// A rejected flick leaves shootAllowed set, so the player can flick again with the same
		// projectile.
		if(movement.y < flickMinY)
		{
			// Cant throw the ball, the flick is too short to cross the flickMinY
			return;
		}
		
		// Unparenting frees the projectile from the camera before the throw force is applied.
		currentBall.transform.parent = null;
		secondsSinceLastThrow = 0;
		shootAllowed = false;
		isShooting = true;
		
		// Mouse lateral movement
		float forceX = 0.02f;

		// A zero duration divides to infinity, which InverseLerp clamps to full power; any
		// adjusted speed outside flickMinY..flickMaxY clamps to 0 or 1.
		float yDestinaisonMouvementAjusted = movement.y / (flicktime*6);
		float forceValueRatio = Mathf.InverseLerp(flickMinY, flickMaxY, yDestinaisonMouvementAjusted);
	
		// Jump power depending on the flick speed
		float forceY = 0; // Distance
		float forceZ = 6.0f; // Jump
		
		float distanceFromBackBoard = Vector3.Distance(gameCamera.position, backboard.position);
		// Bands are tested from farthest to nearest, so the first threshold the distance exceeds
		// wins: a distance of 37 takes the band above 36, and 20 or less falls to the last band.
		if(distanceFromBackBoard > 40)
		{
			forceY = Mathf.Lerp(14, 22, forceValueRatio);
			forceZ = Mathf.Lerp(12, 14, forceValueRatio);
		}
		else if(distanceFromBackBoard > 36)
		{
			forceY = Mathf.Lerp(13, 21, forceValueRatio);
			forceZ = Mathf.Lerp(12, 14, forceValueRatio);
		}
		else if(distanceFromBackBoard > 30)
		{
			forceY = Mathf.Lerp(13, 21, forceValueRatio);
			forceZ = Mathf.Lerp(12, 14, forceValueRatio);
		}
		else if(distanceFromBackBoard > 26)
		{
			forceY = Mathf.Lerp(12, 20, forceValueRatio);
			forceZ = Mathf.Lerp(11, 13, forceValueRatio);
		}
		else if(distanceFromBackBoard > 24)
		{
			forceY = Mathf.Lerp(12, 20, forceValueRatio);
			forceZ = Mathf.Lerp(11, 13, forceValueRatio);
		}
		else if(distanceFromBackBoard > 23)
		{
			forceY = Mathf.Lerp(11, 19, forceValueRatio);
			forceZ = Mathf.Lerp(11, 13, forceValueRatio);
		}
		else if(distanceFromBackBoard > 20)
		{
			forceY = Mathf.Lerp(10, 18, forceValueRatio);
			forceZ = Mathf.Lerp(10, 12, forceValueRatio);
		}
		else
		{
			forceY = Mathf.Lerp(9, 17, forceValueRatio);
			forceZ = Mathf.Lerp(10, 12, forceValueRatio);
		}
		
		// Global distance modifer
		forceY *= 1.3f;
		forceZ *= 1.4f;
		
		
		// The sideways force is 0.02 per pixel of horizontal travel, clamped to ±30: 300 pixels to
		// the right adds 6 along the projectile's right axis, and the clamp is reached at 1500
		// pixels.
		Vector3 throwForce = currentBall.transform.forward * forceY + currentBall.transform.up * forceZ + currentBall.transform.right * Mathf.Clamp(movement.x * forceX, -30, 30);
		
		currentBall.GetComponent<Ball>().Throw(throwForce);
		numberOfShoot++;
		CameraController.instance.StartDollyZoom();
		// Dropping the reference keeps StopGame from destroying a projectile that is already in
		// flight.
		currentBall = null;
		
		gameRemainingShots--;
		
		HudController.instance.UpdateCountDown(gameRemainingShots);

		// Data - Shots analytics
		if(gameProjectile == GAMEPROJECTILE.BALL)
		{
			// Each throw adds one to the GameDataController total for the current projectile and
			// zone; those totals are written out by SaveUserData.
			if(gameZone == GAMEZONE.ZONE1)
			{
				GameDataController.instance.AddShotBallZone1();
			}
			else if(gameZone == GAMEZONE.ZONE2)
			{
				GameDataController.instance.AddShotBallZone2();
			}
			else if(gameZone == GAMEZONE.ZONE3)
			{
				GameDataController.instance.AddShotBallZone3();
			}
		}
		else if(gameProjectile == GAMEPROJECTILE.CAN)
		{
			if(gameZone == GAMEZONE.ZONE1)
			{
				GameDataController.instance.AddShotCanZone1();
			}
			else if(gameZone == GAMEZONE.ZONE2)
			{
				GameDataController.instance.AddShotCanZone2();
			}
			else if(gameZone == GAMEZONE.ZONE3)
			{
				GameDataController.instance.AddShotCanZone3();
			}
		}
		else if(gameProjectile == GAMEPROJECTILE.SHOE)
		{
			if(gameZone == GAMEZONE.ZONE1)
			{
				GameDataController.instance.AddShotShoeZone1();
			}
			else if(gameZone == GAMEZONE.ZONE2)
			{
				GameDataController.instance.AddShotShoeZone2();
			}
			else if(gameZone == GAMEZONE.ZONE3)
			{
				GameDataController.instance.AddShotShoeZone3();
			}
		}
	}
	
	public void HitTheRim()
	{
		
	}
	
	public void MakeAPoint()
	{
		// Sound
		audio.clip = onePointAudioClip;
		audio.volume = 1.0f;
		audio.Play();
		
		// Particle systems
		FXBasketPoint.instance.Emit();
		
		// A basket outside a game, such as one after game over, plays only its sound and particles.
		if(state != STATE.GAME)
		{
			return;
		}
		// During a game, a basket adds a point and refunds a shot (2 shots left become 3), then
		// the next projectile spawns at once, without the post-throw wait.
		HudController.instance.ShowGamePoint();
		
		// +1 Point and +1 new shoot
		gameScoreCurrent ++;
		HudController.instance.UpdateLabelScoreCurrent();
		
		gameRemainingShots ++;
		HudController.instance.UpdateCountDown(gameRemainingShots);
		
		// Change wind, camera and spawn a new ball
		MoveAndSpawnBall();
	}
	
	private void EnableWind()
	{
		isWindEnable = true;
		ChangeWindForce();
	}
	
	private void DisableWind()
	{
		isWindEnable = false;
	}
	
	/// <summary>
	/// Wind is 0 when disabled, otherwise a random value between -10 and 10; it is rerolled on each
	/// basket through MoveAndSpawnBall.
	/// </summary>
	private void ChangeWindForce()
	{
		
		if(isWindEnable == false)
		{
			windForce = 0;
		}
		else
		{
			windForce = Random.Range(-10f, 10f);
		}
	}
	
	/// <summary>
	/// Every camera move re-aims at the backboard, so the view, and any projectile spawned
	/// afterwards, faces it.
	/// </summary>
	private void SetCameraPosition(Vector3 pos)
	{
		gameCamera.position = pos;
		OrientateCamera();
	}
	
	/// <summary>
	/// The three InitCameraPositionPath methods differ only in the spline: each creates its path
	/// iterator once and keeps it, rewinds it to the start and moves the camera there.
	/// </summary>
	private void InitCameraPositionPath1()
	{
		// First Init
		if(splineIterPath1 == null)
		{
			splineIterPath1 = splinePath1.Spline.GetIterator();
			splineIterPath1.SetTransform(splinePath1.transform);
		}
		
		// Set at the beginning of the path
		splineIterPath1.SetOffsetPercent(0);
		
		// Get spline position
		Vector3 iterPosition = splineIterPath1.GetPosition();
		
		// Camera position
		SetCameraPosition(iterPosition);
	}
	
	private void InitCameraPositionPath2()
	{
		// First Init
		if(splineIterPath2 == null)
		{
			splineIterPath2 = splinePath2.Spline.GetIterator();
			splineIterPath2.SetTransform(splinePath2.transform);
		}
		
		// Set at the beginning of the path
		splineIterPath2.SetOffsetPercent(0);
		
		// Get spline position
		Vector3 iterPosition = splineIterPath2.GetPosition();
		
		// Camera position
		SetCameraPosition(iterPosition);
	}
	
	private void InitCameraPositionPath3()
	{
		// First Init
		if(splineIterPath3 == null)
		{
			splineIterPath3 = splinePath3.Spline.GetIterator();
			splineIterPath3.SetTransform(splinePath3.transform);
		}
		
		// Set at the beginning of the path
		splineIterPath3.SetOffsetPercent(0);
		
		// Get spline position
		Vector3 iterPosition = splineIterPath3.GetPosition();
		
		// Camera position
		SetCameraPosition(iterPosition);
	}
	
	/// <summary>
	/// A gameZone outside the three zones leaves the camera where it is.
	/// </summary>
	private void InitCameraPositionPath()
	{
		if(gameZone == GAMEZONE.ZONE1)
		{
			InitCameraPositionPath1();
		}
		else if(gameZone == GAMEZONE.ZONE2)
		{
			InitCameraPositionPath2();
		}
		else if(gameZone == GAMEZONE.ZONE3)
		{
			InitCameraPositionPath3();
		}
	}
	
	/// <summary>
	/// Advances the kept iterator by pathDistanceStep1 from wherever the last rewind or step left
	/// it, so the camera moves further along the path with each basket; paths 2 and 3 work the same
	/// way with their own steps.
	/// </summary>
	private void ChangeCameraPositionPath1()
	{
		// First Init
		if(splineIterPath1 == null)
		{
			splineIterPath1 = splinePath1.Spline.GetIterator();
			splineIterPath1.SetTransform(splinePath1.transform);
		}
		
		// Progress on the spline
		splineIterPath1.Iterate(pathDistanceStep1);
		
		// Get spline position
		Vector3 iterPosition = splineIterPath1.GetPosition();
		
		// Camera position
		SetCameraPosition(iterPosition);
	}
	
	private void ChangeCameraPositionPath2()
	{
		// First Init
		if(splineIterPath2 == null)
		{
			splineIterPath2 = splinePath2.Spline.GetIterator();
			splineIterPath2.SetTransform(splinePath2.transform);
		}
		
		// Progress on the spline
		splineIterPath2.Iterate(pathDistanceStep2);
		
		// Get Spline position
		Vector3 iterPosition = splineIterPath2.GetPosition();
		
		// Camera position
		SetCameraPosition(iterPosition);
	}
	
	private void ChangeCameraPositionPath3()
	{
		// First Init
		if(splineIterPath3 == null)
		{
			splineIterPath3 = splinePath3.Spline.GetIterator();
			splineIterPath3.SetTransform(splinePath3.transform);
		}
		
		// Progress on the spline
		splineIterPath3.Iterate(pathDistanceStep3);
		
		// Get spline position
		Vector3 iterPosition = splineIterPath3.GetPosition();
		
		// Camera position
		SetCameraPosition(iterPosition);
	}

	/// <summary>
	/// Picks a random spot at height 1.3 and rerolls until it lies at least 11 units from the
	/// backboard.
	/// </summary>
	private void ChangeCameraPositionRandom()
	{
		float px = Random.Range(-20f, 20f);
		float py = 1.3f;
		float pz = Random.Range(-8f, 15f);
		
		Vector3 newPosition = new Vector3(px, py, pz);
		
		while(Vector3.Distance(newPosition, backboard.position) < 11)
		{
			px = Random.Range(-20f, 20f);
			py = 1.3f;
			pz = Random.Range(-8f, 12f);
			
			newPosition = new Vector3(px, py, pz);
		}
		
		SetCameraPosition(newPosition);
	}
	
	private void ChangeCameraPosition()
	{
		CameraController.instance.StopDollyZoom();
		
		if(gameZone == GAMEZONE.ZONE1)
		{
			ChangeCameraPositionPath1();
		}
		else if(gameZone == GAMEZONE.ZONE2)
		{
			ChangeCameraPositionPath2();
		}
		else if(gameZone == GAMEZONE.ZONE3)
		{
			ChangeCameraPositionPath3();
		}
	}
	
	/// <summary>
	/// Demo movement advances by frame time scaled by 1, 1.5 and 2 per second for paths 1, 2 and 3,
	/// so the speed does not depend on frame rate.
	/// </summary>
	private void UpdateCameraPositionPath1()
	{
		// First Init
		if(splineIterPath1 == null)
		{
			splineIterPath1 = splinePath1.Spline.GetIterator();
			splineIterPath1.SetTransform(splinePath1.transform);
		}
		
		// Progress on the spline
		splineIterPath1.Iterate(1.0f * Time.deltaTime);
		
		// Get spline position
		Vector3 iterPosition = splineIterPath1.GetPosition();
		
		// Camera position
		SetCameraPosition(iterPosition);
	}

	private void UpdateCameraPositionPath2()
	{
		// First Init
		if(splineIterPath2 == null)
		{
			splineIterPath2 = splinePath2.Spline.GetIterator();
			splineIterPath2.SetTransform(splinePath2.transform);
		}
		
		// Progress on the spline
		splineIterPath2.Iterate(1.5f * Time.deltaTime);
		
		// Get Spline position
		Vector3 iterPosition = splineIterPath2.GetPosition();
		
		// Camera position
		SetCameraPosition(iterPosition);
	}
	
	private void UpdateCameraPositionPath3()
	{
		// First Init
		if(splineIterPath3 == null)
		{
			splineIterPath3 = splinePath3.Spline.GetIterator();
			splineIterPath3.SetTransform(splinePath3.transform);
		}
		
		// Progress on the spline
		splineIterPath3.Iterate(2.0f * Time.deltaTime);
		
		// Get spline position
		Vector3 iterPosition = splineIterPath3.GetPosition();
		
		// Camera position
		SetCameraPosition(iterPosition);
	}
	
	/// <summary>
	/// The demo always follows path 3, whatever gameZone holds, and it shares that iterator with
	/// zone 3 games.
	/// </summary>
	private void UpdateCameraPositionPath()
	{
		UpdateCameraPositionPath3();
	}
	
	private void SwitchCameraPositionPath()
	{
		updateCameraPositionPathNumber ++;
		if(updateCameraPositionPathNumber > 2)
		{
			updateCameraPositionPathNumber = 0;
		}
	}
	
	private void OrientateCamera()
	{
		gameCamera.LookAt(backboard.transform.position);
	}
	
	/// <summary>
	/// Returns early when already in DEMO; otherwise it discards any unthrown projectile and aims
	/// the camera before DemoShootController takes over.
	/// </summary>
	private void StartDemo()
	{
		if(state == STATE.DEMO)
		{
			return;
		}
		
		state = STATE.DEMO;
		enableRandomLookAt = false;
		
		StopGame();
		OrientateCamera();
		DemoShootController.instance.StartDemo();	
	}

	private void StopDemo()
	{	
		DemoShootController.instance.StopDemo();
	}
	
	/// <summary>
	/// gameZone is set before StartGame because StartGame reads it to choose the camera path.
	/// </summary>
	public void ClickButtonZone1()
	{
		gameZone = GAMEZONE.ZONE1;
		StartGame();
	}
	
	public void ClickButtonZone2()
	{
		gameZone = GAMEZONE.ZONE2;
		StartGame();
	}
	
	public void ClickButtonZone3()
	{
		gameZone = GAMEZONE.ZONE3;
		StartGame();
	}
	
	/// <summary>
	/// Clears the pool and returns to the demo; the state change in StartDemo stops game input.
	/// </summary>
	public void ClickButtonQuitGame()
	{
		CameraController.instance.StopDollyZoom();
		ResetBallList();
		StartDemo();
	}
}
