/*
 * Runs the game's screens with Unity's immediate-mode OnGUI: splash, level menu pages,
 * instructions, credits, game over, full-version advert, game completed, and the in-play timer and
 * messages. An integer state field picks which screen OnGUI draws on each call. The public Show
 * methods set that state and most also reset the scene through the obstacle, player, camera and
 * color scripts fetched in Start. Input arrives two ways: GUI.Button clicks inside OnGUI, and key
 * or axis checks in HandleInput, which CustomUpdate runs only after a short pause following each
 * screen change. Per-level best times are read from PlayerPrefs, and a time of at least
 * timeToCompleteLevel seconds counts as completed.
 */
using UnityEngine;

public class GUI2DController : MonoBehaviour
{
	/// <summary>
	/// Sent as the app_id query parameter when ShareToFacebook builds the feed dialog address from
	/// FACEBOOK_URL.
	/// </summary>
	private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
	private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";

	// true for trial version, false for paid version
	private bool trial;
	/// <summary>
	/// When true, DrawMenuLevel shows the start button for locked levels and hides their "locked"
	/// label. The trial branch for levels 4 and up is tested first and still wins.
	/// </summary>
	private bool dev;
	
	// referencias a imagenes
	public Texture2D[] levelImages;
	
	// game logic reference
	public GameObject logicGame;

	/// <summary>
	/// Holds the ObstaclePatternFactory whose DestroyAllObstacles clears the track each time a
	/// screen resets the scene.
	/// </summary>
	public GameObject obstaclesGameObject;

	/// <summary>
	/// Applied to timerStyle by SetTimerWinColor. PrepareForLevel puts back the color that Start
	/// saved in defaultTimerColor.
	/// </summary>
	public Color timerWinColor;

	public Texture leftArrow;
	public Texture leftArrowPressed;
	public Texture leftArrowSmall;
	
	public Texture rightArrow;
	public Texture rightArrowPressed;
	public Texture rightArrowSmall;
	
	/// <summary>
	/// Opened by the invisible company button on the credits screen.
	/// </summary>
	private string companyUrl = "http://www.priratec.com/index.php?from=polygonrun";
	/// <summary>
	/// Opened by both full-version buttons: the trial advert on menu pages and the advert screen.
	/// </summary>
	private string proVersionUrl = "market://details?id=com.priratec.polygonrun";
	/// <summary>
	/// Opened by the "more games" button on the game-completed screen.
	/// </summary>
	private string moreGamesUrl = "http://www.priratec.com/games/more-games.php?from=polygonrun";
	
	public Texture gameLogo;
	
	// audio reference
	public GameObject audioGameObject;

	public GameObject playerGameObject;
	
	public GameObject cameraGameObject;
	
	public Texture facebookShareImage;
	
	/// <summary>
	/// Gates the share button drawn on each per-level menu page.
	/// </summary>
	private bool showFacebookShare = true;
	
	//image reference for sound images
	public Texture soundSettingImage;
	public Texture soundMuteSettingImage;
	
	public Texture musicSettingImage;
	public Texture musicMuteSettingImage;

	
	// styles
	public GUIStyle guiStyle;
	/// <summary>
	/// Its text color changes at runtime through SetTimerWinColor and PrepareForLevel. It also
	/// draws the FPS readout, so that readout takes the same color.
	/// </summary>
	public GUIStyle timerStyle;
	public GUIStyle percentageStyle;
	public GUIStyle logoStyle;
	
	public GUIStyle playAgainStyle;
	public GUIStyle currentTimeGameOverStyle;
	public GUIStyle bestTimeGameOverStyle;
	public GUIStyle bestTimeGameOverCompletedStyle;
	public GUIStyle levelLabelGameOverStyle;
	public GUIStyle levelCompletedLabelGameOverStyle;
	public GUIStyle selectLevelStyle;
	public GUIStyle completedLabelStyle;
	public GUIStyle messageLabelStyle;
	public GUIStyle percentageGameOverStyle;
	public GUIStyle percentageCompletedGameOverStyle;
	
	
	public GUIStyle controlArrowStyle;
	
	public GUIStyle tapToStartStyle;
	
	public GUIStyle creditsStyle;
	
	public GUIStyle levelLabelMenuStyle;
	public GUIStyle levelLabelCompletedMenuStyle;
	public GUIStyle bestTimeMenuStyle;
	public GUIStyle playMenuStyle;
	public GUIStyle timeTrialMenuStyle;
	public GUIStyle percentageMenuStyle;
	public GUIStyle menuArrowStyle;
	public GUIStyle lockedStyle;
	public GUIStyle availableInFullVersionStyle;
	public GUIStyle companyStyle;
	public GUIStyle companySiteStyle;
	public GUIStyle gameByStyle;
	public GUIStyle testingLabelStyle;
	public GUIStyle testerLabelStyle;
	
	public GUIStyle adStyle;
	public GUIStyle getProVersinoStyle;
	
	public GUIStyle gameCompletedStyle;
	
	public GUIStyle soundSettingStyle;
	public GUIStyle musicSettingStyle;
	
	/// <summary>
	/// These stay null until Start fills them from the assigned GameObjects. Any Show method that
	/// uses them fails if it is called before Start.
	/// </summary>
	private GameController scriptGameController;
	private AudioController scriptAudioController;
	private ColorChange scriptColorChange;
	private ObstaclePatternFactory scriptObstaclePatternFactory;
	private PlayerController scriptPlayerController;
	private CameraMovement scriptCameraMovement;
	
	/// <summary>
	/// Screen codes compared against state in OnGUI. HIDE has no branch of its own, so it, and any
	/// value no branch matches, falls to the final else, which draws the in-play HUD.
	/// </summary>
	private static int HIDE = 1;
	private static int MENU = 2;
	private static int GAME_OVER = 3;
	private static int SPLASH_SCREEN = 4;
	
	/// <summary>
	/// One code per level page, 1 through 7. ShowMenu maps a level number to its page code.
	/// </summary>
	private static int MENU_LEVEL_1 = 5;
	private static int MENU_LEVEL_2 = 6;
	private static int MENU_LEVEL_3 = 7;
	private static int MENU_LEVEL_4 = 8;
	private static int MENU_LEVEL_5 = 9;
	private static int MENU_LEVEL_6 = 10;
	private static int MENU_LEVEL_7 = 11;
	
