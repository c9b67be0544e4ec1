/*
 * While the demo flag is on, Update adds frame time and, after more than three seconds, spawns a
 * can, shoe or ball at one of four start transforms and throws it at GameController's backboard.
 * StartDemo and StopDemo only flip the flag, and the timer resets only after a shot, so a
 * restarted demo keeps its old count.
 */
using UnityEngine;

public class DemoShootController : MonoBehaviour {
	public Transform throwStartPosition1;
	public Transform throwStartPosition2;
	public Transform throwStartPosition3;
	public Transform throwStartPosition4;
	
	private bool isDemoEnable = false;
	/// <summary>
	/// Seconds since the last demo shot; ShootABall sets it back to 0.
	/// </summary>
	private float timeForNextShoot = 0;

	// Singleton
	static private DemoShootController _instance;
	static public DemoShootController instance {
		get {
			// OnEnable normally sets the field, so the scene search runs only when it is empty; if
			// nothing is found it logs and returns null.
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(DemoShootController)) as DemoShootController;
				if (_instance == null) {
					Debug.Log("Error: Only one DemoShootController should be in the scene.");
				}
			}
			
			return _instance;
		}
	}

	void OnEnable() {
		_instance = this; // Singleton
	}

	void OnDisable() {
		_instance = null; // Singleton
	}

	// Update is called once per frame
	void Update () {
		if (isDemoEnable) {
			timeForNextShoot += Time.deltaTime;
			if (timeForNextShoot > 3) {
				ShootABall ();	
			}
		}
	} // Main Loop

	public void StartDemo() {
		isDemoEnable = true;
	}

	public void StopDemo() {
		isDemoEnable = false;
	}

	void ShootABall() {
		// The integer overload excludes the upper bound, giving 1 to 4, one per start transform; 1
		// keeps the default set here.
		int randStart = Random.Range (1, 5);
		Vector3 startPos = throwStartPosition1.position;

		if (randStart == 2) {
			startPos = throwStartPosition2.position;
		} else if (randStart == 3) {
			startPos = throwStartPosition3.position;
		} else if (randStart == 4) {
			startPos = throwStartPosition4.position;
		}

		GameObject throwObj = null;
		// This gives 0 to 3: 1 is a can and 2 a shoe, while both 0 and 3 give a ball, so balls
		// come half the time.
		int itemToThrow = Random.Range (0, 4);

		if (itemToThrow == 1) {
			throwObj = Instantiate(GameController.instance.canPrefab,
			          startPos,
			          Quaternion.identity) as GameObject;
		} else if (itemToThrow == 2) {
			throwObj = Instantiate(GameController.instance.shoePrefab,
			              startPos,
			              Quaternion.identity) as GameObject;
		} else {
			throwObj = Instantiate(GameController.instance.ballPrefab,
			                          startPos,
			                          Quaternion.identity) as GameObject;
		}

		throwObj.GetComponent<Ball>().isDemo = true;
		throwObj.GetComponent<Ball>().destroyAfterShoot = true;

		throwObj.transform.LookAt (GameController.instance.backboard.position);

		float x;
		float y = 6;

		// The distance band picks forward (x) and upward (y) strength. For example, 20 falls in
		// the over-19 band: x is 16 to 18 and y is 11, which the scaling below turns into 20.8 to
		// 23.4 and 15.4.
		float distance = Vector3.Distance (startPos, GameController.instance.backboard.position);

		if (distance > 32) {
			x = Random.Range (14f, 22f);
			y = 12;
		} else if (distance > 29) {
			x = Random.Range (13f, 21f);
			y = 12;
		} else if (distance > 26) {
			x = Random.Range (15f, 16f);
			y = 12;
		} else if (distance > 19) {
			x = Random.Range (16f, 18f);
			y = 11;
		} else if (distance > 14) {
			x = Random.Range (13f, 14f);
			y = 10;
		} else if (distance > 12) {
			x = Random.Range (6f, 14f);
			y = 10;
		} else if (distance > 9) {
			x = Random.Range (9f, 10f);
			y = 10;
		} else if (distance > 7) {
			x = Random.Range (9f, 17f);
			y = 8;
		} else {
			x = Random.Range (8f, 16f);
			y = 6;
		}

		x *= 1.3f;
		y *= 1.4f;

		// After LookAt, forward points at the backboard and up lifts the arc, while a random
		// sideways term between -1 and 1 varies each shot.
		Vector3 direction = throwObj.transform.forward * x + throwObj.transform.up * y + throwObj.transform.right * Random.Range (-1f, 1f);
		throwObj.GetComponent<Ball> ().Throw (direction);

		timeForNextShoot = 0;
	}

}
