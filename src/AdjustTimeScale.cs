/*
 * Scrolling the mouse wheel steps Unity's global time scale by 0.1, rescales the physics step to
 * match, and shows the rounded scale on the attached text label.
 */
using System;
using UnityEngine;
using TMPro;

public class AdjustTimeScale : MonoBehaviour {
    private TextMeshProUGUI textMesh;

    private void Start() {
        textMesh = GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetAxis("Mouse ScrollWheel") > 0f) {
            if (Time.timeScale < 1f)
                Time.timeScale += 0.1f;

            // This keeps the physics step proportional to the scale: a scale of 0.5 gives 0.02 ×
            // 0.5 = 0.01.
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
            if (textMesh != null) {
                textMesh.text = "Time Scale : " + Math.Round(Time.timeScale, 2);
            }
        }
        else if (Input.GetAxis("Mouse ScrollWheel") < 0f) {
            // From 0.2, one step down gives about 0.1; below 0.2 it stops lowering.
            if (Time.timeScale >= 0.2f)
                Time.timeScale -= 0.1f;

            Time.fixedDeltaTime = 0.02f * Time.timeScale;
            if (textMesh != null) {
                textMesh.text = "Time Scale : " + Math.Round(Time.timeScale, 2);
            }
        }
    }

    private void OnApplicationQuit() {
        Time.timeScale = 1.0f;
        Time.fixedDeltaTime = 0.02f;
    }
}
