/*
 * Orbits the camera around a target by turning its parent about the vertical axis, with speed,
 * swing limits, zoom and distance set per level. The owner must call CustomUpdate every frame.
 * PrepareForLevel loads a level's settings and Reset starts a run, while a coroutine keeps
 * reversing the direction at a new random speed. SetGameOverState switches the random changes off,
 * leaving a slow steady spin that stops at a swing limit.
 */
using UnityEngine;
using System.Collections;

public class CameraMovement : MonoBehaviour {
	public GameObject lookAt;
	private float maxRotationSpeed;
	private float minRotationSpeed;
	private float initialRotationSpeed;
	private int minDurationSeconds;
	private int maxDurationSeconds;
	private float minAngle;
	private float maxAngle;
	private float rotationSpeed;
	private float lastRotationTransition;
	private int rotationDirection;
	private int closestFieldOfView;
	private int fieldOfViewMaxVariation;
	private float defaultInitialDuration;
	private bool transitionsActive;
	private Quaternion initialRotation;
	private Vector3 initialLocalPosition;

	// Use this for initialization
	void Start () {
		// Start leaves minAngle equal to maxAngle, so the parent spins without limits, and
		// SetGameOverState turns this direction into a speed of -3.
		rotationDirection = -1;	
		initialRotation = transform.parent.rotation;
		initialLocalPosition = transform.localPosition;
		minAngle = 0;
		maxAngle = 0;

		SetGameOverState();
	}
	
	public void CustomUpdate () {
		RotateCamera();
		transform.LookAt(lookAt.transform);
	}

	/// <summary>
	/// Level numbers outside 0 to 7 keep the previous settings, and rotationSpeed is not touched
	/// here, so the current spin continues until Reset or a transition.
	/// </summary>
	public void PrepareForLevel(int levelNumber){
		StopAllCoroutines ();
		
		rotationDirection = 1;
		// Stamping the time blocks RotationTransition for the next two seconds.
		lastRotationTransition = Time.time;

		if (levelNumber == 0) {
			initialRotationSpeed = 3;
			minRotationSpeed = 3;
			maxRotationSpeed = 3;
			minDurationSeconds = 4;
			maxDurationSeconds = 6;
			minAngle = 0;
			maxAngle = 0;

			closestFieldOfView = 75;
			fieldOfViewMaxVariation = 0;
			// Moves the pivot along its local z axis, and later levels set larger values, from 20
			// up to 32.
			transform.parent.transform.localPosition = new Vector3(
					transform.parent.transform.localPosition.x,
					transform.parent.transform.localPosition.y,
					20
				);
		} else if (levelNumber == 1) {
			initialRotationSpeed = 1;
			minRotationSpeed = 3;
			maxRotationSpeed = 7;
			minDurationSeconds = 4;
			maxDurationSeconds = 6;
			minAngle = 160;
			maxAngle = 200;

			closestFieldOfView = 75;
			fieldOfViewMaxVariation = 0;
			transform.parent.transform.localPosition = new Vector3(
					transform.parent.transform.localPosition.x,
					transform.parent.transform.localPosition.y,
					20
				);
		} else if (levelNumber == 2) {
			initialRotationSpeed = 3;
			minRotationSpeed = 6;
			maxRotationSpeed = 12;
			minDurationSeconds = 3;
			maxDurationSeconds = 7;
			minAngle = 120;
			maxAngle = 240;

			closestFieldOfView = 78;
			fieldOfViewMaxVariation = 0;
			transform.parent.transform.localPosition = new Vector3(
					transform.parent.transform.localPosition.x,
					transform.parent.transform.localPosition.y,
					22
				);
		} else if (levelNumber == 3) {
			initialRotationSpeed = 5;
			minRotationSpeed = 9;
			maxRotationSpeed = 18;
			minDurationSeconds = 4;
			maxDurationSeconds = 8;
			minAngle = 110;
			maxAngle = 250;

			closestFieldOfView = 72;
			fieldOfViewMaxVariation = 6;
			transform.parent.transform.localPosition = new Vector3(
					transform.parent.transform.localPosition.x,
					transform.parent.transform.localPosition.y,
					22
				);
		} else if (levelNumber == 4) {
			initialRotationSpeed = 6;
			minRotationSpeed = 12;
			maxRotationSpeed = 24;
			minDurationSeconds = 3;
			maxDurationSeconds = 8;
			minAngle = 100;
			maxAngle = 260;

			closestFieldOfView = 77;
			fieldOfViewMaxVariation = 6;
			transform.parent.transform.localPosition = new Vector3(
					transform.parent.transform.localPosition.x,
					transform.parent.transform.localPosition.y,
					25
				);
		} else if (levelNumber == 5) {
			initialRotationSpeed = 8;
			minRotationSpeed = 15;
			maxRotationSpeed = 30;
			minDurationSeconds = 3;
			maxDurationSeconds = 7;
			minAngle = 90;
			maxAngle = 270;

			closestFieldOfView = 80;
			fieldOfViewMaxVariation = 6;
			transform.parent.transform.localPosition = new Vector3(
					transform.parent.transform.localPosition.x,
					transform.parent.transform.localPosition.y,
					31
				);
		} else if (levelNumber == 6) {
			initialRotationSpeed = 10;
			minRotationSpeed = 20;
			maxRotationSpeed = 40;
			minDurationSeconds = 4;
			maxDurationSeconds = 8;
			minAngle = 60;
			maxAngle = 300;

			closestFieldOfView = 82;
			fieldOfViewMaxVariation = 6;
			transform.parent.transform.localPosition = new Vector3(
					transform.parent.transform.localPosition.x,
					transform.parent.transform.localPosition.y,
					32
				);
		} else if (levelNumber == 7) {
			initialRotationSpeed = 12;
			minRotationSpeed = 25;
			maxRotationSpeed = 50;
			minDurationSeconds = 3;
			maxDurationSeconds = 6;
			minAngle = 10;
			maxAngle = 350;

			closestFieldOfView = 85;
			fieldOfViewMaxVariation = 6;
			transform.parent.transform.localPosition = new Vector3(
					transform.parent.transform.localPosition.x,
					transform.parent.transform.localPosition.y,
					32
				);
		}

		StartCoroutine(PickRandomRotation());
	}

