/*
 * Moves the character forward every update and sideways from keyboard or touch input, and reports
 * each sideways direction to the 2D GUI controller. Movement only runs while the object is not
 * stopped, and PrepareForLevel sets the forward and sideways speeds. Start must run before
 * CustomUpdate, because the controller and script references are set there.
 */
using UnityEngine;

[RequireComponent (typeof (CharacterController))]
public class PlayerController : MonoBehaviour {
	public GameObject logicGame;
	public GameObject gui2D;
	public float tilt;

	CharacterController control;
	GameController scriptGameController;
	GUI2DController scriptGUI2DController;
	Vector3 move;
	/// <summary>
	/// These defaults apply until PrepareForLevel sets the speeds for a level.
	/// </summary>
	float forwardSpeed = 50;
	float horizontalSpeed = 85;
	/// <summary>
	/// The player starts stopped, so nothing moves until SetStopped(false) is called.
	/// </summary>
	bool stopped = true;
	
	void Start () {
		move = Vector3.zero;
		
		control = GetComponent<CharacterController>();
		scriptGameController = logicGame.GetComponent<GameController>();
		scriptGUI2DController = gui2D.GetComponent<GUI2DController>();
	}

	public void CustomUpdate() {
		if (control != null && !stopped) {
			HandleKeyboard();
			HandleTouch();
			MoveForward();
		}
	}	

	/// <summary>
	/// Any level number outside 1 to 7 leaves the current speeds unchanged.
	/// </summary>
	public void PrepareForLevel(int levelNumber) {
		// For now, we just increase the speed
		if (levelNumber == 1) {
			forwardSpeed = 40;
			horizontalSpeed = 65;
		} else if (levelNumber == 2) {
			forwardSpeed = 60;
			horizontalSpeed = 75;
		} else if (levelNumber == 3) {
			forwardSpeed = 78;
			horizontalSpeed = 90;
		} else if (levelNumber == 4) {
			forwardSpeed = 90;
			horizontalSpeed = 90;
		} else if (levelNumber == 5) {
			forwardSpeed = 100;
			horizontalSpeed = 95;
		} else if (levelNumber == 6) {
			forwardSpeed = 115;
			horizontalSpeed = 100;
		} else if (levelNumber == 7) {
			forwardSpeed = 130;
			horizontalSpeed = 100;
		}
	}
	
	public void MovePlayerToBeginning() {
		transform.position = new Vector3(0, 0.4f, 0);
	}

	void MoveForward () {
		move = new Vector3(0, 0, forwardSpeed * Time.smoothDeltaTime);
		control.Move(move);
	}
	
	void MoveHorizontally(float x) {
		// With x = -1, horizontalSpeed 65 and a smoothed frame time of 0.02, the player moves 1.3
		// units to the left.
		move = new Vector3(x * horizontalSpeed * Time.smoothDeltaTime, 0, 0);
		control.Move(move);
		
		scriptGUI2DController.SetMovingDirection(x);
	}
	
	void HandleKeyboard() {
		// This call happens every frame, even when there is no input, so SetMovingDirection
		// receives 0 unless a touch later in the same frame sets another direction.
		MoveHorizontally(Input.GetAxisRaw("Horizontal"));
	}
	
	void HandleTouch() {
		// Escape ends the game, but the return only skips the touch handling, and CustomUpdate
		// still moves the player forward in that frame.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			scriptGameController.GameOver ();
			return;
		}
		if (Input.touchCount == 0) {
			return;
		}
		// Only the first touch is read: the left half of the screen steers left, and the right
		// half steers right.
		if (Input.GetTouch(0).position.x < Screen.width / 2) {
			MoveHorizontally(-1);
		} else {
			MoveHorizontally(1);
		}
	}

	public void SetStopped(bool val) {
		stopped = val;
	}

}
