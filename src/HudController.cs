/*
 * Drives the menu and in-game HUD as a scene singleton. It switches between the main menu
 * (panel0), projectile choice (panel1), zone choice (panel2), the in-game frame and the game-over
 * frame, and each switch usually starts with HideAllUI so only one screen shows at a time. The
 * chosen projectile and zone are kept in menuBallSelection and menuZoneSelection, which
 * GetBestScore and SaveNewBestScore read to reach the matching best score in GameDataController.
 * Zone buttons compare stored best scores with unlock thresholds and then either open a popup or
 * start play through GameController. PlayerPrefs counters pace banner, interstitial and more-games
 * requests along these screen changes.
 */
using UnityEngine;

public class HudController : MonoBehaviour {

	/// <summary>
	/// Backing field for instance. OnEnable sets it, OnDisable clears it, and the getter fills it
	/// by a scene search when it is empty.
	/// </summary>
	private static HudController _instance;
	
	public static HudController instance
	{
		get 
		{
			if (_instance == null)
			{
				// Searches the scene when no enabled controller has registered yet; if none is
				// found, the message is logged and null is returned.
				_instance = FindObjectOfType(typeof(HudController)) as HudController;
				if (_instance == null){
					Debug.Log("Error: Only one HudController should be in the scene.");
				}
			}	
			return _instance;
		}	
	}

	/// <summary>
	/// Each enable registers this component, replacing whatever the search had cached.
	/// </summary>
	void OnEnable()
    {
        _instance = this;
    }
	
	/// <summary>
	/// Cleared so a later access searches the scene again instead of returning a disabled
	/// controller.
	/// </summary>
	void OnDisable() 
	{
		_instance = null;
	}
	
	/// <summary>
	/// Projectile picked on panel1. ShowPanel1 resets it to NONE until a select button runs, and
	/// GetBestScore gives 0 while it is NONE.
	/// </summary>
	public enum MENUBALLSELECTION {NONE, BALL, CAN, SHOE};
	public MENUBALLSELECTION menuBallSelection;
	
	/// <summary>
	/// Zone picked on panel2. ShowPanel2 resets it to NONE, and the zone buttons set it before
	/// GameController starts the round.
	/// </summary>
	public enum MENUZONESELECTION {NONE, ZONE1, ZONE2, ZONE3};
	public MENUZONESELECTION menuZoneSelection;

	// panel 0
	public Transform title;
	public Transform panel0;
    public Transform buttonMoreGames;
    public Transform badgeMoreGamesLabel;
    public Transform badgeMoreGames;
    public Transform buttonRateMe;

	// panel 1
	public Transform panel1;

	// panel 2
	public Transform panel2;
	/// <summary>
	/// ShowPanel2 turns on only the logo that matches menuBallSelection.
	/// </summary>
	public Transform logoBall;
	public Transform logoCan;
	public Transform logoShoe;
	
    /// <summary>
    /// Containers and the UILabel children that show the chosen projectile's three zone best scores
    /// on panel2.
    /// </summary>
    public Transform bestScoreZone1;
    public Transform bestScoreZone2;
    public Transform bestScoreZone3;
    public Transform bestScoreZone1Label;
    public Transform bestScoreZone2Label;
    public Transform bestScoreZone3Label;

	/// <summary>
	/// Popups opened over panel2 for locked zones and closed by ClickPopupUnlockButtonOK; HideAllUI
	/// does not touch them.
	/// </summary>
	public Transform panelPopupUnlockBallZone1;
	public Transform panelPopupUnlockBallZone2;
	public Transform panelPopupUnlockBallZone3;
	public Transform panelPopupUnlockCanZone1;
	public Transform panelPopupUnlockCanZone2;
	public Transform panelPopupUnlockCanZone3;
	public Transform panelPopupUnlockShoeZone1;
	public Transform panelPopupUnlockShoeZone2;
	public Transform panelPopupUnlockShoeZone3;
	
	// game frame
	public Transform gameFrame;
	/// <summary>
	/// ShowGameUI turns all four off, then turns on only the one for GameController's projectile.
	/// </summary>
	public Transform gameCountdownLogoBall;
	public Transform gameCountdownLogoCan;
	public Transform gameCountdownLogoShoe;
	public Transform gameCountdownLogoTimer;
	public UILabel labelScoreCurrent;
	public UILabel labelScoreBest;
	public UILabel labelCountDown;
	/// <summary>
	/// Awake replaces this array, so values set in the inspector do not survive.
	/// </summary>
	public string[] gamePointMessages;
	
	// gameOverFrame
	public Transform gameOverFrame;
	/// <summary>
	/// The title and number pair show the old best; gameOverNewBestScore takes their place when the
	/// round beats it.
	/// </summary>
	public Transform gameOverBestScoreTitle;
	public Transform gameOverBestScoreNumber;
	public Transform gameOverBestScoreIcon;
	public Transform gameOverNewBestScore;
	public UILabel gameOverScoreCurrent;
	public UILabel gameOverScoreBest;
	
