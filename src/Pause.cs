 /*
  * Toggles pause on P or Escape. Pausing sets timeScale to 0, pauses the music source taken from
  * audioManager, disables player movement and shows the pause panel. Resuming reverses each step,
  * and both play the pause clip. isPaused is static so other scripts can read it, and Start resets
  * it because a static value survives scene loads.
  */
 using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Pause : MonoBehaviour {
    public static bool isPaused;
    public GameObject audioManager;
    private AudioSource audio;
    private AudioSource pauseAudio;
    public AudioClip pause;

    public LevelManager lvlMan;
    private GameObject player;
    private characterMove charMove;
    [SerializeField]
    private GameObject PausePanel;
    [SerializeField]
    private GameObject btContinue;


    void Start () {
        player = gameManager.instance.Player;
        charMove = player.GetComponent<characterMove>();
        audio = audioManager.GetComponent<AudioSource>();
        pauseAudio = GetComponent<AudioSource>();
        lvlMan = FindObjectOfType<LevelManager>();
        
        isPaused = false;
        
    }

    void Update () {
        if (Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.Escape) ) {
            if (isPaused) {
                Resume();
            } else {
                Paused();
            }
        }

        if (EventSystem.current.currentSelectedGameObject == null) {
            EventSystem.current.SetSelectedGameObject(btContinue);
        }
    }

    void Resume () {
        Time.timeScale = 1f;
        isPaused = false;
        audio.Play();
        // The one-shot still sounds at timeScale 0, since AudioSource playback does not follow
        // Time.timeScale.
        pauseAudio.PlayOneShot(pause);
        PausePanel.SetActive(false);
        charMove.enabled = true;        
    }

    void Paused () {

        Time.timeScale = 0f;
        isPaused = true;
        audio.Pause();
        pauseAudio.PlayOneShot(pause);
        charMove.enabled = false;
        PausePanel.SetActive(true);
        EventSystem.current.SetSelectedGameObject(btContinue);

    }

    public void ContinueDemo () {
        if (isPaused) {
            Resume();
        }
    }

    public void ExitDemo () {
        // Time scale must be restored before leaving, or the next scene would start frozen.
        Time.timeScale = 1f;
        lvlMan.NextLvl("StartScreen");
    }
}
