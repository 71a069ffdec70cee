/*
 * Runs one play session. Start caches components from the inspector-assigned objects. While a
 * level runs, Update advances the timer and requests a new obstacle pattern when the furthest
 * obstacle is under 150 units ahead, then steps the follow, player, camera, GUI and colour
 * components through their CustomUpdate methods. StartLevel resets state and prepares each
 * component. UpdateTimer advances to the next level in place after the target time. GameOver stops
 * play and picks the end screen. Best times persist in PlayerPrefs under a per-level key.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
	public GameObject player;
	public GameObject cameraObject;
	public GameObject gui;
	public GameObject obstaclesContainer;
	public GameObject playerTip;

	public GameObject audioGameObject;

	public GameObject scenarioGameObject;

	private PlayerController scriptPlayerController;
	private GUI2DController scriptGUI2DController;
	private CameraMovement scriptCameraMovement;
	private PlayerTipCollision scriptPlayerTipCollision;
	private ObstaclePatternFactory scriptObstaclePatternFactory;
	private ColorChange scriptColorChange;
	private AudioController scriptAudioController;

	private FollowPlayer scriptFollowPlayer;
	private WallRepeater scriptWallRepeater;

	private int currentLevel;
	private bool gameStarted;
	/// <summary>
	/// Seconds survived in the current level; reset to 0 by StartLevel and by each in-place level
	/// advance.
	/// </summary>
	private float timer;
	private float bestTime;
	/// <summary>
	/// Best time as loaded when the level began; unlike bestTime it stays fixed, so the record
	/// message compares against the old value.
	/// </summary>
	private float previousBestTime;
	private bool newRecord;
	private int progressPercentage;
	
	/// <summary>
	/// Seconds needed to clear a level; also the 100% mark of the progress value.
	/// </summary>
	private float timeToCompleteLevel = 60f;
	private bool timeTrial;

	private int framesCount;
	private float timeSinceLastFramesCountReset;

	// Use this for initialization
	void Start () {
		// Keeps the device screen from dimming during play.
		UnityEngine.Screen.sleepTimeout = SleepTimeout.NeverSleep;

		scriptPlayerController = player.GetComponent<PlayerController> ();
		scriptGUI2DController = gui.GetComponent<GUI2DController> ();
		scriptCameraMovement = cameraObject.GetComponent<CameraMovement> ();
		scriptPlayerTipCollision = playerTip.GetComponent<PlayerTipCollision> ();
		scriptObstaclePatternFactory = obstaclesContainer.GetComponent<ObstaclePatternFactory> ();
		scriptAudioController = audioGameObject.GetComponent<AudioController> ();
		scriptColorChange = GetComponent<ColorChange> ();
		scriptFollowPlayer = scenarioGameObject.GetComponent<FollowPlayer> ();
		scriptWallRepeater = scenarioGameObject.GetComponent<WallRepeater> ();

		scriptColorChange.PrepareForLevel (0);
		scriptAudioController.PlayMenuSong ();

		Application.targetFrameRate = 60;
	}
	
	// Update is called once per frame
	void Update () {
		// Only gameplay steps while a level runs; camera, GUI and colours keep updating on menus
		// and after game over.
		if (gameStarted) {
			UpdateTimer ();

			Vector3 playerPosition = player.transform.position;
			float distanceFromObstacle = scriptObstaclePatternFactory.GetFurthestObstacleZ () - playerPosition.z;
			
			// Example: furthest obstacle at z 400, player at z 260, distance 140, so a new pattern
			// is added.
			if (distanceFromObstacle < 150) {
				scriptObstaclePatternFactory.GenerateNextPattern();
			}

			scriptFollowPlayer.CustomUpdate();
			scriptPlayerController.CustomUpdate();
		}

		scriptCameraMovement.CustomUpdate ();
		scriptGUI2DController.CustomUpdate ();
		scriptColorChange.CustomUpdate ();
	}

	public void GameOver() {
		GameOver (false);
	}

	public void GameOver(bool advertiseFullVersion) {
		gameStarted = false;
		scriptCameraMovement.SetGameOverState ();
		scriptPlayerTipCollision.GameOverEffects ();

		if (timer > bestTime) {
			PlayerPrefs.SetFloat("best-time-level-"+currentLevel, timer);
			bestTime = timer;
		}

		scriptPlayerController.SetStopped (true);

		if (advertiseFullVersion) {
			scriptGUI2DController.ShowGameOverAdvertiseFullVersion (timer, bestTime);
		} else {
			// GetInt yields 0 for an absent key, so the completion screen shows only until the
			// flag is stored as 1.
			int gameCompletedValue = PlayerPrefs.GetInt ("game-completed-showed");

			if (currentLevel == 7 && timer >= timeToCompleteLevel && gameCompletedValue == 0) 
				{
					PlayerPrefs.SetInt ("game-completed-showed", 1);
					scriptGUI2DController.ShowGameCompleted (timer, bestTime);
				} else {
					scriptGUI2DController.ShowGameOver (timer, bestTime);	
				}
		}
	}

	public void PlayAgain() {
		StartLevel (currentLevel, timeTrial);
	}

	public void StartLevel(int levelNumber, bool timeTrial) {
		PlayerPrefs.SetInt ("last-played-level", levelNumber);

		this.timeTrial = timeTrial;
		currentLevel = levelNumber;
		timer = 0;
		scriptPlayerController.SetStopped (false);

		newRecord = false;
		player.SetActive (true);
		
		// GetFloat yields 0 for a level never played, which keeps the new-record message from
		// firing on a first run.
		bestTime = PlayerPrefs.GetFloat("best-time-level-"+levelNumber);
		previousBestTime = bestTime;
		
		scriptPlayerController.MovePlayerToBeginning ();
		scriptFollowPlayer.CustomUpdate ();
		scriptWallRepeater.Reset ();
		scriptGUI2DController.PrepareForLevel (levelNumber);
		scriptPlayerController.PrepareForLevel (levelNumber);
		scriptObstaclePatternFactory.PrepareForLevel (levelNumber, timeTrial);
		scriptCameraMovement.PrepareForLevel (levelNumber);
		scriptCameraMovement.Reset ();
		scriptColorChange.PrepareForLevel (levelNumber);

		gameStarted = true;
		scriptAudioController.PlayLevelSong (levelNumber);
	}

	private void UpdateTimer() {
		
		timer += Time.smoothDeltaTime;
		scriptGUI2DController.SetTimerValue (timer);

		// Example: timer 45 gives 75; past 60 s, as in time trial or on level 7, it exceeds 100.
		progressPercentage = (int) (timer * 100.0f / timeToCompleteLevel);
		scriptGUI2DController.SetPercentageCompleted (progressPercentage);

		// In a trial GUI, levels 3 and up outside time trial end at the target time with the
		// full-version screen.
		if (scriptGUI2DController.isTrial() && !timeTrial && timer >= timeToCompleteLevel && currentLevel >= 3) {
			GameOver (true);
		}

		// Example: on level 2 at 60.01 s the timer restarts at 0, level 2's stored best is raised
		// to at least 60, and play continues on level 3 without a restart.
		if (!timeTrial && timer >= timeToCompleteLevel && currentLevel != 7) {
			timer = 0;

			PlayerPrefs.SetFloat("best-time-level-"+currentLevel, Mathf.Max(bestTime, timeToCompleteLevel));

			currentLevel++;

			PrepareForLevel (currentLevel);
		}

		if (timer >= timeToCompleteLevel) {
			scriptGUI2DController.SetTimerWinColor();
		}

		// Saves on every frame while the current run beats the stored best.
		if (timer > bestTime) {
			PlayerPrefs.SetFloat("best-time-level-"+currentLevel, timer);
			bestTime = timer;
		}

		if (timer > previousBestTime && newRecord == false && previousBestTime > 0) {
			scriptGUI2DController.SetCustomMessage("new record!", 4);
			newRecord = true;
			scriptAudioController.PlayNewRecord();
		}
	}

	/// <summary>
	/// Unlike StartLevel, this neither moves the player nor resets walls or camera, nor changes the
	/// song. Obstacles transition instead of being rebuilt.
	/// </summary>
	private void PrepareForLevel(int nextLevel) {
		PlayerPrefs.SetInt ("last-played-level", nextLevel);
		newRecord = false;

		bestTime = PlayerPrefs.GetFloat("best-time-level-"+nextLevel);
		previousBestTime = bestTime;
		
		scriptPlayerController.PrepareForLevel (nextLevel);
		scriptCameraMovement.PrepareForLevel (nextLevel);
		scriptColorChange.PrepareForLevel (nextLevel);
		scriptGUI2DController.PrepareForLevel (nextLevel);
		scriptObstaclePatternFactory.TransitionInGameToNextLevel (nextLevel);
	}
}