	// hudMessage
	public HUDText hudMessage;
	
	// title animation
	public float titlePositionYVisible = 210f;
	/// <summary>
	/// Local y values for the title: ShowTitle tweens from the hide value down to the visible one,
	/// and HideTitle tweens back.
	/// </summary>
	public float titlePositionYHide = 800f;
    
	//ad services
	public PlayHaven.PlayHavenContentRequester playHavenMoreGames;
    /// <summary>
    /// Requesters for the more-games content and for the content shown when a game returns to the
    /// menu.
    /// </summary>
    public PlayHaven.PlayHavenContentRequester playHavenGameToMenu;

    /// <summary>
    /// Start count read in Awake; the stored value is always one ahead of it.
    /// </summary>
    int gameStartCount;

    /// <summary>
    /// Runs before Start, so every screen is hidden before Start opens the main menu.
    /// </summary>
    void Awake()
    {
        // disable multi-touch
        Input.multiTouchEnabled = false;
        
        // hide all game controls
        HideAllUI();
		
		// game point messages
		gamePointMessages = new string[] { 
						"NICE SHOT", 
						"GREAT SHOT",
						"AWESOME",
						"NICE ONE",
						"EXCELLENT",
						"SUBLIME"};
        
        // count game starts
            gameStartCount = PlayerPrefs.GetInt("PrefGameStartCounter", 1);
            // The default of 1 makes the first launch read 1 and store 2; each later launch reads
            // the last stored value and adds one.
            PlayerPrefs.SetInt("PrefGameStartCounter", gameStartCount + 1);
    }
	
	void Start () {
        ShowPanel0();
	}

	/// <summary>
	/// Hides only the five screen roots; the title and the unlock popups keep their state.
	/// </summary>
	public void HideAllUI()
	{
	    HidePanel0();
	    HidePanel1();
	    HidePanel2();
	    HideGameUI();
	    HideGameOverUI();
	}
    
    /// <summary>
    /// Goes one level up from whichever root is active, tested in this order, and the first active
    /// one wins; on the game-over frame no branch matches, so nothing happens.
    /// </summary>
    public void ClickButtonBack()
    {
		if (panel0.gameObject.active)
        {
			// quit game
			Application.Quit();
		}
		else if (panel1.gameObject.active)
        {
			// back to main menu panel
			ClickButtonBackPanel1ToPanel0();
            
		}
		else if (panel2.gameObject.active)
        {
			// back to select ball panel
			ClickButtonBackPanel2ToPanel1();
		}
		else if (gameFrame.gameObject.active)
        {
			// quit game
			ClickButtonQuitGame();
		}
    }

    /// <summary>
    /// The button is hidden before the request, and only ShowPanel0 turns it back on.
    /// </summary>
    public void ShowPlayHavenMoreGames()
    {
        AnalyticsController.instance.Log("PLAYHAVENSHOWMOREGAMES");
        NGUITools.SetActive(buttonMoreGames.gameObject, false);
        playHavenMoreGames.Request();
    }

    /// <summary>
    /// Nothing is counted until the ball zone 1 best reaches 10. After that the stored counter
    /// reads 0, 1, 2 and 3 on successive returns; the fourth return reads 3, resets it to 0 and
    /// sends the request, so there is one request for every four qualifying returns.
    /// </summary>
    public void ShowAdsOnGameToMenu()
    {
        // always ignore ad under 10 shots
        if (GameDataController.instance.GetBestScoreBallZone(1) >= 10)
        {
            int counter = PlayerPrefs.GetInt("PrefGameToMenuCounter", 0);
            PlayerPrefs.SetInt("PrefGameToMenuCounter", counter + 1);

            // show playhaven ads
            if (counter >= 3)
            {
                PlayerPrefs.SetInt("PrefGameToMenuCounter", 0);
                playHavenGameToMenu.Request();
            }            
        }

    }
    
    // PANEL_0 METHODS BALLOW
    
	public void ShowPanel0()
	{
        // Switches the camera to menu mode and shows the banner before the panel appears.
        CameraController.instance.EnterMenuMode();
        
        AdController.instance.ShowBanner();

        NGUITools.SetActive(panel0.gameObject, true);

        // For this platform value the more-games and rate buttons stay hidden and the badge is not
        // updated.
        if (PlatformController.instance.platform == PlatformController.PLATFORM.AMAZON)
        {
            // amazon version ignore more games
            NGUITools.SetActive(buttonMoreGames.gameObject, false);
            NGUITools.SetActive(buttonRateMe.gameObject, false);
        } else
        {
            // enable more game button
            NGUITools.SetActive(buttonMoreGames.gameObject, true);
        
            // enable playhaven badge
            if (PlayHaven.PlayHavenManager.instance.Badge != string.Empty)
            {
                // A non-empty badge string from the manager becomes the badge text; an empty one
                // hides the badge and its label.
                ShowPlayHavenBadge();              
            } else {
                HidePlayHavenBadge();              
            }
            
            // show rate button once ball and can zone 1 scores are high enough
            if (GameDataController.instance.GetBestScoreBallZone(1) >= 7 && GameDataController.instance.GetBestScoreCanZone(1) >= 5)
            {
                NGUITools.SetActive(buttonRateMe.gameObject, true);
            } else {
                NGUITools.SetActive(buttonRateMe.gameObject, false);
            }
        }
        
        // show title
        ShowTitle();
	}

