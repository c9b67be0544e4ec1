using UnityEngine;

//This Script handle all the Analytics on the app
public class AnalyticsController : MonoBehaviour
{
	#region private vars
	//the static instance of the analytics controller
	private static AnalyticsController 					_instance;
	private string										flurryIdGooglePlay = "YOUR_FLURRY_API_KEY_GOOGLEPLAY";
	private string										flurryIdAmazon = "YOUR_FLURRY_API_KEY_AMAZON";	
	#endregion
	
	#region Properties
	/// <summary>
	/// Searches the scene when no instance has enabled itself. Returns null, and only logs, if none
	/// exists.
	/// </summary>
	public static AnalyticsController instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(AnalyticsController)) as AnalyticsController;
				
				if(_instance == null)
				{
					Debug.Log("Error: Only one AnalyticsController should be in the scene.");	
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
	
	//On script started for the first time
	private void Start()
	{
		//Check if we should start Flurry
		if(PlatformController.instance.platform == PlatformController.PLATFORM.AMAZON)
		{
			//Call Flurry StartSession
			FlurryAndroid.onStartSession(flurryIdAmazon, false, false, false);
		}
		else
		{
			// Every platform other than Amazon uses the Google Play key.
			FlurryAndroid.onStartSession(flurryIdGooglePlay, false, false, false);
		}
	}
	
	//On application quit
	void OnApplicationQuit()
	{
		//Call flurry!
		FlurryAndroid.onEndSession();
	}
	
	//On app pause
	void OnApplicationPause(bool isPause)
	{
		//When the app is on pause
		if(isPause)
		{
			// The session ends on pause and a new one starts on resume. The key is chosen by
			// platform exactly as Start does.
			FlurryAndroid.onEndSession();
		}
		else //if we are back
		{
			//Check if we should start Flurry
			if(PlatformController.instance.platform == PlatformController.PLATFORM.AMAZON)
			{
				//Call Flurry StartSession
				FlurryAndroid.onStartSession(flurryIdAmazon, false, false, false);
			}
			else
			{
				FlurryAndroid.onStartSession(flurryIdGooglePlay, false, false, false);
			}
		}
		
	}
	#endregion

	#region Public
	/// <summary>
	/// The event name is passed straight through, with no check for null or empty.
	/// </summary>
	public void Log(string gameevent)
	{
		FlurryAndroid.logEvent(gameevent);
	}
	#endregion
}
