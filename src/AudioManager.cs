/*
 * Drives one background AudioSource. ChangeMusic restarts it from zero on the given clip, and a
 * null clip falls back to defaultBack. StopAll halts it, and PlayVictory plays the victory clip
 * before the end track.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour {
    public AudioSource background;
    public AudioClip defaultBack;
    public AudioClip victoryPlayer;
    public AudioClip demo2End;

	void Start () {
	    
	}
	
	void Update () {
	    
	}

	public void ChangeMusic(AudioClip music){
		background.Pause();
		background.Stop();
		background.time = 0f;
		background.clip = music == null ? defaultBack : music;
		background.Play();
	}

	public void StopAll(){
	    background.Stop();
	}

	public void PlayVictory () {
	    background.time = 0f;
	    background.clip = demo2End;
	    background.Stop();
	    background.PlayOneShot(victoryPlayer);
	    // The end track starts 5.8 seconds after the one-shot, timed on the audio DSP clock.
	    background.PlayScheduled(AudioSettings.dspTime + 5.8f);
	}

}