	public void HidePanel0()
	{
		NGUITools.SetActive(panel0.gameObject, false);
	}
    
    /// <summary>
    /// Snaps the title to titlePositionYHide first, so it always drops in from that height to
    /// titlePositionYVisible over one second.
    /// </summary>
    public void ShowTitle()
    {
        NGUITools.SetActive(title.gameObject, true);
				
		// adjust position
		Vector3 titlePos = title.localPosition;
		titlePos.y = titlePositionYHide;
		title.localPosition = titlePos;
		
		// Only y changes; x and z are copied from the current local position.
		Vector3 tweenPos = title.localPosition;
		tweenPos.y = titlePositionYVisible;

		iTween.MoveTo(title.gameObject, iTween.Hash(
		    "position", tweenPos,
		    "time", 1f,
		    "islocal", true,
		    "easetype", iTween.EaseType.easeInOutBounce
		));	
    }
    /// <summary>
    /// Moves the title back up over 1.2 seconds and disables it when the tween ends.
    /// </summary>
    public void HideTitle()
    {
		Vector3 titlePos = title.localPosition;
		titlePos.y = titlePositionYHide;

		// iTween calls the oncomplete method by name on oncompletetarget, so DisableTitle must
		// keep its name and stay on this object.
		iTween.MoveTo(title.gameObject, iTween.Hash(
		    "position", titlePos,
		    "time", 1.2f,
		    "islocal", true,
		    "easetype", iTween.EaseType.easeInOutQuad,
			"oncomplete", "DisableTitle",
			"oncompletetarget", gameObject
		));	
    }
	void DisableTitle()
	{
		NGUITools.SetActive(title.gameObject, false);
	}
    
	/// <summary>
	/// The title stays visible because HideAllUI does not touch it.
	/// </summary>
	public void ClickButtonMainMenuPlay()
	{
		HideAllUI();
		ShowPanel1();
	}
	
    public void ClickButtonMoreGames()
    {
        AnalyticsController.instance.Log("ClickButtonMoreGames");       
        ShowPlayHavenMoreGames();
    }
    public void ClickButtonRateMe()
    {
        AnalyticsController.instance.Log("ClickButtonRateMe");
        Application.OpenURL("market://details?id=com.ixrelio.fingerflickbasket");
    }


    // PANEL_1 METHODS BALLOW

	public void ShowPanel1()
	{
		// Every visit clears the projectile choice, so a select button must run before panel2
		// shows a projectile.
		NGUITools.SetActive(panel1.gameObject, true);
		
		menuBallSelection = MENUBALLSELECTION.NONE;
	}
	
	public void HidePanel1()
	{
		NGUITools.SetActive(panel1.gameObject, false);
	}
    
    /// <summary>
    /// Shows the badge and copies the manager's badge string into its label.
    /// </summary>
    void ShowPlayHavenBadge()
    {
        // show badge
        NGUITools.SetActive(badgeMoreGames.gameObject, true);
        NGUITools.SetActive(badgeMoreGamesLabel.gameObject, true);
        badgeMoreGamesLabel.GetComponent<UILabel>().text = PlayHaven.PlayHavenManager.instance.Badge;
    }
    void HidePlayHavenBadge()
    {
        // hide badge
        NGUITools.SetActive(badgeMoreGames.gameObject, false);
        NGUITools.SetActive(badgeMoreGamesLabel.gameObject, false);
    }
    
	/// <summary>
	/// menuBallSelection is set before ShowPanel2 because ShowPanel2 reads it to pick the logo and
	/// the score getters. GameController gets the same projectile for the round.
	/// </summary>
	public void ClickButtonSelectBall()
	{
		HideAllUI();
		
		menuBallSelection = MENUBALLSELECTION.BALL;
		GameController.instance.gameProjectile = GAMEPROJECTILE.BALL;
		
		// go to panel 2
		ShowPanel2();

		// cache interstitial on game over ball
		ChartboostController.instance.CacheInterstitial("ONGAMEOVERBALL");
		
	}
	
	/// <summary>
	/// Same flow as ClickButtonSelectBall, for the can.
	/// </summary>
	public void ClickButtonSelectCan()
	{
		HideAllUI();
		
		menuBallSelection = MENUBALLSELECTION.CAN;
		GameController.instance.gameProjectile = GAMEPROJECTILE.CAN;	
		
		// go to panel 2
		ShowPanel2();

		// cache interstitial on game over can
		ChartboostController.instance.CacheInterstitial("ONGAMEOVERCAN");
	}
	
