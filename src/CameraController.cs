using UnityEngine;

//This class handles the game camera: its field of view in the menu and in the game, and the dolly zoom after a throw
public class CameraController : MonoBehaviour
{
	#region public vars
	//What the dolly zoom keeps the same size on screen (the backboard)
	public Transform 									target;
	public float 										menuFieldOfView 		= 60f;
	public float 										gameFieldOfView 		= 60f;
	//Units per second the camera moves toward the target during a dolly zoom
	public float 										dollyZoomSpeed 			= 2f;
	#endregion

	#region private vars
	//the static instance of the camera controller
	private static CameraController 					_instance;
	private Camera 										gameCamera;
	private bool 										isDollyZooming;
	//Where the dolly zoom started, put back when it stops
	private Vector3 									dollyStartPosition;
	private float 										dollyStartFieldOfView;
	//The width framed at the target's distance, kept while zooming
	private float 										dollyFrameWidth;
	#endregion

	#region Properties
	/// <summary>
	/// Searches the scene when no instance has enabled itself. Returns null, and only logs, if none
	/// exists.
	/// </summary>
	public static CameraController instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(CameraController)) as CameraController;
				
				if(_instance == null)
				{
					Debug.Log("Error: Only one CameraController should be in the scene.");	
				}
			}
			return _instance;
		}
	}
	#endregion

	#region MonoBehaviour
	//On script initialization
	void Awake()
	{
		gameCamera 	= GetComponent<Camera>();
	}
	
	void OnEnable()
	{
		//set the static variable reference
		_instance 	= this;
	}
	
	//On script destruction
	void OnDisable()
	{
		//set the static variable to null
		_instance 	= null;
	}
	
	//Called every frames
	void Update()
	{
		if(!isDollyZooming)
			return;
		
		// The camera moves toward the target and the view widens as it nears, so the framed width
		// w = 2·d·tan(fov/2) stays the same: fov = 2·atan(w / 2d).
		transform.position 			+= (target.position - transform.position).normalized * dollyZoomSpeed * Time.deltaTime;
		float distance 				= Vector3.Distance(transform.position, target.position);
		gameCamera.fieldOfView 		= 2f * Mathf.Atan(dollyFrameWidth / (2f * distance)) * Mathf.Rad2Deg;
	}
	#endregion

	#region Public
	public void EnterMenuMode()
	{
		StopDollyZoom();
		gameCamera.fieldOfView 		= menuFieldOfView;
	}
	
	public void EnterGameMode()
	{
		gameCamera.fieldOfView 		= gameFieldOfView;
	}
	
	//Called after each throw
	public void StartDollyZoom()
	{
		dollyStartPosition 			= transform.position;
		dollyStartFieldOfView 		= gameCamera.fieldOfView;
		dollyFrameWidth 			= 2f * Vector3.Distance(transform.position, target.position) * Mathf.Tan(gameCamera.fieldOfView * 0.5f * Mathf.Deg2Rad);
		isDollyZooming 				= true;
	}
	
	/// <summary>
	/// Puts the camera back where the dolly zoom started, so the next ball is thrown from the same
	/// spot. Does nothing when no dolly zoom runs.
	/// </summary>
	public void StopDollyZoom()
	{
		if(!isDollyZooming)
			return;
		
		isDollyZooming 				= false;
		transform.position 			= dollyStartPosition;
		gameCamera.fieldOfView 		= dollyStartFieldOfView;
	}
	#endregion
}
