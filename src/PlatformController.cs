using UnityEngine;

//This class tells the other controllers which store the app is built for
public class PlatformController : MonoBehaviour
{
	#region enum
	public enum PLATFORM
	{
		GOOGLEPLAY,
		AMAZON
	}
	#endregion

	#region public vars
	//The store of this build, set in the scene
	public PLATFORM 										platform;
	#endregion

	#region private vars
	//the static instance of the platform controller
	private static PlatformController 						_instance;
	#endregion

	#region Properties
	/// <summary>
	/// Searches the scene when no instance has enabled itself. Returns null, and only logs, if none
	/// exists.
	/// </summary>
	public static PlatformController instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(PlatformController)) as PlatformController;
				
				if(_instance == null)
				{
					Debug.Log("Error: Only one PlatformController should be in the scene.");	
				}
			}
			return _instance;
		}
	}
	#endregion

	#region MonoBehaviour
	//On script initialization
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
	#endregion
}