	/// <summary>
	/// Same flow as ClickButtonSelectBall, for the shoe.
	/// </summary>
	public void ClickButtonSelectShoe()
	{
		HideAllUI();
		
		menuBallSelection = MENUBALLSELECTION.SHOE;
		GameController.instance.gameProjectile = GAMEPROJECTILE.SHOE;	
		
		// go to panel 2
		ShowPanel2();

		// cache interstitial on game over shoe
		ChartboostController.instance.CacheInterstitial("ONGAMEOVERSHOE");
	}
	
	public void ClickButtonScores()
	{
		ShowScores();
	}
	
	public void ShowScores()
	{
	}
	
	public void ClickButtonBackPanel1ToPanel0()
	{
		HideAllUI();
		ShowPanel0();
	}
    
    
    // PANEL_2 METHODS BALLOW
	
	public void ShowPanel2()
	{
		// Clears the zone choice and hides every logo and score box, then shows the chosen
		// projectile's logo and its zone 1 to 3 best scores; with NONE only the bare panel
		// appears.
		NGUITools.SetActive(panel2.gameObject, true);
		
		menuZoneSelection = MENUZONESELECTION.NONE;
		
		// hide all panels logd
		NGUITools.SetActive(logoBall.gameObject, false);
		NGUITools.SetActive(logoCan.gameObject, false);
		NGUITools.SetActive(logoShoe.gameObject, false);

		NGUITools.SetActive(bestScoreZone1.gameObject, false);
		NGUITools.SetActive(bestScoreZone2.gameObject, false);
		NGUITools.SetActive(bestScoreZone3.gameObject, false);
		
		// adaptive panel
		if (menuBallSelection == MENUBALLSELECTION.BALL)
		{
			NGUITools.SetActive(logoBall.gameObject, true);
			
		    NGUITools.SetActive(bestScoreZone1.gameObject, true);
		    bestScoreZone1Label.GetComponent<UILabel>().text = GameDataController.instance.GetBestScoreBallZone(1).ToString();
			
		    NGUITools.SetActive(bestScoreZone2.gameObject, true);
		    bestScoreZone2Label.GetComponent<UILabel>().text = GameDataController.instance.GetBestScoreBallZone(2).ToString();
			
		    NGUITools.SetActive(bestScoreZone3.gameObject, true);
		    bestScoreZone3Label.GetComponent<UILabel>().text = GameDataController.instance.GetBestScoreBallZone(3).ToString();
		}
		else if (menuBallSelection == MENUBALLSELECTION.CAN)
		{
			NGUITools.SetActive(logoCan.gameObject, true);

		    NGUITools.SetActive(bestScoreZone1.gameObject, true);
		    bestScoreZone1Label.GetComponent<UILabel>().text = GameDataController.instance.GetBestScoreCanZone(1).ToString();
			
		    NGUITools.SetActive(bestScoreZone2.gameObject, true);
		    bestScoreZone2Label.GetComponent<UILabel>().text = GameDataController.instance.GetBestScoreCanZone(2).ToString();
			
		    NGUITools.SetActive(bestScoreZone3.gameObject, true);
		    bestScoreZone3Label.GetComponent<UILabel>().text = GameDataController.instance.GetBestScoreCanZone(3).ToString();
		}
		else if (menuBallSelection == MENUBALLSELECTION.SHOE)
		{
			NGUITools.SetActive(logoShoe.gameObject, true);

		    NGUITools.SetActive(bestScoreZone1.gameObject, true);
		    bestScoreZone1Label.GetComponent<UILabel>().text = GameDataController.instance.GetBestScoreShoeZone(1).ToString();
			
		    NGUITools.SetActive(bestScoreZone2.gameObject, true);
		    bestScoreZone2Label.GetComponent<UILabel>().text = GameDataController.instance.GetBestScoreShoeZone(2).ToString();
			
		    NGUITools.SetActive(bestScoreZone3.gameObject, true);
		    bestScoreZone3Label.GetComponent<UILabel>().text = GameDataController.instance.GetBestScoreShoeZone(3).ToString();
		}
		
		// check showing interstitial ads
        int counter = PlayerPrefs.GetInt("ZoneSelectionCounter", 0);
        // The counter reads 0 to 14 over successive visits. The fifteenth visit reads 14, shows
        // the interstitial and resets the counter to 0; every other visit only caches it.
        PlayerPrefs.SetInt("ZoneSelectionCounter", counter + 1);

        if (counter > 13)
        {
			ChartboostController.instance.ShowInterstitial("ONZONESELECTION");
			PlayerPrefs.SetInt("ZoneSelectionCounter", 0);
            
		}
        else
        {
            // cache interstitial
            ChartboostController.instance.CacheInterstitial("ONZONESELECTION");
        }
	}
    
