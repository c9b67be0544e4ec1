/*
 * Shows and hides an AdMob smart banner at the top center, choosing the ad unit id by the platform
 * reported by PlatformController. On Google Play it alternates between two ids on successive calls
 * and stores which one comes next in PlayerPrefs. The instance property returns the last enabled
 * component and otherwise searches the scene.
 */
using UnityEngine;

//This class handles all the ads display on the app
public class AdController : MonoBehaviour
{
	#region private Vars
	private bool 											isAdmobInit;
	private static AdController 							_instance;
	private string											googlePlayIdIxrelio = "YOUR_ADMOB_AD_UNIT_ID_GOOGLEPLAY_1";
	private string											googlePlayIdQuararel = "YOUR_ADMOB_AD_UNIT_ID_GOOGLEPLAY_2";
	private string											amazonId = "YOUR_ADMOB_AD_UNIT_ID_AMAZON";
	#endregion
	
	#region Properties
	public static AdController instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(AdController)) as AdController;
				
				if(_instance == null)
				{
					Debug.Log("Error: Only one AdController should be in the scene.");	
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
		_instance = this;
	}
	
	//On script destruction
	void OnDisable()
	{
		_instance = null;
	}
	#endregion
	
	#region Public
	//Show a banner
	public void ShowBanner()
	{
		//If it is amazon
		if(PlatformController.instance.platform == PlatformController.PLATFORM.AMAZON)
		{			
			AdMobAndroid.init(amazonId);
		}
		else
		{
			// The stored value toggles between 0 and 1. A missing key reads as 0, so the first
			// call uses the first id and stores 1, and the next call uses the second id and stores
			// 0.
			int randomInit 	= PlayerPrefs.GetInt("GooglePlayId", 0);
			
			if(randomInit == 0)
			{
				AdMobAndroid.init(googlePlayIdIxrelio);
				randomInit++;
			}
			else
			{
				AdMobAndroid.init(googlePlayIdQuararel);
				randomInit = 0;
			}
			PlayerPrefs.SetInt("GooglePlayId", randomInit);
		}
		AdMobAndroid.createBanner( AdMobAndroidAd.smartBanner, AdMobAdPlacement.TopCenter );
	}
	
	public void HideBanner()
	{
		AdMobAndroid.destroyBanner();
	}
	#endregion
}