	private static int INSTRUCTIONS = 12;
	private static int CREDITS_SCREEN = 13;
	private static int GAME_OVER_AD_FULL_VERSION = 14;
	private static int GAME_COMPLETED = 15;
	
	/// <summary>
	/// Holds 0 until Start calls ShowSplashScreen. Every later change goes through the Show methods
	/// and HideMenu.
	/// </summary>
	private int state;
	
	private string timerText;
	/// <summary>
	/// Shown with a "%" sign at the top left of the HUD. It is updated by the caller of
	/// SetPercentageCompleted.
	/// </summary>
	private int percentageCompleted = 0;
	
	/// <summary>
	/// Captured in Start before any win color is applied, so that PrepareForLevel can restore it.
	/// </summary>
	private Color defaultTimerColor;
	
	/// <summary>
	/// The level the HUD, game over, instructions and play-again screens refer to. It is set when a
	/// level starts from a menu and by PrepareForLevel.
	/// </summary>
	private int levelNumber = 0;
	
	/// <summary>
	/// Surviving this many seconds completes a level. Percentages are time * 100 / 60, so a best
	/// time of 45 s shows 75%.
	/// </summary>
	private float timeToCompleteLevel = 60;
	
	
	/// <summary>
	/// currentTime and bestTime are copies of the values passed to ShowGameOver and its sibling
	/// methods, and DrawGameOver reads them.
	/// </summary>
	private float currentTime;
	
	private float bestTime;
	
	/// <summary>
	/// The game-over buttons respond only once Time.time is more than
	/// screenRecentlyShowedDefaultWaitSeconds past this stamp.
	/// </summary>
	private float gameOverStartTime;
	
	private bool showFPS = false;
	/// <summary>
	/// With updateRate at 1, fps becomes the number of frames counted in each one-second window.
	/// </summary>
	private float updateRate = 1.0f; // updates per second
	private int frameCount = 0;
	private float nextUpdate = 0.0f;
	private float fps = 0.0f;
	
	private float movingDirection;
		
	// custom messages to display
	private string customMessage;
	/// <summary>
	/// A message is drawn while Time.time is below its start time plus its timeout, so a timeout of
	/// 0 hides it at once.
	/// </summary>
	private float customMessageTimeout;
	private float customMessageStartTime;
	
	// custom messages to display in the middle of the screen
	private string customMessageMiddleScreen;
	private float customMessageMiddleScreenTimeout;
	private float customMessageMiddleScreenStartTime;

	/// <summary>
	/// Stamped by IgnoreInputRightAfterTransition. CustomUpdate and DrawGameCompleted ignore input
	/// until 0.8 s have passed since it.
	/// </summary>
	private float screenShowedAtTime;
	private float screenRecentlyShowedDefaultWaitSeconds = 0.8f;
	
	// Use this for initialization
	void Start ()
	{	
		scriptGameController = logicGame.GetComponent<GameController>();
		scriptAudioController = audioGameObject.GetComponent<AudioController>();
		scriptColorChange = logicGame.GetComponent<ColorChange>();
		scriptObstaclePatternFactory = obstaclesGameObject.GetComponent<ObstaclePatternFactory>();
		scriptPlayerController = playerGameObject.GetComponent<PlayerController>();
		scriptCameraMovement = cameraGameObject.GetComponent<CameraMovement>();
		
		// Saved before SetTimerWinColor can change the shared style.
		defaultTimerColor = timerStyle.normal.textColor;

		// Opening on the splash screen also resets the scene and hides the player.
		ShowSplashScreen();
		// Starts the first FPS window at the current time rather than at zero.
		nextUpdate = Time.time;
	}
	
	/// <summary>
	/// Not a Unity message, so it does nothing unless another script calls it each frame.
	/// </summary>
	public void CustomUpdate() {
		// prevent the app from inputs until the user sees the screen, and avoid accidental inputs
		if(Time.time - screenShowedAtTime > screenRecentlyShowedDefaultWaitSeconds) {
			// Keyboard and axis handling. Clicks on GUI buttons are handled separately in OnGUI.
			HandleInput();
		}
		
		// Frames are counted only while showFPS is on. The same flag gates the label in OnGUI.
		if(showFPS) {
			UpdateFPS();				
		}
	}