    /// <summary>
    /// Also turns the logos off; the score boxes are reset by the next ShowPanel2.
    /// </summary>
    public void HidePanel2()
    {
		NGUITools.SetActive(panel2.gameObject, false);
		
		NGUITools.SetActive(logoBall.gameObject, false);
		NGUITools.SetActive(logoCan.gameObject, false);
		NGUITools.SetActive(logoShoe.gameObject, false);
    }
	
	/// <summary>
	/// Ball and can zone 1 are always open. Shoe zone 1 needs both the ball and can zone 1 bests to
	/// be at least 10; for example, ball 12 with can 9 opens the shoe popup and returns with panel2
	/// still shown.
	/// </summary>
	public void ClickButtonSelectZone1()
	{
		// check unlock
		if (menuBallSelection == MENUBALLSELECTION.SHOE)
		{
			if (GameDataController.instance.GetBestScoreBallZone(1) < 10 ||
                GameDataController.instance.GetBestScoreCanZone(1) < 10)
			{
				// nonactive
				ShowPopupUnlockShoeZone1();
				return;
			}
		}
		
		// active
		
		HideAllUI();
		// HideAllUI leaves the title on screen, so it is animated away here.
		HideTitle();
        
        // Set before GameController starts the round so GetBestScore and SaveNewBestScore resolve
        // this zone.
        menuZoneSelection = MENUZONESELECTION.ZONE1;
        
        if (menuBallSelection == MENUBALLSELECTION.BALL)
        {
            AnalyticsController.instance.Log("PLAYBALLZONE1");
        }
        else if (menuBallSelection == MENUBALLSELECTION.CAN)
        {
            AnalyticsController.instance.Log("PLAYCANZONE1");
        }
        else if (menuBallSelection == MENUBALLSELECTION.SHOE)
        {
            AnalyticsController.instance.Log("PLAYSHOEZONE1");
        }

		// ShowGameUI reads GameController's projectile, which the select button has already set.
		ShowGameUI();
		GameController.instance.ClickButtonZone1();
	}
	
	/// <summary>
	/// Ball and can zone 2 need both the ball and can zone 1 bests to be at least 15; for example,
	/// ball 20 with can 14 keeps both locked. Shoe zone 2 needs a shoe zone 1 best of at least 10.
	/// </summary>
	public void ClickButtonSelectZone2()
	{
		// check unlock
		if (menuBallSelection == MENUBALLSELECTION.BALL)
		{
			if (GameDataController.instance.GetBestScoreBallZone(1) < 15 ||
                GameDataController.instance.GetBestScoreCanZone(1) < 15)
			{
				// nonactive
				ShowPopupUnlockBallZone2();
				return;
			}
		}
		if (menuBallSelection == MENUBALLSELECTION.CAN)
		{
			if (GameDataController.instance.GetBestScoreBallZone(1) < 15 ||
                GameDataController.instance.GetBestScoreCanZone(1) < 15)
			{
				// nonactive
				ShowPopupUnlockCanZone2();
				return;
			}
		}
		if (menuBallSelection == MENUBALLSELECTION.SHOE)
		{
			if (GameDataController.instance.GetBestScoreShoeZone(1) < 10)
			{
				// nonactive
				ShowPopupUnlockShoeZone2();
				return;
			}
		}
		
		// active

		HideAllUI();
		HideTitle();
        
        if (menuBallSelection == MENUBALLSELECTION.BALL)
        {
            AnalyticsController.instance.Log("PLAYBALLZONE2");
        }
        else if (menuBallSelection == MENUBALLSELECTION.CAN)
        {
            AnalyticsController.instance.Log("PLAYCANZONE2");
        }
        else if (menuBallSelection == MENUBALLSELECTION.SHOE)
        {
            AnalyticsController.instance.Log("PLAYSHOEZONE2");
        }
		
		ShowGameUI();
		
		// Set after ShowGameUI, but still before the round starts in GameController.
		menuZoneSelection = MENUZONESELECTION.ZONE2;
		GameController.instance.ClickButtonZone2();
	}
	
	/// <summary>
	/// Each projectile's zone 3 opens once that projectile's own zone 2 best reaches 10.
	/// </summary>
	public void ClickButtonSelectZone3()
	{
		// check unlock
		if (menuBallSelection == MENUBALLSELECTION.BALL)
		{
			if (GameDataController.instance.GetBestScoreBallZone(2) < 10)
			{
				// nonactive
				ShowPopupUnlockBallZone3();
				return;
			}
		}
		if (menuBallSelection == MENUBALLSELECTION.CAN)
		{
			if (GameDataController.instance.GetBestScoreCanZone(2) < 10)
			{
				// nonactive
				ShowPopupUnlockCanZone3();
				return;
			}
		}
		if (menuBallSelection == MENUBALLSELECTION.SHOE)
		{
			if (GameDataController.instance.GetBestScoreShoeZone(2) < 10)
			{
				// nonactive
				ShowPopupUnlockShoeZone3();
				return;
			}
		}
		
		// active
		HideAllUI();
		HideTitle();
        
        if (menuBallSelection == MENUBALLSELECTION.BALL)
        {
            AnalyticsController.instance.Log("PLAYBALLZONE3");
        }
        else if (menuBallSelection == MENUBALLSELECTION.CAN)
        {
            AnalyticsController.instance.Log("PLAYCANZONE3");
        }
        else if (menuBallSelection == MENUBALLSELECTION.SHOE)
        {
            AnalyticsController.instance.Log("PLAYSHOEZONE3");
        }
		
		ShowGameUI();
		
		menuZoneSelection = MENUZONESELECTION.ZONE3;
		GameController.instance.ClickButtonZone3();
	}

