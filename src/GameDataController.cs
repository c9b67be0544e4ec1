/*
 * Holds shot totals and best scores for each projectile type and zone in memory, mirrored to
 * PlayerPrefs under keys named TotalShot<Type>Zone<n> and BestScore<Type>Zone<n>. Awake loads
 * every value, with 0 for missing keys. The AddShot methods change only memory, and totals reach
 * PlayerPrefs when SaveUserData runs, on quit or when GameController saves at game over. The
 * SaveBestScore methods write and flush one key at a time, with zones passed as the integers 1 to
 * 3.
 */
using UnityEngine;

public class GameDataController : MonoBehaviour {

	// Total shot by zone
	// 1 Basket 1 Chaussure 1 Lancer de cannette
	private int totalShotBallZone1;
	private int totalShotBallZone2;
	private int totalShotBallZone3;
	
	// Best score by zone
	// 1 Basket 1 Chaussure 1 Lancer de cannette
	private int bestScoreBallZone1;
	private int bestScoreBallZone2;
	private int bestScoreBallZone3;
	
	// Shots Lancer de cannette
	private int totalShotCanZone1;
	private int totalShotCanZone2;
	private int totalShotCanZone3;
	
	// Score Lancer de cannette
	private int bestScoreCanZone1;
	private int bestScoreCanZone2;
	private int bestScoreCanZone3;
	
	// Shots Chaussures
	private int totalShotShoeZone1;
	private int totalShotShoeZone2;
	private int totalShotShoeZone3;
	
	// Score Chaussures
	private int bestScoreShoeZone1;
	private int bestScoreShoeZone2;
	private int bestScoreShoeZone3;
	
