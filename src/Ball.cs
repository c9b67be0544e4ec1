using UnityEngine;

public class Ball : MonoBehaviour
{
	#region Enum
	public enum BALLSTATE	
	{
		READYFORUSE,
		SHOOTING
	};
	
	public enum BALLTYPE	
	{
		BALL,
		CAN,
		SHOE
	};
	#endregion
	
	#region public vars
	public BALLSTATE 				state;
	public BALLTYPE					type;
	public bool						isDemo;
	public bool 					pointIsNotValid;
	public bool 					didMakePoint;
	public bool 					destroyAfterShoot;
	public bool 					didEnterGoalZone;
	public bool						enableRandomRotation;
	
	public bool						isOutOfWall 			= false;
	
	public int 						numberOfShoot 			= 0;
	
	//The mesh of the ball, used for animation
	public Transform 				ballMesh;
	
	//The part of the ball that has trail on it
	public Transform 				trail;
	//The dust prefab
	public GameObject 				fxDust;
	//The backboard audio clip
	public AudioClip 				backboardAudioClip;
	//The bounce sound
	public AudioClip 				bounceAudioClip;
	//The sound of the ball entering the net
	public AudioClip 				netAudioClip;
	//The ring sound when the ball is entering
	public AudioClip 				rimAudioClip;
	public AudioClip				ballDropAudioClip;
		
	public AudioClip 				outOfWallClip1;
	public AudioClip 				outOfWallClip2;
	public AudioClip 				outOfWallClip3;		

	//The shadow offset
	public float					shadowOffset;
	//The shadow of the ball
	public GameObject				shadow;
	#endregion
	
	#region private vars
	private bool 					hasHitGround 			= false;
	//is the ball dead?
	private bool 					killed 					= false;	
	private bool 					takeWindEffect 			= false;
	//did the ball hit something?
	private bool 					didHitSomething 		= false;
	
	//The global time of death of the ball
	private float 					deathTime 				= 0;
	private const float 			destroyAfterTime 		= 3.0f;	
	
	//The seconds since the last ball bounce
	private float 					secondsSinceLastBounce 	= 0f;
	#endregion
	
	#region MonoBehaviour
	//On script initialization
	void Awake()
	{
		state 		= BALLSTATE.READYFORUSE;
		ResetBall();
	}
	
	//Called every frames
	void Update()
	{
		//If we are not shooting, we dont need to execute the update
		if(state != BALLSTATE.SHOOTING)
			return;
		
		if(deathTime > destroyAfterTime)
		{
			DestroyBall(0);
		}
				
		if(hasHitGround)
		{
			deathTime += Time.deltaTime;
		}
		
		// The trail shows only while falling and only before the first collision. DisableTrail on
		// impact keeps it off after that.
		if(rigidbody.velocity.y < 0f && !didHitSomething)
		{
			EnableTrail();
		}
		
		secondsSinceLastBounce += Time.deltaTime;
	}
	
	//Called at the very end
	void LateUpdate()
	{
		//Check if we have a shadoww on the ball
		if(shadow != null)
		{
			// offScreenLerp runs from 1 at y -5.75 to 0 at y 7.5, clamped. The shadow scales from
			// 1 at the floor to 1.5 at the top. For example, y 0.875 gives 0.5 and a scale of
			// 1.25.
			float offScreenLerp = 1.0f - Mathf.InverseLerp(-5.75f, 7.5f, transform.position.y);
			float shadowScale 	= Mathf.Lerp(1.5f, 1f, offScreenLerp);
			shadow.transform.localScale = new Vector3(shadowScale, shadowScale, 1f);
		
			// The shadow stays on the floor plane at y -6.2 and is re-rotated every frame. Only x
			// (plus the offset) and z follow the ball.
			shadow.transform.position 	= new Vector3(transform.position.x + shadowOffset, -6.2f, transform.position.z);
			shadow.transform.eulerAngles= new Vector3(270, 0, 0);
		}
		
		//if we are effect by the wind
		if(takeWindEffect)
		{
			// Wind is a per-frame force of windForce × deltaTime × 20. For example, windForce 1
			// with 0.02 s frames adds 0.4 along x each frame.
			Vector3 windVector3 = new Vector3(GameController.instance.windForce * Time.deltaTime * 20f, 0f, 0f);
			rigidbody.AddForce(windVector3);
		}
	}
		
	//Called when the ball hit something on the board
	void OnCollisionEnter(Collision collision)
	{
		// Once past OUTOFWALL, collisions give no sound or dust and no ground handling.
		if(isOutOfWall == true)
			return;
		
		didHitSomething = true;
		
		//disable the tril on the ball
		DisableTrail();

		//If we hit hard
		if(collision.relativeVelocity.magnitude > 15)
		{			
			//Create an emit point
			Vector3 emitPoint = collision.contacts[0].point;						
						
			//Instantiate the fx near the ball position
			Instantiate(fxDust, emitPoint, Quaternion.identity);			
		}
		
		//If we hit hard
		if(collision.relativeVelocity.magnitude > 15)
		{
			// Above 15 the bounce plays at 0.5 volume, and between 7 and 15 at 0.2. At 7 or below
			// it is silent.
			audio.clip = bounceAudioClip;
			audio.volume = 0.5f;
			audio.Play();
		}
		else if(collision.relativeVelocity.magnitude > 7)
		{		
			audio.volume = 0.2f;						
			audio.clip = bounceAudioClip;
			audio.Play();
		}

		
		//Special effect for the board
		if(collision.gameObject.tag == "GROUND")
		{
			takeWindEffect = false;
			// Ground contact ends the shot. A one-shot ball is destroyed 10 s later.
			DestroyBall(10);
		}
		else if(collision.gameObject.tag == "RIM")
		{
			// The rim clip replaces the bounce clip on the same AudioSource, so only the rim sound
			// is heard.
			if(collision.relativeVelocity.magnitude > 7)
			{
				audio.clip = rimAudioClip;
				audio.volume = 0.3f;
				audio.Play();
			}
		}
	}
	