	public void ClickButtonBackPanel2ToPanel1()
	{
		HideAllUI();
		ShowPanel1();
	}

	/// <summary>
	/// Tells ClickPopupUnlockButtonOK which popup to close.
	/// </summary>
	public enum POPUPUNLOCK {BALLZONE1, BALLZONE2, BALLZONE3, CANZONE1, CANZONE2, CANZONE3, SHOEZONE1, SHOEZONE2, SHOEZONE3};
	
	/// <summary>
	/// Each of these methods logs its own analytics event and activates one popup on top of panel2.
	/// </summary>
	public void ShowPopupUnlockBallZone2()
	{
		AnalyticsController.instance.Log("ShowPopupUnlockBallZone2");	
		NGUITools.SetActive(panelPopupUnlockBallZone2.gameObject, true);
	}
	public void ShowPopupUnlockBallZone3()
	{
		AnalyticsController.instance.Log("ShowPopupUnlockBallZone3");
		NGUITools.SetActive(panelPopupUnlockBallZone3.gameObject, true);
	}
	
	public void ShowPopupUnlockCanZone1()
	{
		AnalyticsController.instance.Log("ShowPopupUnlockCanZone1");
		NGUITools.SetActive(panelPopupUnlockCanZone1.gameObject, true);
	}
	public void ShowPopupUnlockCanZone2()
	{
		AnalyticsController.instance.Log("ShowPopupUnlockCanZone2");
		NGUITools.SetActive(panelPopupUnlockCanZone2.gameObject, true);
	}
	public void ShowPopupUnlockCanZone3()
	{
		AnalyticsController.instance.Log("ShowPopupUnlockCanZone3");
		NGUITools.SetActive(panelPopupUnlockCanZone3.gameObject, true);
	}

	public void ShowPopupUnlockShoeZone1()
	{
		AnalyticsController.instance.Log("ShowPopupUnlockShoeZone1");
		NGUITools.SetActive(panelPopupUnlockShoeZone1.gameObject, true);
	}
	public void ShowPopupUnlockShoeZone2()
	{
		AnalyticsController.instance.Log("ShowPopupUnlockShoeZone2");
		NGUITools.SetActive(panelPopupUnlockShoeZone2.gameObject, true);
	}
	public void ShowPopupUnlockShoeZone3()
	{
		AnalyticsController.instance.Log("ShowPopupUnlockShoeZone3");
		NGUITools.SetActive(panelPopupUnlockShoeZone3.gameObject, true);
	}

	/// <summary>
	/// Closes only the named popup; the player stays on panel2 and can pick another zone.
	/// </summary>
	public void ClickPopupUnlockButtonOK(POPUPUNLOCK popup)
	{
		if (popup == POPUPUNLOCK.BALLZONE1)
		{
			NGUITools.SetActive(panelPopupUnlockBallZone1.gameObject, false);
		}
        else if (popup == POPUPUNLOCK.BALLZONE2)
        {
			NGUITools.SetActive(panelPopupUnlockBallZone2.gameObject, false);
		}
        else if (popup == POPUPUNLOCK.BALLZONE3)
        {
			NGUITools.SetActive(panelPopupUnlockBallZone3.gameObject, false);
		}
        else if (popup == POPUPUNLOCK.CANZONE1)
        {
			NGUITools.SetActive(panelPopupUnlockCanZone1.gameObject, false);
		}
        else if (popup == POPUPUNLOCK.CANZONE2)
        {
			NGUITools.SetActive(panelPopupUnlockCanZone2.gameObject, false);
		}
        else if (popup == POPUPUNLOCK.CANZONE3)
        {
			NGUITools.SetActive(panelPopupUnlockCanZone3.gameObject, false);
		}
        else if (popup == POPUPUNLOCK.SHOEZONE1)
        {
			NGUITools.SetActive(panelPopupUnlockShoeZone1.gameObject, false);
		}
        else if (popup == POPUPUNLOCK.SHOEZONE2)
        {
			NGUITools.SetActive(panelPopupUnlockShoeZone2.gameObject, false);
		}
        else if (popup == POPUPUNLOCK.SHOEZONE3)
        {
			NGUITools.SetActive(panelPopupUnlockShoeZone3.gameObject, false);
		}
	}
	
	// GAME UI METHODS BALLOW
	
