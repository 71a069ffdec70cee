/*
 * Alternates between two walls and moves each one forward so the corridor never ends as the camera
 * advances. The walls are expected to be placed one after the other, each wallLength long, and
 * Reset puts them back in their starting positions.
 */
using UnityEngine;

public class WallRepeater : MonoBehaviour {
	public GameObject cameraCenter;
	public GameObject wall1;
	public GameObject wall2;
	public float wallLength;
	
	float wall1InitialZ;
	float wall2InitialZ;
	int nextWallToMove;
	float lastPositionSwitch;
	
	void Start () {
		nextWallToMove = 2;
		lastPositionSwitch = 0;
		wall1InitialZ = wall1.transform.position.z;
		wall2InitialZ = wall2.transform.position.z;
	}
	
	void Update () {
		// With wallLength 100, when the camera passes z 100, wall2 moves forward 200 and
		// lastPositionSwitch becomes 100; when it passes 200, wall1 moves. At most one wall moves
		// per frame.
		if (cameraCenter.transform.position.z - lastPositionSwitch > wallLength) {
			if (nextWallToMove == 1) {
				wall1.transform.position = new Vector3(wall1.transform.position.x, wall1.transform.position.y, wall1.transform.position.z + (wallLength*2));
				nextWallToMove = 2;
			} else {
				wall2.transform.position = new Vector3(wall2.transform.position.x, wall2.transform.position.y, wall2.transform.position.z + (wallLength*2));
				nextWallToMove = 1;
			}
			lastPositionSwitch += wallLength;
		}
	}
	
	/// <summary>
	/// Restores both walls' starting z values and the switch counter, and makes wall2 the next wall
	/// to move.
	/// </summary>
	public void Reset() {
		nextWallToMove = 2;
		wall1.transform.position = new Vector3(wall1.transform.position.x, wall1.transform.position.y, wall1InitialZ);
		wall2.transform.position = new Vector3(wall2.transform.position.x, wall2.transform.position.y, wall2InitialZ);
		lastPositionSwitch = 0;
	}
}