	/// <summary>
	/// Unity can call this several times per frame, once per GUI event. Font sizes are recomputed
	/// on every call so they follow the current screen width. Exactly one screen branch runs,
	/// chosen by state.
	/// </summary>
	void OnGUI ()
	{
		UpdateFontSizes();		
		// draw fps
		if(showFPS) {
			// FPS readout at the bottom-left corner, drawn over whatever screen is active.
			GUI.Label(new Rect(0, 0.94f * Screen.height, 0.2f * Screen.width, 0.06f * Screen.height), ""+fps, timerStyle);
		}
		
		if(state == SPLASH_SCREEN) {
			// audio and music setting
			DrawAudioSettings();

			// The label is only text. The invisible button on the next line covers the lower 70%
			// of the screen and does the work.
			GUI.Label(new Rect(0, 0.2f * Screen.height, Screen.width, 0.8f * Screen.height), "< tap to start >", tapToStartStyle);
			
			// Opens the menu page of the last played level. A missing key reads as 0, which
			// ShowMenu maps to level 1.
			if(GUI.Button(new Rect(0, 0.30f * Screen.height, Screen.width, 0.7f * Screen.height), "", guiStyle)) {
				scriptAudioController.PlayMenuClick();
				ShowMenu(PlayerPrefs.GetInt("last-played-level"));
			}

			GUI.Label(new Rect(0.05f * Screen.width, 0.30f * Screen.height, 0.9f * Screen.width, 0.2f * Screen.height), "poLygon run", logoStyle);
			
			GUI.Label(new Rect(0 * Screen.width, 0, 0.23f * Screen.width, 0.08f * Screen.height), "< credits >", creditsStyle);
			
			// Invisible button over the top-left corner, under the "credits" label. It does not
			// overlap the tap-to-start area, which begins at 30% of the height.
			if(GUI.Button(new Rect(0, 0, 0.25f * Screen.width, 0.16f * Screen.height), "", guiStyle)) {
				scriptAudioController.PlayMenuClick();
				ShowCredits();
			}

		} else if(state == MENU) {
			// Draws six level tiles in a 3 by 2 grid. Each tile has its image button, name and
			// best-time label, and a percentage or "completed" tag.
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "");
			
			DrawLogo();
			
			// draw level 1 button
			DrawLevel(
				1,
				new Rect( 0.125f * Screen.width, 0.285f * Screen.height, 0.25f * Screen.width, 0.25f * Screen.height),
				new Rect( 0.13f * Screen.width, 0.417f * Screen.height, 0.25f * Screen.width, 0.1f * Screen.height	),
				new Rect( 0.125f * Screen.width, 0.32f * Screen.height, 0.25f * Screen.width, 0.1f * Screen.height	),
				levelImages[0]
			);
		
			// draw level 2 button
			DrawLevel(
				2,
				new Rect( 0.375f * Screen.width, 0.285f * Screen.height, 0.25f * Screen.width, 0.25f * Screen.height),
				new Rect( 0.38f * Screen.width, 0.417f * Screen.height, 0.25f * Screen.width, 0.1f * Screen.height	),
				new Rect( 0.375f * Screen.width, 0.32f * Screen.height, 0.25f * Screen.width, 0.1f * Screen.height	),
				levelImages[1]
			);
			
			// draw level 3 button
			DrawLevel(
				3,
				new Rect( 0.625f * Screen.width, 0.285f * Screen.height, 0.25f * Screen.width, 0.25f * Screen.height),
				new Rect( 0.63f * Screen.width, 0.417f * Screen.height, 0.25f * Screen.width, 0.1f * Screen.height	),
				new Rect( 0.625f * Screen.width, 0.32f * Screen.height, 0.25f * Screen.width, 0.1f * Screen.height	),
				levelImages[2]
			);
			
			// draw level 4 button			
			DrawLevel(
				4,
				new Rect( 0.125f * Screen.width, 0.600f * Screen.height, 0.25f * Screen.width, 0.25f * Screen.height),
				new Rect( 0.13f * Screen.width, 0.732f * Screen.height, 0.25f * Screen.width, 0.1f * Screen.height	),
				new Rect( 0.125f * Screen.width, 0.635f * Screen.height, 0.25f * Screen.width, 0.1f * Screen.height	),
				levelImages[3]
			);
			
			// draw level 5 button
			DrawLevel(
				5,
				new Rect( 0.375f * Screen.width, 0.600f * Screen.height, 0.25f * Screen.width, 0.25f * Screen.height),
				new Rect( 0.38f * Screen.width, 0.732f * Screen.height, 0.25f * Screen.width, 0.1f * Screen.height	),
				new Rect( 0.375f * Screen.width, 0.635f * Screen.height, 0.25f * Screen.width, 0.1f * Screen.height	),
				levelImages[4]
			);
			
			// draw level 6 button
			DrawLevel(
				6,
				new Rect( 0.625f * Screen.width, 0.600f * Screen.height, 0.25f * Screen.width, 0.25f * Screen.height),
				new Rect( 0.63f * Screen.width, 0.732f * Screen.height, 0.25f * Screen.width, 0.1f * Screen.height	),
				new Rect( 0.625f * Screen.width, 0.635f * Screen.height, 0.25f * Screen.width, 0.1f * Screen.height	),
				levelImages[5]
			);
			
			// An invisible strip at the top center starts level 7 directly.
			DrawHiddenButtonForLevel7();
		} else if(state == MENU_LEVEL_1) {			
			// Each level page is drawn by the same method, with the page's own level number.
			DrawMenuLevel(1);
		} else if(state == MENU_LEVEL_2) {			
			DrawMenuLevel(2);
		} else if(state == MENU_LEVEL_3) {
			DrawMenuLevel(3);
		} else if(state == MENU_LEVEL_4) {
			DrawMenuLevel(4);
		} else if(state == MENU_LEVEL_5) {
			DrawMenuLevel(5);
		} else if(state == MENU_LEVEL_6) {
			DrawMenuLevel(6);
		} else if(state == MENU_LEVEL_7) {
			DrawMenuLevel(7);
		} else if(state == GAME_OVER) {
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "");
		 	
			// Game over reuses the menu logo above the results.
			DrawLogo();
			
