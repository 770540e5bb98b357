/*
 * Runs the start screen and its settings page. Start restores the saved frame rate and quality,
 * locks the cursor and collects the StartSC and ConfigSC tagged objects. It fills the resolution
 * dropdown, syncs the FPS and graphics dropdowns, then hides the config group. Button and dropdown
 * callbacks switch groups or apply and save a setting. Update re-selects btStart whenever nothing
 * is selected, so keyboard or pad navigation keeps a focus.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class MainMenu : MonoBehaviour {
    

    [SerializeField]
    private GameObject btStart;
    private GameObject[] startList;
    private GameObject[] configList;

    [SerializeField]
    private Dropdown dpResolutions;
    private Dropdown dpSelect;
    private List<string> listRes = new List<string>();
    private Resolution[] resolutions;
    private int fpsSave;
    private int fpsIndex;
    private int qualitySave;

    void Start () {        
        // vSync is turned off because Application.targetFrameRate is ignored while vSyncCount is
        // above 0.
        QualitySettings.vSyncCount = 0;
        fpsIndex = PlayerPrefs.GetInt("FPS_index");
        // GetInt returns 0 for a missing key, so a first run falls back to 30 FPS; FPS_index and
        // QLT_play default to index 0 the same way.
        fpsSave = PlayerPrefs.GetInt("FPS_play") != 0 ? PlayerPrefs.GetInt("FPS_play") : 30;
        qualitySave = PlayerPrefs.GetInt("QLT_play");

        Application.targetFrameRate = fpsSave;
        QualitySettings.SetQualityLevel(qualitySave);
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;

        // Tag lookups find only active objects, so both groups must be active when the scene
        // opens; Start hides the config group afterwards.
        startList = GameObject.FindGameObjectsWithTag("StartSC");
        configList = GameObject.FindGameObjectsWithTag("ConfigSC");

        listRes.Clear();
        dpResolutions.ClearOptions();
        resolutions = Screen.resolutions;
        int cont = 0;
        int indexRes = 0;
        // Options are added in the same order as resolutions, so a dropdown index maps straight to
        // SetResolution. The initial selection is the last entry matching the current screen size,
        // since several refresh rates can share one size.
        foreach (Resolution item in resolutions) {
            listRes.Add(item.width.ToString() + " X " + item.height.ToString());
            if (item.width == Screen.currentResolution.width) {
                if (item.height == Screen.currentResolution.height) {
                    indexRes = cont;
                }
            }
            cont++;
        }
        dpResolutions.AddOptions(listRes);
        dpResolutions.value = indexRes;
        dpResolutions.RefreshShownValue();

        foreach (GameObject item in configList) {
            if (item.name == "dpFPS") {
                dpSelect = item.GetComponent<Dropdown>();
                dpSelect.value = fpsIndex;
                dpSelect.RefreshShownValue();
            } else if (item.name == "dpGraphics") {
                dpSelect = item.GetComponent<Dropdown>();
                dpSelect.value = qualitySave;
                dpSelect.RefreshShownValue();
            }
            item.SetActive(false);
        }
    }


    void Update () {
        if (EventSystem.current.currentSelectedGameObject == null) {
            EventSystem.current.SetSelectedGameObject(btStart);
        }
    }

    //START BUTTON
    public void GameStart () {
        // Loads the scene that follows this one in the build order.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void GameQuit () {
        Application.Quit();
    }

    public void GameConfig () {
        Change2Config();
    }

    public void GameBack(){
        Change2Main();
    }

    //CONFIG
    public void GhSettings (int indexGH) {
        QualitySettings.SetQualityLevel(indexGH);
        PlayerPrefs.SetInt("QLT_play", indexGH);
    }

    public void FPS_Settings (int set1) {
        SetValueFPS(set1);
    }

    public void ResolutionSettings (int select) {

        SetResolution(select);
    }

    /// <summary>
    /// Dropdown indexes 0, 1, 2 and 3 give 30, 60, 120 and 144 FPS, and anything else gives 30.
    /// Both the index and the rate are saved so Start can restore the dropdown and the frame rate.
    /// </summary>
    void SetValueFPS (int fpsVal) {
        int setFPS = 0;
        QualitySettings.vSyncCount = 0;
        switch (fpsVal) {
            case 0:
                setFPS = 30;
                break;
            case 1:
                setFPS = 60;
                break;

            case 2:
                setFPS = 120;
                break;
            case 3:
                setFPS = 144;
                break;
            default:
                setFPS = 30;
                break;
        }
        Application.targetFrameRate = setFPS;
        PlayerPrefs.SetInt("FPS_index", fpsVal);
        PlayerPrefs.SetInt("FPS_play", Application.targetFrameRate);
    }

    void SetResolution (int indexRes) {
        Resolution res = resolutions[indexRes];
        Screen.SetResolution(res.width, res.height, Screen.fullScreen);
    }

    void Change2Main () {
        foreach (GameObject items in startList) {
            items.SetActive(true);
        }

        foreach (GameObject items in configList) {
            items.SetActive(false);
        }

        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        EventSystem.current.SetSelectedGameObject(btStart);
    }

    /// <summary>
    /// Showing the config group also frees the cursor so the dropdowns can be used with the mouse.
    /// </summary>
    void Change2Config () {

        foreach (GameObject items in startList) {
            items.SetActive(false);
        }

        foreach (GameObject items in configList) {
            items.SetActive(true);
        }

        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }
}