	//When the ball enter a trigger
	void OnTriggerEnter(Collider trigger)
	{
		//Make sure only to execute when the ball is flying
		if(state != BALLSTATE.SHOOTING)
			return;
		
		//If it is a DEAD ZONE
		if(trigger.tag == "DEADZONE")
		{
			takeWindEffect = false;
			// A dead zone removes a one-shot ball after 2 s.
			DestroyBall(2);
		}
		else if(trigger.tag == "INVALIDPOINT" && !didEnterGoalZone)//Not A Valid point
		{
			// Crossing INVALIDPOINT before the goal zone blocks scoring until ResetBall clears the
			// flag.
			pointIsNotValid = true;
		}
		else if(trigger.tag == "GOALZONE")
		{
			didEnterGoalZone = true;			
		}
		else if(trigger.tag == "BALLPOINT" && didEnterGoalZone && !pointIsNotValid)
		{
			// Scoring needs GOALZONE first, then BALLPOINT, with no earlier invalid crossing.
			GoalPoint();
		}
		
		// Plays at most once until ResetBall clears isOutOfWall. Cans stay silent.
		if(trigger.tag == "OUTOFWALL" && isOutOfWall == false)
		{
			isOutOfWall = true;
			
			//Check if we should execute the audio
			if(type != BALLTYPE.CAN)
			{
				// Integer Random.Range excludes the max, so this yields 1, 2 or 3, one per clip.
				int randomSoundIndex 	= Random.Range(1, 4);
				if(randomSoundIndex == 2)
				{
					audio.clip 			= outOfWallClip2;
				}
				else if(randomSoundIndex == 3)
				{
					audio.clip 			= outOfWallClip3;	
				}
				else
				{
					audio.clip 				= outOfWallClip1;
				}
				audio.volume 			= 0.5f;
				audio.Play();
			}
		}
	}
	#endregion
	
	#region Public
	//Used when throwing the ball toward the windwoo
	public void Throw(Vector3 velocity)
	{
		//Increment the number of shoot
		numberOfShoot++;
		
		//Check if we should have the wind effect ON
		takeWindEffect 			= GameController.instance.isWindEnable;
		state 					= BALLSTATE.SHOOTING;
		// The body must stop being kinematic before velocity is set, because ResetBall leaves it
		// kinematic.
		rigidbody.isKinematic 	= false;
		rigidbody.velocity 		= velocity;
		rigidbody.AddRelativeTorque(Vector3.right * -20);
	}
	#endregion
	
	private void GoalPoint()
	{
		if(isDemo)
			return;
		
		// Repeated BALLPOINT hits in one throw add only one point.
		if(didMakePoint)
			return;
		
		//Mark this ball as a point maker
		didMakePoint 	= true;
		
		//Play the sound of the ball going in
		audio.clip 		= ballDropAudioClip;
		audio.volume 	= 1f;
		audio.Play();
		
		
		//Play the net animation
		BasketballGoalNet.instance.PlayNetAnimation();
		
		//Make a point!
		GameController.instance.MakeAPoint();
	}
	
	/// <summary>
	/// Freezes the ball and clears the per-throw flags. numberOfShoot is kept.
	/// </summary>
	public void ResetBall()
	{
		//Put it kinematic to make sure it doesnt move
		rigidbody.isKinematic = true;
		
		if(enableRandomRotation)
		{
			//Random rotation on spawn
			Vector3 randomRotation = new Vector3(Random.Range(-20f, 20f), Random.Range(-40f, 40f), Random.Range(-45f, 45f));		
			ballMesh.localRotation = Quaternion.Euler(randomRotation);
		}
		
		
		//or any other flags 
		isOutOfWall 			= false;
		
		hasHitGround 			= false;
		killed 					= false;
		takeWindEffect			= false;
		didMakePoint			= false;
		didEnterGoalZone		= false;
		pointIsNotValid			= false;
		didHitSomething			= false;
		
		//Make sure the trail is disabled
		DisableTrail();
	}
	
	
	/// <summary>
	/// wait is the delay in seconds before a one-shot ball is destroyed. Later calls only reset
	/// state, because killed is already set.
	/// </summary>
	private void DestroyBall(float wait)
	{
		//Ball is no more in the air
		state = BALLSTATE.READYFORUSE;
		
		if(!killed)
		{
			killed = true;
			
			//Check if we need to destroy the ball after one shot
			if(destroyAfterShoot)
			{
				Destroy(this.gameObject, wait);
			}
		}			
	}
	
	private void EnableTrail()
	{
		// The trail is optional, so without one these calls do nothing.
		if(trail)
		{
			trail.gameObject.active = true;	
		}
	}
	
	private void DisableTrail()
	{
		if(trail)
		{
			trail.gameObject.active = false;
		}
	}	
}