	private static GameDataController _instance;
	/// <summary>
	/// Same lookup as GameController.instance: the instance set in OnEnable, else a scene search,
	/// else null with a log line.
	/// </summary>
	public static GameDataController instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(GameDataController)) as GameDataController;
				if(_instance == null)
				{
					Debug.Log("Error: Only one GameDataController should be in the scene.");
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
	
	/// <summary>
	/// Loading in Awake fills the values before any Start method in the scene runs.
	/// </summary>
	void Awake()
	{
		// Load all user data
		LoadUserData();
	}

	/// <summary>
	/// Writing everything on quit keeps shot totals counted since the last save.
	/// </summary>
	void OnApplicationQuit()
	{
		// Save all user data
		SaveUserData();
	}
	
	// Data analytics
	public void AddShotBallZone1()
	{
		// Each AddShot method raises one in-memory counter by one; nothing is written until
		// SaveUserData.
		totalShotBallZone1 ++;
	}
	
	public void AddShotBallZone2()
	{
		totalShotBallZone2 ++;
	}
	
	public void AddShotBallZone3()
	{
		totalShotBallZone3 ++;
	}
	
	public void AddShotCanZone1()
	{
		totalShotCanZone1 ++;
	}
	
	public void AddShotCanZone2()
	{
		totalShotCanZone2 ++;
	}
	
	public void AddShotCanZone3()
	{
		totalShotCanZone3 ++;
	}
	
	public void AddShotShoeZone1()
	{
		totalShotShoeZone1 ++;
	}
	
	public void AddShotShoeZone2()
	{
		totalShotShoeZone2 ++;
	}
	
	public void AddShotShoeZone3()
	{
		totalShotShoeZone3 ++;
	}
	
	// Data accesor
	public void SaveBestScoreBallZone(int zoneid, int newbestscore)
	{
		// Overwrites the stored best without comparing it to the old value. An id outside 1..3
		// changes nothing, but PlayerPrefs.Save still runs; the can and shoe versions behave the
		// same way.
		if(zoneid == 1)
		{
			bestScoreBallZone1 = newbestscore;
			PlayerPrefs.SetInt("BestScoreBallZone1", bestScoreBallZone1);
		}
		else if(zoneid == 2)
		{
			bestScoreBallZone2 = newbestscore;
			PlayerPrefs.SetInt("BestScoreBallZone2", bestScoreBallZone2);
		}
		else if(zoneid == 3)
		{
			bestScoreBallZone3 = newbestscore;
			PlayerPrefs.SetInt("BestScoreBallZone3", bestScoreBallZone3);
		}
		
		PlayerPrefs.Save();
	}
	
	public int GetBestScoreBallZone(int zoneid)
	{
		// Ids outside 1..3 log a message and return 0, the same value a zone never played returns.
		if(zoneid == 1)
		{
			return bestScoreBallZone1;
		}
		else if(zoneid == 2)
		{
			return bestScoreBallZone2;
		}
		else if(zoneid == 3)
		{
			return bestScoreBallZone3;
		}
		
		Debug.Log("GameDataController - GetBestScoreBallZone() - unknown zoneid " + zoneid);
		return 0;
	}
	
	public void SaveBestScoreCanZone(int zoneid, int newbestscore)
	{
		if(zoneid == 1)
		{
			bestScoreCanZone1 = newbestscore;
			PlayerPrefs.SetInt("BestScoreCanZone1", bestScoreCanZone1);
		}
		else if(zoneid == 2)
		{
			bestScoreCanZone2 = newbestscore;
			PlayerPrefs.SetInt("BestScoreCanZone2", bestScoreCanZone2);
		}
		else if(zoneid == 3)
		{
			bestScoreCanZone3 = newbestscore;
			PlayerPrefs.SetInt("BestScoreCanZone3", bestScoreCanZone3);
		}
		
		PlayerPrefs.Save();
	}
	
	public int GetBestScoreCanZone(int zoneid)
	{
		if(zoneid == 1)
		{
			return bestScoreCanZone1;
		}
		else if(zoneid == 2)
		{
			return bestScoreCanZone2;
		}
		else if(zoneid == 3)
		{
			return bestScoreCanZone3;
		}
		
		Debug.Log("GameDataController - GetBestScoreCanZone() - unknown zoneid " + zoneid);
		return 0;
	}
	
	public void SaveBestScoreShoeZone(int zoneid, int newbestscore)
	{
		if(zoneid == 1)
		{
			bestScoreShoeZone1 = newbestscore;
			PlayerPrefs.SetInt("BestScoreShoeZone1", bestScoreShoeZone1);
		}
		else if(zoneid == 2)
		{
			bestScoreShoeZone2 = newbestscore;
			PlayerPrefs.SetInt("BestScoreShoeZone2", bestScoreShoeZone2);
		}
		else if(zoneid == 3)
		{
			bestScoreShoeZone3 = newbestscore;
			PlayerPrefs.SetInt("BestScoreShoeZone3", bestScoreShoeZone3);
		}
		
		PlayerPrefs.Save();
	}
	
	public int GetBestScoreShoeZone(int zoneid)
	{
		if(zoneid == 1)
		{
			return bestScoreShoeZone1;
		}
		else if(zoneid == 2)
		{
			return bestScoreShoeZone2;
		}
		else if(zoneid == 3)
		{
			return bestScoreShoeZone3;
		}
		
		Debug.Log("GameDataController - GetBestScoreShoeZone() - unknown zoneid " + zoneid);
		return 0;
	}
	
	// Save and load user data
	public void LoadUserData()
	{
		// GetInt with a default of 0 starts every counter and best score at 0 on a first launch or
		// for a key never saved.
		totalShotBallZone1 = PlayerPrefs.GetInt("TotalShotBallZone1", 0);
		totalShotBallZone2 = PlayerPrefs.GetInt("TotalShotBallZone2", 0);
		totalShotBallZone3 = PlayerPrefs.GetInt("TotalShotBallZone3", 0);
		
		bestScoreBallZone1 = PlayerPrefs.GetInt("BestScoreBallZone1", 0);
		bestScoreBallZone2 = PlayerPrefs.GetInt("BestScoreBallZone2", 0);
		bestScoreBallZone3 = PlayerPrefs.GetInt("BestScoreBallZone3", 0);
		
		totalShotCanZone1 = PlayerPrefs.GetInt("TotalShotCanZone1", 0);
		totalShotCanZone2 = PlayerPrefs.GetInt("TotalShotCanZone2", 0);
		totalShotCanZone3 = PlayerPrefs.GetInt("TotalShotCanZone3", 0);
		
		bestScoreCanZone1 = PlayerPrefs.GetInt("BestScoreCanZone1", 0);
		bestScoreCanZone2 = PlayerPrefs.GetInt("BestScoreCanZone2", 0);
		bestScoreCanZone3 = PlayerPrefs.GetInt("BestScoreCanZone3", 0);
		
		totalShotShoeZone1 = PlayerPrefs.GetInt("TotalShotShoeZone1", 0);
		totalShotShoeZone2 = PlayerPrefs.GetInt("TotalShotShoeZone2", 0);
		totalShotShoeZone3 = PlayerPrefs.GetInt("TotalShotShoeZone3", 0);
		
		bestScoreShoeZone1 = PlayerPrefs.GetInt("BestScoreShoeZone1", 0);
		bestScoreShoeZone2 = PlayerPrefs.GetInt("BestScoreShoeZone2", 0);
		bestScoreShoeZone3 = PlayerPrefs.GetInt("BestScoreShoeZone3", 0);
	}
	
	public void SaveUserData()
	{
		// Uses the same key strings as LoadUserData and the SaveBestScore methods, so a key
		// renamed here must also be renamed there. Unlike the SaveBestScore methods, this does not
		// call PlayerPrefs.Save itself.
		PlayerPrefs.SetInt("TotalShotBallZone1", totalShotBallZone1);
		PlayerPrefs.SetInt("TotalShotBallZone2", totalShotBallZone2);
		PlayerPrefs.SetInt("TotalShotBallZone3", totalShotBallZone3);
		
		PlayerPrefs.SetInt("BestScoreBallZone1", bestScoreBallZone1);
		PlayerPrefs.SetInt("BestScoreBallZone2", bestScoreBallZone2);
		PlayerPrefs.SetInt("BestScoreBallZone3", bestScoreBallZone3);
		
		PlayerPrefs.SetInt("TotalShotCanZone1", totalShotCanZone1);
		PlayerPrefs.SetInt("TotalShotCanZone2", totalShotCanZone2);
		PlayerPrefs.SetInt("TotalShotCanZone3", totalShotCanZone3);
		
		PlayerPrefs.SetInt("BestScoreCanZone1", bestScoreCanZone1);
		PlayerPrefs.SetInt("BestScoreCanZone2", bestScoreCanZone2);
		PlayerPrefs.SetInt("BestScoreCanZone3", bestScoreCanZone3);
		
		PlayerPrefs.SetInt("TotalShotShoeZone1", totalShotShoeZone1);
		PlayerPrefs.SetInt("TotalShotShoeZone2", totalShotShoeZone2);
		PlayerPrefs.SetInt("TotalShotShoeZone3", totalShotShoeZone3);
		
		PlayerPrefs.SetInt("BestScoreShoeZone1", bestScoreShoeZone1);
		PlayerPrefs.SetInt("BestScoreShoeZone2", bestScoreShoeZone2);
		PlayerPrefs.SetInt("BestScoreShoeZone3", bestScoreShoeZone3);
	}
	
}
