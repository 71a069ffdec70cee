/*
 * Ends the game when anything enters this object's trigger, and plays an explosion and a sound
 * when game-over effects are requested.
 */
using UnityEngine;

public class PlayerTipCollision : MonoBehaviour {
	public GameObject gameControlleObject;
	public GameObject playerExplosionParticle;
	public GameObject audioGameObject;

	GameController gameControllerScript;
	AudioController scriptAudioController;
	
	void Start () {
		gameControllerScript = gameControlleObject.GetComponent<GameController>();
		scriptAudioController = audioGameObject.GetComponent<AudioController>();
	}
	
	void OnTriggerEnter(Collider other) {
		// The other collider is not checked, so any trigger contact ends the game.
		gameControllerScript.GameOver();
	}

	public void GameOverEffects() {
		Instantiate(playerExplosionParticle, transform.position, transform.rotation);
		// The sound plays only when the audio controller reports that audio is active.
		if (scriptAudioController.GetAudioActive()) {
			audio.Play();
		}
	}
}
