/*
 * Checks the StartScreen menu: its defaults when nothing is saved, the buttons that swap the main
 * buttons for the settings dropdowns, and how each dropdown choice is applied, stored in
 * PlayerPrefs and read back when the scene loads again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void MainMenuOpensWithDefaultsWhenNothingIsSaved()
    {
        Start();
        // With nothing saved, the menu sets 30 fps, quality 0, no vSync and a hidden, locked
        // cursor, and it selects resolution entry 2, 1920 X 1080.
        Assert.Equal(30, Application.targetFrameRate);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.Equal(0, QualitySettings.vSyncCount);
        Assert.False(Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        var resolutions = Get<Dropdown>("dpResolutions");
        Assert.Equal(new[] { "1280 X 720", "1600 X 900", "1920 X 1080" }, resolutions.options);
        Assert.Equal(2, resolutions.value);
        Assert.Equal(0, Get<Dropdown>("dpFPS").value);
        foreach (var name in new[] { "dpFPS", "dpGraphics", "dpResolutions", "btBack" }) Assert.False(Go(name).activeSelf);
        // Clearing the UI selection checks that the menu returns focus to btStart within 0.02 s.
        EventSystem.current.SetSelectedGameObject(null);
        Do("wait 0.02");
        Assert.Same(Go("btStart"), EventSystem.current.currentSelectedGameObject);
    }

    [Fact]
    public void MenuButtonsSwitchPanelsStartTheLevelAndQuit()
    {
        Start();
        // GameConfig shows the settings and frees the cursor, and GameBack reverses both.
        Do("send Menu GameConfig");
        Assert.True(Go("dpFPS").activeSelf);
        Assert.False(Go("btStart").activeSelf);
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Do("send Menu GameBack");
        Assert.False(Go("dpFPS").activeSelf);
        Assert.True(Go("btStart").activeSelf);
        Assert.False(Cursor.visible);
        Do("send Menu GameStart", "wait 0.05");
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);

        Start();
        Do("send Menu GameQuit");
        Assert.True(Host.Quitting);
    }

    [Fact]
    public void MenuSettingsAreAppliedSavedAndShownAtTheNextStart()
    {
        Start();
        Do("send Menu GhSettings 2", "send Menu FPS_Settings 1", "send Menu ResolutionSettings 0");
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(1280, Screen.currentResolution.width);
        Assert.Equal(720, Screen.currentResolution.height);

        // The runtime values are reset by hand before reloading, so the checks below pass only if
        // the scene applies the stored settings again.
        QualitySettings.SetQualityLevel(0);
        Application.targetFrameRate = 30;
        SceneManager.LoadScene("StartScreen");
        Do("wait 0.05");
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(1, Get<Dropdown>("dpFPS").value);
        Assert.Equal(2, Get<Dropdown>("dpGraphics").value);
        Assert.Equal(0, Get<Dropdown>("dpResolutions").value);
    }

    /// <summary>
    /// Entries 0 to 3 map to 30, 60, 120 and 144 fps. Any other index, such as 7, falls back to 30,
    /// while FPS_index still stores the raw entry.
    /// </summary>
    [Theory]
    [InlineData(0, 30)]
    [InlineData(1, 60)]
    [InlineData(2, 120)]
    [InlineData(3, 144)]
    [InlineData(7, 30)]
    public void FpsEntriesMapToFrameRatesAndUnknownOnesToThirty(int entry, int fps)
    {
        Start();
        Do("send Menu FPS_Settings " + entry);
        Assert.Equal(fps, Application.targetFrameRate);
        Assert.Equal(fps, PlayerPrefs.GetInt("FPS_play"));
        Assert.Equal(entry, PlayerPrefs.GetInt("FPS_index"));
    }
}