	public void ShowGameUI()
	{
		// Hides the banner for play; ShowPanel0 and ShowGameOverUI show it again.
		AdController.instance.HideBanner();
	
		NGUITools.SetActive(gameFrame.gameObject, true);
		
		// All four logos are turned off first; the timer logo is not turned back on here.
		NGUITools.SetActive(gameCountdownLogoBall.gameObject, false);
		NGUITools.SetActive(gameCountdownLogoCan.gameObject, false);
		NGUITools.SetActive(gameCountdownLogoShoe.gameObject, false);
		NGUITools.SetActive(gameCountdownLogoTimer.gameObject, false);
		
		if (GameController.instance.gameProjectile == GAMEPROJECTILE.BALL)
		{
			NGUITools.SetActive(gameCountdownLogoBall.gameObject, true);
		} else if (GameController.instance.gameProjectile == GAMEPROJECTILE.CAN) 
		{
			NGUITools.SetActive(gameCountdownLogoCan.gameObject, true);
		} else if (GameController.instance.gameProjectile == GAMEPROJECTILE.SHOE) 
		{
			NGUITools.SetActive(gameCountdownLogoShoe.gameObject, true);
		}
	}
	
	public void HideGameUI()
	{
		NGUITools.SetActive(gameFrame.gameObject, false);
	}
    
    public void ShowGamePoint()
    {
		// The int overload of Random.Range excludes the upper bound, so each of the messages set
		// in Awake can be picked.
		int index = Random.Range(0, gamePointMessages.Length);
		ShowGameMessage(gamePointMessages[index]);
    }
	
	public void ShowGameMessage(string msg)
	{
		// The short form uses white and a stay duration of 0.
		ShowGameMessage(msg, Color.white, 0);
	}
	/// <summary>
	/// Passes text, colour and stay time straight to hudMessage.Add.
	/// </summary>
	public void ShowGameMessage(string msg, Color color, float stayDuration)
	{
		hudMessage.Add(msg, color, stayDuration);
	}
	
	/// <summary>
	/// Hides every screen, possibly requests the game-to-menu ad, reopens the main menu, and only
	/// then tells GameController to end the round.
	/// </summary>
	public void ClickButtonQuitGame()
	{
		HideAllUI();
		
		ShowAdsOnGameToMenu();
		
		ShowPanel0();
		GameController.instance.ClickButtonQuitGame();
	}
	
	public void UpdateLabelScoreCurrent()
    {
        // Reads the running score from GameController on every call.
        labelScoreCurrent.text = GameController.instance.gameScoreCurrent.ToString();
    }
    public void UpdateLabelScoreBest()
    {
		// GetBestScore caps at 999, so this label never shows more than 999.
		int best = GetBestScore();
        labelScoreBest.text = best.ToString();
    }
	
	public void UpdateCountDown(int remain)
	{
		labelCountDown.text = remain.ToString();
	}
	
	// GAME OVER UI METHODS BALLOW
	
	public void ShowGameOverUI()
	{
		// Compares the round score with the stored best for the current projectile and zone. A
		// higher score shows the new-best marker and is saved; otherwise the old best is shown. A
		// tie is not a new best: a score of 8 against a best of 8 shows the old 8.
		HideAllUI();
		
		AdController.instance.ShowBanner();

		NGUITools.SetActive(gameOverFrame.gameObject, true);
		
		int newscore = GameController.instance.gameScoreCurrent;
		// Read before any save, so the comparison uses the best from before this round.
		int oldscore = GetBestScore();
		
        gameOverScoreCurrent.text = newscore.ToString();
		
		//best scores
		if (newscore > oldscore)
		{
			NGUITools.SetActive(gameOverNewBestScore.gameObject, true);

			NGUITools.SetActive(gameOverBestScoreTitle.gameObject, false);
            NGUITools.SetActive(gameOverBestScoreNumber.gameObject, false);
			
			// save new best score
			SaveNewBestScore(newscore);
			
		} else {
			NGUITools.SetActive(gameOverNewBestScore.gameObject, false);

			NGUITools.SetActive(gameOverBestScoreTitle.gameObject, true);
            NGUITools.SetActive(gameOverBestScoreNumber.gameObject, true);
			
            gameOverScoreBest.text = oldscore.ToString();
		}

        // show interstitial on game over, every 3rd game over
        int counter = PlayerPrefs.GetInt("PrefGameOverCounter", 1);
        // Starts at 1 and is never reset, so the reads 3, 6, 9 and so on show the interstitial.
        // The location name follows GameController's projectile and matches the names the select
        // buttons cached.
        PlayerPrefs.SetInt("PrefGameOverCounter", counter + 1);

        if ((counter % 3) == 0)
        {
            if (GameController.instance.gameProjectile == GAMEPROJECTILE.BALL)
            {
                ChartboostController.instance.ShowInterstitial("ONGAMEOVERBALL");
            } else if (GameController.instance.gameProjectile == GAMEPROJECTILE.CAN)
            {
                ChartboostController.instance.ShowInterstitial("ONGAMEOVERCAN");
            } else if (GameController.instance.gameProjectile == GAMEPROJECTILE.SHOE)
            {
                ChartboostController.instance.ShowInterstitial("ONGAMEOVERSHOE");
            }
        }
    }

