/*
 * Plays whole-game scenarios through the Game helper. Each test starts a scene, feeds host
 * commands such as press, axis, touch, send and wait, and then reads components, Time settings and
 * the active scene. Time.timeScale, the active scene and the console streams are global, so these
 * tests depend on Game.cs turning off parallel runs. Several pairs of waits bracket a timer,
 * asserting once before it should fire and once after.
 */
using System;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Xunit;
using static Game;

public class GameTests
{
    [Fact]
    public void PauseStopsTheGameAndExitGoesToTheMenu()
    {
        Start("Level1");
        var music = Get<AudioSource>("AudioManager");
        // Pausing sets timeScale to 0, stops the music, shows the panel, disables movement and
        // plays the pause clip.
        Do("press P", "wait 0.01");
        Assert.Equal(0f, Time.timeScale);
        Assert.False(music.isPlaying);
        Assert.True(Go("PausePanel").activeSelf);
        Assert.False(Get<characterMove>("Player").enabled);
        Assert.Equal("pause", Get<AudioSource>("Pause").lastOneShot.name);
        // Escape undoes every pause effect, so each one is checked again.
        Do("press Escape", "wait 0.01");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(music.isPlaying);
        Assert.False(Go("PausePanel").activeSelf);
        Assert.True(Get<characterMove>("Player").enabled);
        // ContinueDemo and ExitDemo must both put timeScale back to 1, or StartScreen would
        // inherit a frozen clock.
        Do("press P", "wait 0.01", "send Pause ContinueDemo");
        Assert.Equal(1f, Time.timeScale);
        Do("press P", "wait 0.01", "send Pause ExitDemo", "wait 0.01");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("StartScreen", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ContinueWithoutPauseDoesNothing()
    {
        Start("Level1");
        // ContinueDemo while unpaused must not play the pause clip, so lastOneShot stays null.
        Do("send Pause ContinueDemo");
        Assert.Null(Get<AudioSource>("Pause").lastOneShot);
    }

    [Fact]
    public void ScrollWheelScalesTimeWithinItsBounds()
    {
        Start("Level1");
        // One step down takes timeScale from 1 to 0.9, and fixedDeltaTime is scaled with it: 0.02
        // × 0.9 = 0.018.
        Do("axis \"Mouse ScrollWheel\" -1", "wait 0.01");
        Assert.Equal(0.9f, Time.timeScale, 4);
        Assert.Equal(0.018f, Time.fixedDeltaTime, 4);
        Assert.Equal("Time Scale : 0.9", Get<TextMeshProUGUI>("TimeScale").text);
        // While the axis is held, further steps settle between 0.09 and 0.2 instead of reaching
        // zero; holding +1 tops out between 1 and 1.09.
        Do("wait 0.5");
        Assert.InRange(Time.timeScale, 0.09f, 0.2f);
        Do("axis \"Mouse ScrollWheel\" 1", "wait 0.5");
        Assert.InRange(Time.timeScale, 1f, 1.09f);
    }

    [Fact]
    public void EndOfInputQuitsTheGameAndRestoresTheTimeScale()
    {
        var output = new StringWriter();
        // The scripted input ends after the last wait, and running out of input is what makes
        // Program.Main quit.
        Console.SetIn(new StringReader("send Menu GameStart\nwait 0.1\naxis \"Mouse ScrollWheel\" -1\nwait 0.5\n"));
        Console.SetOut(output);
        Program.Main();
        Assert.True(Host.Quitting);
        // Time has been slowed, yet quitting must restore timeScale 1 and fixedDeltaTime 0.02 and
        // print the quit message last.
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0.02f, Time.fixedDeltaTime);
        Assert.EndsWith("game quit" + Environment.NewLine, output.ToString());
    }

    [Fact]
    public void UnhurtPlayerUnlocksTheVideoBeforeTheCredits()
    {
        Start("Level1");
        // Touching the wing pickup at full health enables the Easter1 sprite and sets the clue
        // text.
        Do("touch Player HealthWing_EE");
        Assert.True(Get<SpriteRenderer>("Easter1").enabled);
        Assert.Contains("desbloqueaste", Get<UnityEngine.UI.Text>("PauseClue").text);
        // The trigger disables movement at once. isDead follows 0.4 to 0.5 s later, the video
        // plays at 4 s, the credits appear when it stops at 8.1 s, and StartScreen loads between
        // 14.3 and 14.8 s.
        Do("touch Player FinalTrigger");
        Assert.False(Get<characterMove>("Player").enabled);
        Do("wait 0.4");
        Assert.False(Get<Animator>("Player").GetBool("isDead"));
        Do("wait 0.1");
        Assert.True(Get<Animator>("Player").GetBool("isDead"));
        Do("wait 3.5");
        Assert.Equal("DemoVideo", SceneManager.GetActiveScene().name);
        Assert.True(Get<VideoPlayer>("Video").isPlaying);
        Assert.False(Go("Credit1").activeSelf);
        Do("wait 4.1");
        Assert.False(Get<VideoPlayer>("Video").isPlaying);
        Assert.True(Go("Credit1").activeSelf && Go("Credit2").activeSelf);
        Do("wait 6.2");
        Assert.Equal("DemoVideo", SceneManager.GetActiveScene().name);
        Do("wait 0.5");
        Assert.Equal("StartScreen", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void HurtPlayerFailsTheEasterEggAndGetsOnlyCredits()
    {
        Start("Level1");
        // The 1.4 s wait outlasts the hurt cooldown at level start, so the hit costs health and
        // the wing shows EasterFail instead.
        Do("wait 1.4", "touch Player Enemy01Weapon", "touch Player HealthWing_EE");
        Assert.True(Get<SpriteRenderer>("EasterFail").enabled);
        Assert.False(Get<SpriteRenderer>("Easter1").enabled);
        // With the egg failed, 4 s after the trigger no video plays and the credits already show.
        Do("touch Player FinalTrigger", "wait 4");
        Assert.False(Get<VideoPlayer>("Video").isPlaying);
        Assert.True(Go("Credit1").activeSelf);
    }

    [Fact]
    public void TemporalPointLightsTheNpcs()
    {
        Start("Level1");
        Do("touch Player TemporalPoint");
        Assert.True(Get<Light>("NpcComplete").enabled);
        Assert.True(Get<Light>("NpcPlain").enabled);
        Assert.True(Get<ParticleSystem>("Magic").isPlaying);
        Assert.True(Get<Light>("Magic").enabled);
    }

    [Fact]
    public void SmallScriptsCycleFollowExpireAndDrop()
    {
        Start("Level1");
        var banner = Get<SpriteRenderer>("Banner");
        // The banner is expected to show Frame1, Frame2 and then Frame1 at 0.3, 0.6 and 1.2 s.
        Do("wait 0.3");
        Assert.Equal("Frame1", banner.sprite.name);
        Do("wait 0.3");
        Assert.Equal("Frame2", banner.sprite.name);
        Do("wait 0.6");
        Assert.Equal("Frame1", banner.sprite.name);

        // The Marker copies the player's x and y but keeps z at 0.
        Go("Player").transform.position = new Vector3(7f, 3f, 5f);
        Do("wait 0.05");
        Near(new Vector3(7f, 3f, 0f), Go("Marker").transform.position);

        // The knife flies right and is gone within 0.4 s. The arrow fired at the same moment still
        // exists at 0.95 s and is gone by 1.05 s.
        Do("send Player FireKnife", "send Archer FireArcher", "wait 0.3");
        Assert.True(Get<Rigidbody>("Knife(Clone)").velocity.x > 0f);
        Do("wait 0.1");
        Assert.Null(Go("Knife(Clone)"));
        Do("wait 0.55");
        Assert.NotNull(Go("Arrow(Clone)"));
        Do("wait 0.1");
        Assert.Null(Go("Arrow(Clone)"));
        // A knife that touches Enemy01 is destroyed on contact rather than at the end of its
        // lifetime.
        Do("send Player FireKnife", "touch Knife(Clone) Enemy01", "wait 0.01");
        Assert.Null(Go("Knife(Clone)"));

        Get<Dropitems>("Archer").Drop();
        Near(new Vector3(60f, 1f, 0f), Go("HealthItem(Clone)").transform.position);
    }

    [Fact]
    public void DataAssetsCanBeCreated()
    {
        // The ramp asset defaults to size 16 with overwriteExisting on, and a Readme keeps the
        // sections it is given.
        var ramp = ScriptableObject.CreateInstance<RampAsset>();
        Assert.Equal(16, ramp.size);
        Assert.True(ramp.overwriteExisting);
        var readme = ScriptableObject.CreateInstance<Readme>();
        readme.sections = new[] { new Readme.Section { heading = "Start" } };
        Assert.Equal("Start", readme.sections[0].heading);
    }
}
