/*
 * Cycles a sprite renderer through the sprites of a list of frame objects, advancing one frame
 * every timeLoop seconds and wrapping back to the first.
 */
using UnityEngine;

public class ControlView : MonoBehaviour {
    [SerializeField]
    private GameObject[] frames;
    [SerializeField]
    private float timeLoop = 0.3f;

    private SpriteRenderer mainFrame;
    private float timer;
    private int totalFr;
    private int cur;
    void Start () {
        totalFr = frames.Length - 1;
        mainFrame = this.GetComponent<SpriteRenderer>();
    }
	
	
	void Update () {
        timer += Time.deltaTime;
        ShowFrame();
	}

    void ShowFrame () {
        // totalFr is the last index, so with one frame it is 0 and with none it is -1, and in both
        // cases the animation never runs.
        if (timer >= timeLoop && totalFr > 0){
            mainFrame.sprite = frames[cur].GetComponent<SpriteRenderer>().sprite;
            cur = cur == totalFr ? 0 : cur + 1;
            timer = 0f;
        }
    }
}
