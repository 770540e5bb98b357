using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game from the example's own scenes and hands in the example host's commands.</summary>
static class Game
{
    /// <summary>Starts the game at the menu; Level1 is reached through its Start button, any other scene by name.</summary>
    public static void Start(string scene = "StartScreen")
    {
        Host.Start(Scenes.Order, Scenes.Build);
        if (scene == "Level1") Do("send Menu GameStart");
        else if (scene != "StartScreen") SceneManager.LoadScene(scene);
        Do("wait 0.05");
    }

    public static void Do(params string[] commands)
    {
        foreach (var c in commands) Program.Run(c);
    }

    public static GameObject Go(string name) => Host.Named(name);
    public static T Get<T>(string name) => Host.Named(name).GetComponent<T>();
    public static int Count(string name) => Host.Live().Count(g => g.name == name);

    public static void Near(Vector3 expected, Vector3 actual) => Assert.True(expected == actual, $"{expected} != {actual}");

    public static T Field<T>(object o, string name) => (T)Scenes.Field(o, name).GetValue(o);
}
