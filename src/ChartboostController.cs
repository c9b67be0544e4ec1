using UnityEngine;

//This class handles the Chartboost interstitials on the app
public class ChartboostController : MonoBehaviour
{
	#region private vars
	//the static instance of the chartboost controller
	private static ChartboostController 					_instance;
	private string											appIdGooglePlay = "YOUR_CHARTBOOST_APP_ID_GOOGLEPLAY";
	private string											appSignatureGooglePlay = "YOUR_CHARTBOOST_APP_SIGNATURE_GOOGLEPLAY";
	private string											appIdAmazon = "YOUR_CHARTBOOST_APP_ID_AMAZON";
	private string											appSignatureAmazon = "YOUR_CHARTBOOST_APP_SIGNATURE_AMAZON";
	#endregion

	#region Properties
	/// <summary>
	/// Searches the scene when no instance has enabled itself. Returns null, and only logs, if none
	/// exists.
	/// </summary>
	public static ChartboostController instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(ChartboostController)) as ChartboostController;
				
				if(_instance == null)
				{
					Debug.Log("Error: Only one ChartboostController should be in the scene.");	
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
		//Init Chartboost with the ids of this store
		if(PlatformController.instance.platform == PlatformController.PLATFORM.AMAZON)
		{
			ChartboostAndroid.init(appIdAmazon, appSignatureAmazon);
		}
		else
		{
			// Every platform other than Amazon uses the Google Play ids.
			ChartboostAndroid.init(appIdGooglePlay, appSignatureGooglePlay);
		}
	}
	#endregion

	#region Public
	//Load an interstitial for that location, so it is ready when shown
	public void CacheInterstitial(string location)
	{
		ChartboostAndroid.cacheInterstitial(location);
	}
	
	//Show the interstitial of that location
	public void ShowInterstitial(string location)
	{
		ChartboostAndroid.showInterstitial(location);
	}
	#endregion
}