	public void HideGameOverUI()
	{
		NGUITools.SetActive(gameOverFrame.gameObject, false);
	}
	
    /// <summary>
    /// Same path as quitting mid-game, except that GameController is not told to quit.
    /// </summary>
    public void ClickGameOverButtonMainMenu()
    {
		HideAllUI();

        ShowAdsOnGameToMenu();
		
		ShowPanel0();	
    }
    /// <summary>
    /// Both menu selections are kept, so the replay reads and saves the same best score; ShowGameUI
    /// hides the banner again.
    /// </summary>
    public void ClickGameOverButtonReplay()
    {
		HideAllUI();
		
		ShowGameUI();
		
		GameController.instance.RestartGame();
    }
	
	/// <summary>
	/// Caps the score at 999 and saves it under the current projectile and zone; if either
	/// selection is NONE, nothing is saved. The capped value is returned, so 1250 is stored and
	/// returned as 999.
	/// </summary>
	int SaveNewBestScore(int score)
	{
		if (score > 999)
			score = 999;
		
		if (menuBallSelection == MENUBALLSELECTION.BALL)
		{
			if (menuZoneSelection == MENUZONESELECTION.ZONE1)
			{
				GameDataController.instance.SaveBestScoreBallZone(1, score);
			} else if (menuZoneSelection == MENUZONESELECTION.ZONE2)
			{
				GameDataController.instance.SaveBestScoreBallZone(2, score);
			} else if (menuZoneSelection == MENUZONESELECTION.ZONE3)
			{
				GameDataController.instance.SaveBestScoreBallZone(3, score);
			}
		}
		else if (menuBallSelection == MENUBALLSELECTION.CAN)
		{
			if (menuZoneSelection == MENUZONESELECTION.ZONE1)
			{
				GameDataController.instance.SaveBestScoreCanZone(1, score);
			} else if (menuZoneSelection == MENUZONESELECTION.ZONE2)
			{
				GameDataController.instance.SaveBestScoreCanZone(2, score);
			} else if (menuZoneSelection == MENUZONESELECTION.ZONE3)
			{
				GameDataController.instance.SaveBestScoreCanZone(3, score);
			}
		}
		else if (menuBallSelection == MENUBALLSELECTION.SHOE)
		{
			if (menuZoneSelection == MENUZONESELECTION.ZONE1)
			{
				GameDataController.instance.SaveBestScoreShoeZone(1, score);
			} else if (menuZoneSelection == MENUZONESELECTION.ZONE2)
			{
				GameDataController.instance.SaveBestScoreShoeZone(2, score);
			} else if (menuZoneSelection == MENUZONESELECTION.ZONE3)
			{
				GameDataController.instance.SaveBestScoreShoeZone(3, score);
			}
		}
		
		return score;
	}
	
	/// <summary>
	/// Reads the stored best for the current projectile and zone, returns 0 when either is NONE,
	/// and caps the result at 999 to match SaveNewBestScore.
	/// </summary>
	int GetBestScore()
	{
		int best = 0;
		
		if (menuBallSelection == MENUBALLSELECTION.BALL)
		{
			if (menuZoneSelection == MENUZONESELECTION.ZONE1)
			{
				best = GameDataController.instance.GetBestScoreBallZone(1);
			} else if (menuZoneSelection == MENUZONESELECTION.ZONE2)
			{
				best = GameDataController.instance.GetBestScoreBallZone(2);
			} else if (menuZoneSelection == MENUZONESELECTION.ZONE3)
			{
				best = GameDataController.instance.GetBestScoreBallZone(3);
			}
		}
		else if (menuBallSelection == MENUBALLSELECTION.CAN)
		{
			if (menuZoneSelection == MENUZONESELECTION.ZONE1)
			{
				best = GameDataController.instance.GetBestScoreCanZone(1);
			} else if (menuZoneSelection == MENUZONESELECTION.ZONE2)
			{
				best = GameDataController.instance.GetBestScoreCanZone(2);
			} else if (menuZoneSelection == MENUZONESELECTION.ZONE3)
			{
				best = GameDataController.instance.GetBestScoreCanZone(3);
			}
		}
		else if (menuBallSelection == MENUBALLSELECTION.SHOE)
		{	
			if (menuZoneSelection == MENUZONESELECTION.ZONE1)
			{
				best = GameDataController.instance.GetBestScoreShoeZone(1);
			} else if (menuZoneSelection == MENUZONESELECTION.ZONE2)
			{
				best = GameDataController.instance.GetBestScoreShoeZone(2);
			} else if (menuZoneSelection == MENUZONESELECTION.ZONE3)
			{
				best = GameDataController.instance.GetBestScoreShoeZone(3);
			}
		}
		
		if (best > 999)
			best = 999;
		
		return best;
	}
}
