/*
 * Each CustomUpdate call moves this object to the player's current z position while leaving its
 * own x and y unchanged.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour {
	public GameObject player;
	
	public void CustomUpdate() {
		transform.position = new Vector3(transform.position.x, transform.position.y, player.transform.position.z);
	}
}