	/// <summary>
	/// Picks a random sign for rotationDirection but always starts at the positive
	/// initialRotationSpeed, so the chosen sign first shows through the next transition, which
	/// flips it. Reset also restores the starting pose and restarts the coroutine.
	/// </summary>
	public void Reset(){
		rotationDirection = 1;
		
		if(Random.Range(0, 2) == 1)
			rotationDirection = -1;
		
		transitionsActive = true;
		
		rotationSpeed = initialRotationSpeed;
		transform.parent.rotation = initialRotation;
		transform.localPosition = initialLocalPosition;
		
		StopAllCoroutines();
		StartCoroutine(PickRandomRotation());
	}

	public void SetGameOverState(){
		transitionsActive = false;
		rotationSpeed = 3 * rotationDirection;
	}

	/// <summary>
	/// Waits minDurationSeconds first, then changes course every few seconds while transitions are
	/// active, and checks again once a second while they are not.
	/// </summary>
	private IEnumerator PickRandomRotation(){
		yield return new WaitForSeconds(minDurationSeconds);

		while(true){
			if(!transitionsActive){
				yield return new WaitForSeconds(1);
				continue;
			}
			
			RotationTransition();
			// Integer Random.Range excludes the upper bound, so level 2 (3 to 7) waits 3 to 6
			// whole seconds.
			yield return new WaitForSeconds(Random.Range(minDurationSeconds, maxDurationSeconds));
		}
	}

	private void RotateCamera(){
		// Scaling by smoothDeltaTime makes rotationSpeed degrees per second: speed 6 at about 60
		// frames per second turns about 0.1 degree a frame.
		float pieceToMove = rotationSpeed * Time.smoothDeltaTime;
		
		// With limits, a negative step turns only while y is at or above minAngle, and a positive
		// step only while y is at or below maxAngle. Otherwise a transition reverses the
		// direction, and the camera holds still until the two-second gap allows that, or, while
		// transitions are off, until Reset.
		if(minAngle == maxAngle){
			transform.parent.Rotate(0, pieceToMove, 0);
		}else if(pieceToMove < 0 && transform.parent.eulerAngles.y >= minAngle ||
		   pieceToMove > 0 && transform.parent.eulerAngles.y <= maxAngle){
			transform.parent.Rotate(0, pieceToMove, 0); 
		}else if(transitionsActive){
			RotationTransition();
		}
		
		// multi is 1 at 0 and 180 degrees and 0 at 90 and 270, so at level 3 the field of view
		// moves between 78 and 72.
		float multi = 4f * Mathf.Abs(0.25f - Mathf.Abs(0.5f - transform.parent.rotation.eulerAngles.y / 360f));
		camera.fieldOfView = closestFieldOfView + multi * fieldOfViewMaxVariation;
	}

	private void RotationTransition(){
		// Allows at most one change every two seconds, whether the coroutine asks or a limit is
		// reached.
		if(Time.time - lastRotationTransition < 2)
			return;
		
		// Float Random.Range includes both ends, so level 2 draws a speed from 6 to 12, and then
		// the sign is set opposite to the last direction.
		rotationSpeed = Random.Range(minRotationSpeed, maxRotationSpeed);
		rotationDirection = rotationDirection * -1;
		rotationSpeed = rotationSpeed * rotationDirection;
		lastRotationTransition = Time.time;
	}
}
