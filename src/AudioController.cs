/*
 * Plays at most one music track at a time from the AudioSource components on this object, and
 * keeps an on/off flag for effects and one for music. Both flags are saved in PlayerPrefs. The
 * music toggle also pauses or resumes the current track.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {
	private AudioSource[] audioSources;
	private AudioSource currentAudio;
	public GameObject audioMenuClick;
	public GameObject audioNewRecord;
	private bool musicActive;
	private bool audioActive;

	// Use this for initialization
	void Start () {
		// A missing key reads as 0, so only a stored -1 turns sound off, and a first launch starts
		// with both on.
		int originalAudio = PlayerPrefs.GetInt ("audio-mute");
		audioActive = originalAudio == -1 ? false : true;
	
		int originalMusic = PlayerPrefs.GetInt ("music-mute");
		musicActive = originalMusic == -1 ? false : true;

		audioSources = GetComponents<AudioSource>();
	}

	public void ToggleAudio(){
		audioActive = !audioActive;

		if(audioActive)
			PlayerPrefs.SetInt ("audio-mute", 1);
		else
			PlayerPrefs.SetInt ("audio-mute", -1);
	}

	public void ToggleMusic(){
		musicActive = !musicActive;
		
		if(musicActive)
			PlayerPrefs.SetInt ("music-mute", 1);
		else
			PlayerPrefs.SetInt ("music-mute", -1);
		
		if(!musicActive){
			if(currentAudio != null)
				currentAudio.Pause();
		}else{
			if(currentAudio == null)
				PlayMenuSong();
			else
				currentAudio.Play();
		}
		
	}

	public bool GetMusicActive(){
		return musicActive;
	}

	public bool GetAudioActive(){
		return audioActive;
	}

	public void PlayMenuClick(){
		if(audioActive)
			audioMenuClick.audio.Play();
	}

	public void PlayNewRecord(){
		if(audioActive)
			audioNewRecord.audio.Play();
	}

	public void PlayMenuSong() {
		PlayAudioByIndex(0);
	}

	public void PlayLevelSong(int levelNumber){
		if (musicActive) {
			// Index 1 + levelNumber % 2 alternates two level tracks: level 3 plays source 2 and
			// level 4 plays source 1.
			PlayAudioByIndex(1 + (levelNumber % 2));
		}
	}

	private void PlayAudioByIndex (int index) {
		if(musicActive){
			AudioSource source = audioSources[index];
			
			// Asking for the track that is already playing does nothing, so it is not restarted
			// from the beginning.
			if(currentAudio != source){
				if(currentAudio != null)
					currentAudio.Stop();
				
				currentAudio = source;
				currentAudio.Play();
			}
		}
	}

	// Fills spectrum from the current track and returns its strongest band, or 0 with no track.
	public float GetCurrentAudioSpectrumData(float[] spectrum){	
		if(currentAudio == null)
			return 0;
		
		currentAudio.GetSpectrumData(spectrum, 0, FFTWindow.Rectangular);
		
		float strongest = 0;
		foreach(float band in spectrum)
			strongest = Mathf.Max(strongest, band);
		return strongest;
	}
}