			DrawGameOver();

		} else if(state == INSTRUCTIONS){		
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "");
			
			DrawInstructions();

		} else if(state == CREDITS_SCREEN) {
			DrawCreditsScreen();

		} else if(state == GAME_OVER_AD_FULL_VERSION) {
			DrawAdvertiseFullVersion();

		} else if(state == GAME_COMPLETED) {
			DrawGameCompleted();

		} else { // playNow
			// The play HUD, reached in the HIDE state while a level runs: percentage, timer,
			// bottom message and centered message.
			DrawTimer();
			DrawMessage();
			DrawMessageMiddleScreen();
		}
	}

	/// <summary>
	/// Resets the scene to its level-0 camera and colors and deactivates the player, so no run is
	/// visible behind the splash screen.
	/// </summary>
	public void ShowSplashScreen() {
		state = SPLASH_SCREEN;
		
		scriptObstaclePatternFactory.DestroyAllObstacles();
		scriptPlayerController.MovePlayerToBeginning();
		scriptCameraMovement.PrepareForLevel(0);
		scriptColorChange.PrepareForLevel(0);
		scriptCameraMovement.Reset();
		playerGameObject.SetActive(false);
	}
	
	/// <summary>
	/// Performs the same scene reset as the splash screen, then delays input so that the tap that
	/// opened credits doesn't also act on them.
	/// </summary>
	public void ShowCredits() {
		state = CREDITS_SCREEN;
		
		scriptObstaclePatternFactory.DestroyAllObstacles();
		scriptPlayerController.MovePlayerToBeginning();
		scriptCameraMovement.PrepareForLevel(0);
		scriptColorChange.PrepareForLevel(0);
		scriptCameraMovement.Reset();
		playerGameObject.SetActive(false);
		
		IgnoreInputRightAfterTransition();
	}
	
	/// <summary>
	/// Switching to HIDE hands the screen to the in-play HUD branch of OnGUI.
	/// </summary>
	public void HideMenu() {
		state = HIDE;
		
		IgnoreInputRightAfterTransition();
	}
	
    /// <summary>
    /// Always resets obstacles, the player position, and the camera using the level-1 setup. Only
    /// the color setup and the page follow the requested level. A number outside 0 to 7 leaves
    /// state unchanged, but the reset and the menu song still happen.
    /// </summary>
    public void ShowMenu(int levelNumber) {

		scriptObstaclePatternFactory.DestroyAllObstacles();
		scriptPlayerController.MovePlayerToBeginning();
		
		scriptCameraMovement.PrepareForLevel(1);
		
		playerGameObject.SetActive(false);
		
		// 0 is what PlayerPrefs.GetInt returns when no level has been saved yet.
		if(levelNumber == 0 || levelNumber == 1) {
			state = MENU_LEVEL_1;
			
			scriptColorChange.PrepareForLevel(1);
		} else if(levelNumber == 2) {
			state = MENU_LEVEL_2;
			
			scriptColorChange.PrepareForLevel(2);
		} else if(levelNumber == 3) {
			state = MENU_LEVEL_3;
			
			scriptColorChange.PrepareForLevel(3);
		} else if(levelNumber == 4) {
			state = MENU_LEVEL_4;
			
			scriptColorChange.PrepareForLevel(4);
		} else if(levelNumber == 5) {
			state = MENU_LEVEL_5;
			
			scriptColorChange.PrepareForLevel(5);
		} else if(levelNumber == 6) {
			state = MENU_LEVEL_6;
			
			scriptColorChange.PrepareForLevel(6);
		} else if(levelNumber == 7) {
			state = MENU_LEVEL_7;
			
			scriptColorChange.PrepareForLevel(7);
		}
		
		scriptAudioController.PlayMenuSong();
		
		IgnoreInputRightAfterTransition();
    }

    public void ShowGameOver(float currentTime, float bestTime) {
    	// The game-over buttons use this stamp to stay inactive for a moment after the run ends.
    	gameOverStartTime = Time.time;
    	
		state = GAME_OVER;
		
		IgnoreInputRightAfterTransition();
		
		// Stored so that DrawGameOver can choose styles and percentages on later GUI calls.
		this.currentTime = currentTime;
		this.bestTime = bestTime;
    }

    /// <summary>
    /// Stores the same data as ShowGameOver but switches to the full-version advert screen.
    /// </summary>
    public void ShowGameOverAdvertiseFullVersion(float currentTime, float bestTime) {
    	gameOverStartTime = Time.time;
    	
		state = GAME_OVER_AD_FULL_VERSION;
		
		IgnoreInputRightAfterTransition();
		
		this.currentTime = currentTime;
		this.bestTime = bestTime;
    }
    
    /// <summary>
    /// Stores the same data as ShowGameOver, switches to the completion screen, and plays the
    /// new-record sound once.
    /// </summary>
    public void ShowGameCompleted(float currentTime, float bestTime) {
    	gameOverStartTime = Time.time;
    	
		state = GAME_COMPLETED;
		
		IgnoreInputRightAfterTransition();
		
		this.currentTime = currentTime;
		this.bestTime = bestTime;
		
		scriptAudioController.PlayNewRecord();
    }
    
    /// <summary>
    /// Relies on levelNumber already being set, because the ok button starts that level.
    /// DrawMenuLevel assigns it before calling here.
    /// </summary>
    public void ShowInstructions() {
		state = INSTRUCTIONS;
		IgnoreInputRightAfterTransition();
    }
    
	public void SetTimerValue(float timeFloat) {
		// Formatted by FloatToTime, so 12.345 is shown as "12:34".
		timerText = FloatToTime(timeFloat);
	}
	
	public void SetPercentageCompleted(int percentage) {
		percentageCompleted = percentage;
	}
	
	
	public void SetTimerWinColor() {
		// GUIStyle is a shared reference type, so the color stays until PrepareForLevel restores
		// it.
		timerStyle.normal.textColor = timerWinColor;
	}
	
	public void SetCustomMessage(string customMessage, float timeout) {
		// The start time and timeout together decide how long DrawMessage keeps showing the text.
		customMessageStartTime = Time.time;
		
		this.customMessage = customMessage;
		this.customMessageTimeout = timeout;
	}
	
	public void SetCustomMessageMiddleScreen(string customMessage, float timeout) {
		customMessageMiddleScreenStartTime = Time.time;
		
		this.customMessageMiddleScreen = customMessage;
		this.customMessageMiddleScreenTimeout = timeout;
	}
	
	public void PrepareForLevel(int levelNumber) {
		// Also used by the game-over and play-again screens to know which level ended.
		this.levelNumber = levelNumber;
		
		// reset the timer color to default
		timerStyle.normal.textColor = defaultTimerColor;
		
		// clear custom messages
		SetCustomMessage("", 0);
		
		// Numbers outside 1 to 7 give an empty name, so nothing visible appears in the middle.
		string levelDescription = LevelNumberToName(levelNumber);
		SetCustomMessageMiddleScreen(levelDescription, 1.4f);
	}
	
	public void SetMovingDirection(float x) {
		movingDirection = x;
	}
	
	public bool isTrial() {
		return trial;
	}
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// The order of the checks matters. Splash handling comes first, and each branch returns after
	/// acting, so one key press can't also trigger a check meant for the screen it just opened.
	/// INSTRUCTIONS and HIDE are not listed, so Escape does nothing there.
	/// </summary>
	private void HandleInput() {
		
		// android back button
		if(state == SPLASH_SCREEN && Input.GetKeyDown(KeyCode.Escape)) {
			// Escape on the splash screen exits the application.
			Application.Quit();
			return;
		}
		
		// android ok button
		if(state == SPLASH_SCREEN && ( Input.GetKeyDown(KeyCode.Return) || Input.GetAxisRaw("Horizontal") != 0)) {
			scriptAudioController.PlayMenuClick();
			ShowMenu(PlayerPrefs.GetInt("last-played-level"));
			return;
		}
		
		// android back button
		if(Input.GetKeyDown(KeyCode.Escape) &&
			(state == MENU ||  state == MENU_LEVEL_1 ||  state == MENU_LEVEL_2 ||
			 state == MENU_LEVEL_3 ||  state == MENU_LEVEL_4 ||  state == MENU_LEVEL_5 ||
			 state == MENU_LEVEL_6 ||  state == MENU_LEVEL_7 || state == CREDITS_SCREEN ||
			 state == GAME_OVER_AD_FULL_VERSION || state == GAME_COMPLETED)) {

			// Escape from any menu page, credits, advert or completion screen goes back to the
			// splash screen.
			scriptAudioController.PlayMenuClick();
			ShowSplashScreen();
			return;
		}
		
		// GUI input
		if(state == GAME_OVER) {
		
			if(Input.GetKeyDown(KeyCode.Escape)) {
				scriptAudioController.PlayMenuClick();
				// On game over, Escape returns to the current level's menu page rather than to the
				// splash screen.
				ShowMenu(levelNumber);
				
			} else if(Input.GetKeyDown(KeyCode.Return) || Input.GetAxisRaw("Horizontal") != 0) {
				// Return or a horizontal press restarts the same level.
				PlayAgain();
			}
		}
	}
	
	
	private void DrawLogo() {
		GUI.Label(new Rect(0.05f * Screen.width, 0.04f * Screen.height, 0.9f * Screen.width, 0.2f * Screen.height), "poLygon run", logoStyle);
	}
	
	private void DrawTimer() {
		// draw timer
		GUI.Label(new Rect(0.04f * Screen.width, 0, 0.125f * Screen.width, 0.05f * Screen.height), percentageCompleted + "%", timerStyle);
		GUI.Label(new Rect(0.85f * Screen.width, 0, 0.125f * Screen.width, 0.05f * Screen.height), timerText, timerStyle);
	}
	
	/// <summary>
	/// Reads the saved best time, which is 0 if the level was never played. The image button starts
	/// the level in normal mode, and the text under it shows either "completed" or a truncated
	/// percentage.
	/// </summary>
	private void DrawLevel(int levelNumber, Rect imageRect, Rect percentageRect, Rect labelRect, Texture2D image) {
		float bestTime = PlayerPrefs.GetFloat("best-time-level-"+levelNumber);
		string labelString = LevelNumberToName(levelNumber) + "\nbest "+FloatToTime(bestTime);
		
		// The click result is kept and handled after the label is drawn, so the label still draws
		// on the frame of the click.
		bool buttonPressed = GUI.Button(imageRect, image, guiStyle);
		GUI.Label(labelRect, labelString, guiStyle);
		
		if(buttonPressed) {
			scriptAudioController.PlayMenuClick();
			
			HideMenu();
			// Starts the level with the timeTrial flag false. levelNumber is recorded afterwards
			// for the game-over and play-again screens.
			scriptGameController.StartLevel(levelNumber, false);
			this.levelNumber = levelNumber;
		}
		
		// Drawn as a button only for styling. Its click result is discarded.
		if(bestTime >= timeToCompleteLevel) {
			GUI.Button(percentageRect, "completed", completedLabelStyle);
		} else {
			// The int cast truncates, so 59.9 s shows 99%, not 100%.
			int percentage = (int) (bestTime * 100 / timeToCompleteLevel);
			GUI.Button(percentageRect, percentage + "%", percentageStyle);
		}
	}
	
	/// <summary>
	/// Starts level 7 in normal mode with no lock checks.
	/// </summary>
	private void DrawHiddenButtonForLevel7() {
		Rect buttonRect = new Rect(0.46f * Screen.width, 0 * Screen.height, 0.1f * Screen.width, 0.23f * Screen.height);		
		
		if(GUI.Button(buttonRect, "", guiStyle)) {
			scriptAudioController.PlayMenuClick();
			
			HideMenu();
			scriptGameController.StartLevel(7, false);
			levelNumber = 7;
		}
	}
	
	/// <summary>
	/// Lays out the level name on the left, the last and best times on the right, and the
	/// percentage of the last run. Label styles switch to their completed versions when a time
	/// reaches 60 s.
	/// </summary>
	private void DrawGameOver() {
		Rect level = new Rect(0 * Screen.width, 0.345f * Screen.height, 0.5f * Screen.width, 0.9f * Screen.height);

		Rect percentageText = new Rect(0.01f * Screen.width, 0.466f * Screen.height, 0.5f * Screen.width, 0.5f * Screen.height);
		
		Rect selectLevelText = new Rect(0.02f * Screen.width, 0.5f * Screen.height, 0.48f * Screen.width, 0.5f * Screen.height);
      
		Rect currentTimeNumber = new Rect(0.5f * Screen.width, 0.28f * Screen.height, 0.48f * Screen.width, 0.2f * Screen.height);
		Rect currentTimeLabel = new Rect(0.5f * Screen.width, 0.28f * Screen.height, 0.24f * Screen.width, 0.2f * Screen.height);
		
		Rect bestTimeNumber = new Rect(0.5f * Screen.width, 0.41f * Screen.height, 0.48f * Screen.width, 0.2f * Screen.height);
		Rect bestTimeLabel = new Rect(0.5f * Screen.width, 0.41f * Screen.height, 0.24f * Screen.width, 0.2f * Screen.height);
	
		Rect playAgainArrow = new Rect(0.5f * Screen.width, 0.5f * Screen.height, 0.48f * Screen.width, 0.5f * Screen.height);
		
		GUIStyle levelLabelStyle;
		// The level name's style depends on this run's time, not on the stored best.
		if(currentTime >= timeToCompleteLevel) {
			levelLabelStyle = levelCompletedLabelGameOverStyle;
		} else {
			levelLabelStyle = levelLabelGameOverStyle;
		}
		
		// draw level
		GUI.Label(level, LevelNumberToName(levelNumber), levelLabelStyle);
		
		// draw back button
		if(Time.time - screenRecentlyShowedDefaultWaitSeconds > gameOverStartTime && GUI.Button	(selectLevelText, "< Select Level >", selectLevelStyle)) {
			// Reached only once 0.8 s have passed since game over. Before that the &&
			// short-circuits, so the button is not even drawn or clickable.
			scriptAudioController.PlayMenuClick();
			ShowMenu(levelNumber);
		}
		
		// draw best time
		if(bestTime >= timeToCompleteLevel) {
			GUI.Label(bestTimeLabel, "best", bestTimeGameOverCompletedStyle);
			GUI.Label(bestTimeNumber, FloatToTime(bestTime), bestTimeGameOverCompletedStyle);
		} else {
			GUI.Label(bestTimeLabel, "best", bestTimeGameOverStyle);
			GUI.Label(bestTimeNumber, FloatToTime(bestTime), bestTimeGameOverStyle);
		}
		
		GUIStyle percentageStyle;
		GUIStyle normalTimeStyle;
		if(currentTime >= timeToCompleteLevel) {
			percentageStyle = percentageCompletedGameOverStyle;
			// A completed run shows its last time in the best-time completed style.
			normalTimeStyle = bestTimeGameOverCompletedStyle;
		} else {
			percentageStyle = percentageGameOverStyle;
			normalTimeStyle = currentTimeGameOverStyle;
		}
		
		GUI.Label(currentTimeLabel, "last", normalTimeStyle);
		GUI.Label(currentTimeNumber, FloatToTime(currentTime), normalTimeStyle);
		
		// calculate percentage
		int percentage = (int) (currentTime * 100 / timeToCompleteLevel);
		// For example, a run of 30.5 s gives (int)(3050 / 60) = 50%.
		string percentageString = percentage + "%";
		GUI.Label(percentageText, percentageString, percentageStyle);
		
		// draw play again button
		// ignore input right after the game over, the input is usually from the player death
		if(Time.time - screenRecentlyShowedDefaultWaitSeconds > gameOverStartTime && GUI.Button(playAgainArrow, "< play again >", playAgainStyle)) {
			PlayAgain();
		}
	}
	
	/// <summary>
	/// Shows the branding and author labels. A large invisible button on the lower part of the
	/// screen returns to the splash screen, and a smaller one over the branding opens companyUrl.
	/// </summary>
	public void DrawCreditsScreen() {
		Rect branding = new Rect(0 * Screen.width, 0.19f * Screen.height, 1 * Screen.width, 0.5f * Screen.height);
		GUI.Label(branding, "priratec", companyStyle);
		
		Rect brandingSite = new Rect(0.23f * Screen.width, 0.29f * Screen.height, 0.8f * Screen.width, 0.5f * Screen.height);
		GUI.Label(brandingSite, "www.priratec.com", companySiteStyle);
		
		Rect gameBy = new Rect(0 * Screen.width, 0.68f * Screen.height, 1 * Screen.width, 0.3f * Screen.height);
		GUI.Label(gameBy, "game by", testingLabelStyle);
		
		Rect author = new Rect(0 * Screen.width, 0.73f * Screen.height, 1 * Screen.width, 0.3f * Screen.height);
		GUI.Label(author, "sam porter", testerLabelStyle);

		// Covers the area from 68% of the screen height downward, including the author labels
		// above it.
		if(GUI.Button(new Rect(0 , 0.68f * Screen.height, Screen.width, 0.4f * Screen.height), "", guiStyle)) {
			scriptAudioController.PlayMenuClick();
			ShowSplashScreen();
		}
		
		Rect company = new Rect(0.18f * Screen.width, 0.28f * Screen.height, 0.64f * Screen.width, 0.35f * Screen.height);
		// Drawn after the back button. It spans 28% to 63% of the height, so the two buttons do
		// not overlap.
		if(GUI.Button(company, "", guiStyle)) {
			Application.OpenURL(companyUrl);
		}
	}
	
	/// <summary>
	/// The game controller restarts its own current level. HideMenu switches the GUI to the HUD
	/// first.
	/// </summary>
	private void PlayAgain() {
		scriptAudioController.PlayMenuClick();
		HideMenu();
		scriptGameController.PlayAgain();
	}
	
	private void DrawMessage() {
		
		// The message stays visible until its timeout has passed since SetCustomMessage was
		// called.
		if(Time.time < customMessageStartTime + customMessageTimeout) {
			Rect messageRect = new Rect(0, 0.95f * Screen.height, Screen.width, 0.05f * Screen.height);
			GUI.Label(messageRect, customMessage, messageLabelStyle);
		}
	}
	
	private void DrawMessageMiddleScreen() {
		
		// Uses the same timing rule, with its own start time and timeout, at mid-screen.
		if(Time.time < customMessageMiddleScreenStartTime + customMessageMiddleScreenTimeout) {
			Rect messageRect = new Rect(0, 0.45f * Screen.height, Screen.width, 0.05f * Screen.height);
			GUI.Label(messageRect, customMessageMiddleScreen, messageLabelStyle);
		}
	}
	
	/// <summary>
	/// Shows sample left and right arrows, whose clicks are ignored, and the control text. The ok
	/// button records that instructions were seen, then starts levelNumber.
	/// </summary>
	private void DrawInstructions() {
		// draw sample left
		Rect leftArrowRect = new Rect(0 * Screen.width, 0.63f * Screen.height, 0.3f * Screen.width, 0.3f * Screen.height);
		GUI.Button(leftArrowRect, "<", menuArrowStyle);
		
		// draw sample right
		Rect rightArrowRect = new Rect(0.7f * Screen.width, 0.63f * Screen.height, 0.3f * Screen.width, 0.3f * Screen.height);
		GUI.Button(rightArrowRect, ">", menuArrowStyle);
		
		Rect instructionsLabelRect = new Rect(0 * Screen.width, 0.3f * Screen.height, 1 * Screen.width, 0.6f * Screen.height);
		GUI.Label(instructionsLabelRect, "how to control\n\n\ntouch\nleft or right", levelLabelMenuStyle);
		
		Rect buttonRect = new Rect(0.4f * Screen.width, 0.78f * Screen.height, 0.2f * Screen.width, 0.1f * Screen.height);
		
		if(GUI.Button(buttonRect, "< ok >", playMenuStyle)) {
			// Once this flag is stored, DrawMenuLevel no longer routes level 1 through the
			// instructions.
			PlayerPrefs.SetInt("instructions-showed", 1);
			scriptAudioController.PlayMenuClick();
			HideMenu();
			float bestTime = PlayerPrefs.GetFloat("best-time-level-"+levelNumber);
			bool timeTrial;
			// The threshold here is 1 second, unlike the 60 s threshold DrawMenuLevel uses to
			// choose time-trial mode.
			if(bestTime >= 1) {
				timeTrial = true;
			} else {
				timeTrial = false;
			}
			scriptGameController.StartLevel(levelNumber, timeTrial);
		}
	}
	
	/// <summary>
	/// Splits the value into whole seconds and truncated hundredths. Minutes are not separated, so
	/// 75.678 becomes "75:67".
	/// </summary>
	private string FloatToTime(float timeFloat) {
		float seconds = Mathf.Floor(timeFloat);
		float hundredths = Mathf.Floor((timeFloat - seconds) * 100);
		
		string secondsString = string.Format("{0:0}", seconds);
		string hundredthsString = string.Format("{0:00}", hundredths);
		
		return secondsString + ":" + hundredthsString;
	}
	
	/// <summary>
	/// Whole seconds only, such as 42.9 becoming "42". Used in the share description.
	/// </summary>
	private string FloatToSeconds(float timeFloat) {
		float seconds = Mathf.Floor(timeFloat);
		
		return string.Format("{0:0}", seconds);
	}
	
	private void UpdateFontSizes() {
		// The sizes are tuned for a 1280-pixel-wide screen. At 640 pixels k is 0.5, so guiStyle
		// gets 13 and logoStyle 55.
		float k = Screen.width / 1280.0f;
		
		// larger font for larger screensizes
		guiStyle.fontSize = (int) (k * 26);
		percentageStyle.fontSize = (int) (k * 45);
		timerStyle.fontSize = (int) (k * 35);
		logoStyle.fontSize = (int) (k * 110);
		levelLabelGameOverStyle.fontSize = (int) (k * 65);
		levelCompletedLabelGameOverStyle.fontSize = (int) (k * 65);
		currentTimeGameOverStyle.fontSize = (int) (k * 45);
		bestTimeGameOverStyle.fontSize = (int) (k * 45);
		bestTimeGameOverCompletedStyle.fontSize = (int) (k * 45);
		playAgainStyle.fontSize = (int) (k * 40);
		selectLevelStyle.fontSize = (int) (k * 40);
		completedLabelStyle.fontSize = (int) (k * 30);
		percentageCompletedGameOverStyle.fontSize = (int) (k * 65);
		percentageGameOverStyle.fontSize = (int) (k * 65);
		messageLabelStyle.fontSize = (int) (k * 28);
		tapToStartStyle.fontSize = (int) (k * 42);
		creditsStyle.fontSize = (int) (k * 32);
		levelLabelMenuStyle.fontSize = (int) (k * 55);
		levelLabelCompletedMenuStyle.fontSize = (int) (k * 55);
		bestTimeMenuStyle.fontSize = (int) (k * 35);
		playMenuStyle.fontSize = (int) (k * 55);
		timeTrialMenuStyle.fontSize = (int) (k * 37);
		percentageMenuStyle.fontSize = (int) (k * 45);
		lockedStyle.fontSize = (int) (k * 85);
		availableInFullVersionStyle.fontSize = (int) (k * 45);
		companyStyle.fontSize = (int) (k * 120);
		companySiteStyle.fontSize = (int) (k * 30);
		gameByStyle.fontSize = (int) (k * 20);
		testingLabelStyle.fontSize = (int) (k * 20);
		testerLabelStyle.fontSize = (int) (k * 40);
		menuArrowStyle.fontSize = (int) (k * 250);
		adStyle.fontSize = (int) (k * 40);
		getProVersinoStyle.fontSize = (int) (k * 50);
		gameCompletedStyle.fontSize = (int) (k * 55);
	}
	
	/// <summary>
	/// Any number outside 1 to 7, including 0, returns an empty string.
	/// </summary>
	private string LevelNumberToName(int levelNumber) {
		if(levelNumber == 1) {
			return "Normal";
		} else if(levelNumber == 2) {
			return "Hard";
		} else if(levelNumber == 3) {
			return "Very Hard";
		} else if(levelNumber == 4) {
			return "Extreme";
		} else if(levelNumber == 5) {
			return "Hyper";
		} else if(levelNumber == 6) {
			return "Ultimate";
		} else if(levelNumber == 7) {
			return "Legendary";
		}
		
		return "";
	}
	
	private void UpdateFPS() {
		frameCount++;
		// nextUpdate moves forward in fixed steps of 1 / updateRate. fps is the number of frames
		// counted since the last step, scaled by updateRate.
		if (Time.time > nextUpdate) {
		    nextUpdate += 1.0f / updateRate;
		    fps =  frameCount * updateRate;
		    frameCount = 0;
		}
	}
	
	/// <summary>
	/// Stamps the moment a screen appears, for the input delay checks.
	/// </summary>
	private void IgnoreInputRightAfterTransition() {
		screenShowedAtTime = Time.time;
	}
	
	/// <summary>
	/// Draws a single level page: sound toggles, logo, name and percentage, then one of three
	/// things: a full-version advert, a best time and start button, or a "locked" label. It also
	/// draws the share button and the arrows to the neighboring pages.
	/// </summary>
	private void DrawMenuLevel(int levelNumber) {
	
		// audio and music setting
		DrawAudioSettings();
		

	
	
		DrawLogo();
		
		// Levels below this number are never locked by the rule below: level 1 in trial and levels
		// 1 to 4 otherwise.
		int trialAllowedLevel;
		if(trial) {
			trialAllowedLevel = 2;
		} else {
			trialAllowedLevel = 5;
		}
		
		// A level at or above that number stays locked until the previous level's saved best
		// reaches 60 s. For example, in the full version level 5 is locked while level 4's best is
		// 40 s.
		bool levelLocked = levelNumber >= trialAllowedLevel && PlayerPrefs.GetFloat("best-time-level-"+(levelNumber - 1)) < timeToCompleteLevel;

		float bestTime = PlayerPrefs.GetFloat("best-time-level-"+levelNumber);
		
		// draw level text
		GUIStyle levelNameStyle;
		if(bestTime >= timeToCompleteLevel) {
			levelNameStyle = levelLabelCompletedMenuStyle;
		} else {
			levelNameStyle = levelLabelMenuStyle;
		}
		
		// calculate percentage
		int percentage = (int) (bestTime * 100 / timeToCompleteLevel);
		string percentageString = percentage + "%";
		
		Rect levelTextRect = new Rect(0.3f * Screen.width, 0.35f * Screen.height, 0.4f * Screen.width, 0.2f * Screen.height);
		GUI.Label(levelTextRect, LevelNumberToName(levelNumber) + "  " + percentageString, levelNameStyle);
		
		// In trial, levels 4 and up are forced locked and show a store button instead of a start
		// button.
		if(trial && levelNumber >= 4) {
			levelLocked = true;
			string adText = "available\nin the full version\n< get it here >";
			
			Rect adRect = new Rect(0.2f * Screen.width, 0.68f * Screen.height, 0.6f * Screen.width, 0.30f * Screen.height);

			
			if(GUI.Button(adRect, adText, availableInFullVersionStyle)) {
				Application.OpenURL(proVersionUrl);
			}
			
		} else if(!levelLocked || dev) {
			string timeString = "best time    "+FloatToTime(bestTime);
			Rect timeTextRect = new Rect(0.2f * Screen.width, 0.48f * Screen.height, 0.6f * Screen.width, 0.2f * Screen.height);
			GUI.Label(timeTextRect, timeString, bestTimeMenuStyle);
			
			Rect startText = new Rect(0.2f * Screen.width, 0.7f * Screen.height, 0.6f * Screen.width, 0.30f * Screen.height);
	
			string startString;
			bool timeTrial = false;
			// A level already completed starts in time-trial mode, and the button text changes to
			// match.
			if(bestTime >= timeToCompleteLevel) {
				startString = "< time trial >";
				timeTrial = true;
			} else {
				startString = "< start >";
			}
			
			if(!levelLocked || dev) {
				if(GUI.Button(startText, startString, playMenuStyle)) {
					this.levelNumber = levelNumber;
					scriptAudioController.PlayMenuClick();
					
					// A missing key reads as 0, so the very first start of level 1 shows the
					// instructions screen instead of the level.
					int instructionsShowedInt = PlayerPrefs.GetInt("instructions-showed");
					
					if(levelNumber == 1 && instructionsShowedInt == 0) {
						ShowInstructions();
					} else {
						HideMenu();
						scriptGameController.StartLevel(levelNumber, timeTrial);
					}
	
				}
			}
		}

		
		
		// Drawn across the lower half of the screen. It also appears under the trial advert,
		// because that branch sets levelLocked.
		if(levelLocked && !dev) {
			Rect lockedRect = new Rect(0, 0.5f * Screen.height, 1 * Screen.width, 0.5f * Screen.height);
			GUI.Label(lockedRect, "locked", lockedStyle);
		}
				
	
		if(showFacebookShare) {
			Rect facebookRect = new Rect(0.8f * Screen.width, 0.34f * Screen.height, 0.15f * Screen.width, 0.13f * Screen.height);
			
			if(GUI.Button(facebookRect, facebookShareImage, guiStyle)) {
				// The description uses the best time in whole seconds and the level name. The
				// other arguments are fixed texts and links.
				ShareToFacebook("https://play.google.com/store/apps/details?id=com.priratec.polygonrunlite", "Polygon Run", "3D action game", "I survived for "+ FloatToSeconds(bestTime)+ " second(s) in "+LevelNumberToName(levelNumber), "http://priratec.com/images/polygon-run.png" , "http://www.facebook.com/");
			}
		}

		
		// navigate between levels
		if(levelNumber > 1) {
			// The left arrow appears only above level 1 and the right arrow only below level 7, so
			// navigation stays within 1 to 7. ShowMenu runs before the click sound.
			Rect leftButton = new Rect(0 * Screen.width, 0.5f * Screen.height, 0.2f * Screen.width, 0.5f * Screen.height);
			if(GUI.Button(leftButton, "<", menuArrowStyle)) {
				ShowMenu(levelNumber - 1);
				scriptAudioController.PlayMenuClick();
			}
		}
		
		if(levelNumber < 7) {
			Rect rightButton = new Rect(0.82f * Screen.width, 0.5f * Screen.height, 0.15f * Screen.width, 0.5f * Screen.height);
			if(GUI.Button(rightButton, ">", menuArrowStyle)) {
				ShowMenu(levelNumber + 1);
				scriptAudioController.PlayMenuClick();
			}
		}
	}

	
	/// <summary>
	/// A fixed congratulation and upsell text. The only button opens proVersionUrl, and Escape in
	/// HandleInput leaves this screen.
	/// </summary>
	private void DrawAdvertiseFullVersion() {
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "");
		
		DrawLogo();
		
		string text = "congratulations!\nvery hard - completed\n\n\nget more challenging\nlevels in the full version";
		
		Rect levelTextRect = new Rect(0 * Screen.width, 0.2f * Screen.height, 1 * Screen.width, 0.6f * Screen.height);
		GUI.Label(levelTextRect, text, adStyle);
		
		
		
		Rect payButton = new Rect(0, 0.6f * Screen.height, Screen.width, 0.4f * Screen.height);
		// The button covers the lower 40% of the screen.
		if(GUI.Button(payButton, "< get the full version >", getProVersinoStyle)) {
			Application.OpenURL(proVersionUrl);
		}
	}
	
	private void DrawGameCompleted() {
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "");
		
		DrawLogo();
		
		string text = "congratulations!\n\ngame completed";
		
		Rect levelTextRect = new Rect(0 * Screen.width, 0.2f * Screen.height, 1 * Screen.width, 0.6f * Screen.height);
		GUI.Label(levelTextRect, text, gameCompletedStyle);
		
		
		
		Rect moreGamesButton = new Rect(0, 0.6f * Screen.height, Screen.width, 0.4f * Screen.height);
		// ignore input right after the game over, the input is usually from the player death
		if(GUI.Button(moreGamesButton, "< more games >", getProVersinoStyle) && Time.time - screenShowedAtTime > screenRecentlyShowedDefaultWaitSeconds) {
			Application.OpenURL(moreGamesUrl);
		}
	}
	
	
	private void ShareToFacebook (string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string pictureParameter, string redirectParameter) {
		Application.OpenURL (
			FACEBOOK_URL + "?" + "app_id=" + FACEBOOK_APP_ID + 
			"&link=" + WWW.EscapeURL(linkParameter) + 
			"&name=" + WWW.EscapeURL(nameParameter) + 
			"&caption=" + WWW.EscapeURL (captionParameter) + 
			"&description=" + WWW.EscapeURL(descriptionParameter) + 
			"&picture=" + WWW.EscapeURL(pictureParameter) + 
			"&redirect_uri="+WWW.EscapeURL (redirectParameter)
			);
	}
	
	/// <summary>
	/// Each icon shows the current sound or music state, and clicking it toggles that state. The
	/// new icon appears on the next GUI call, because the texture was chosen before the toggle.
	/// </summary>
	private void DrawAudioSettings() {
		Texture soundSettingImageTexture;
		if(scriptAudioController.GetAudioActive()) {
			soundSettingImageTexture = soundSettingImage;
		} else {
			soundSettingImageTexture = soundMuteSettingImage;
		}
		Rect soundSettingsRect = new Rect(0.88f * Screen.width, 0.012f * Screen.height, 0.05f * Screen.width, 0.05f * Screen.height);
		if(GUI.Button(soundSettingsRect, soundSettingImageTexture, soundSettingStyle)) {
			scriptAudioController.ToggleAudio();
		}
		
		Texture musicSettingImageTexture;
		if(scriptAudioController.GetMusicActive()) {
			musicSettingImageTexture = musicSettingImage;
		} else {
			musicSettingImageTexture = musicMuteSettingImage;
		}
		Rect musicSettingsRect = new Rect(0.94f * Screen.width, 0.009f * Screen.height, 0.05f * Screen.width, 0.05f * Screen.height);
		if(GUI.Button(musicSettingsRect, musicSettingImageTexture, musicSettingStyle)) {
			scriptAudioController.ToggleMusic();
		}
	}
}
