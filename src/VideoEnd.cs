/*
 * Plays the ending video or shows credits, chosen by the showVideo PlayerPref read in Awake. With
 * the video, the credits stay hidden until the clip's length has passed. After 6.5 seconds of
 * credits, the start screen loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class VideoEnd : MonoBehaviour
{
    private VideoPlayer video;
    private float timer;
    private GameObject credits1;
    private GameObject credits2;
    private bool showVideo;

    void Awake(){
        showVideo = PlayerPrefs.GetString("showVideo") == "SETMC";
    }

    void Start () {
        credits1 = GameObject.Find("Credit1");
        credits2 = GameObject.Find("Credit2");
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        video = GetComponent<VideoPlayer>();
        if (showVideo) {
            credits1.SetActive(false);
            credits2.SetActive(false);
            video.Play();
        }else {
            credits1.SetActive(true);
            credits2.SetActive(true);
        }
    }

    void Update () {
        timer += Time.deltaTime;
        if (showVideo && timer > video.clip.length) {
            video.Stop();
            credits1.SetActive(true);
            credits2.SetActive(true);
            showVideo = false;
            // Resetting timer here gives the credits their full 6.5 seconds after the video ends.
            timer = 0f;
        } else if (!showVideo && timer > 6.5f) {
             SceneManager.LoadScene("StartScreen");
        }
    }
}
