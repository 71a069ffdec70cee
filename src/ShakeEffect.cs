/*
 * Every frame, widens the listed objects on x in proportion to a value the audio controller
 * derives from the current spectrum.
 */
using UnityEngine;

public class ShakeEffect : MonoBehaviour {
	public GameObject audioGameObject;
	public GameObject[] gameObjectsShakeScale;
	
	float initialScale;
	AudioController scriptAudioController;
	float[] spectrum;
	float speed = 60f;

	void Start () {
		spectrum = new float[1024];
		// The base width comes from the first object and is then applied to all objects, so the
		// array must not be empty.
		initialScale = gameObjectsShakeScale[0].transform.localScale.x;
		scriptAudioController = audioGameObject.GetComponent<AudioController>();
	}
	
	void Update () {
		float spectrumMain = scriptAudioController.GetCurrentAudioSpectrumData(spectrum);
		
		foreach (GameObject gameObjectShake in gameObjectsShakeScale) {
			// For example, a spectrum value of 0.01 times speed 60 adds 0.6 to the base x scale.
			gameObjectShake.transform.localScale = new Vector3(initialScale + (spectrumMain * speed), gameObjectShake.transform.localScale.y, gameObjectShake.transform.localScale.z);
		}
	}
}
