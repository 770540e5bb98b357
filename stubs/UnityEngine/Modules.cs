// A stand-in for the Unity engine, not Unity's code: the UI, navigation, video, event system, scene
// manager, events and TextMesh Pro types that the scripts use, as plain state.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Behaviour { public float value; }
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { public Color color; }

    public class Dropdown : Behaviour
    {
        public List<string> options = new List<string>();
        /// <summary>
        /// A plain field here, while Unity's value setter clamps to the option range and raises
        /// onValueChanged.
        /// </summary>
        public int value;
        public void ClearOptions() => options.Clear();
        public void AddOptions(List<string> entries) => options.AddRange(entries);
        /// <summary>
        /// Empty here, while Unity redraws the caption for the selected option.
        /// </summary>
        public void RefreshShownValue() { }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Holds its destination; it does not move the object.</summary>
    public class NavMeshAgent : Behaviour
    {
        public bool isStopped;
        public Vector3 destination;
        /// <summary>
        /// Straight-line distance here, where Unity measures along the path; SetDestination below
        /// also always reports success.
        /// </summary>
        public float remainingDistance => Vector3.Distance(transform.position, destination);
        public bool SetDestination(Vector3 target) { destination = target; return true; }
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object { public double length; }

    public class VideoPlayer : Behaviour
    {
        public VideoClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; private set; }
        public EventSystem() { current = this; }
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public enum LoadSceneMode { Single }

    /// <summary>A load happens at the end of the frame.</summary>
    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        internal static void Loaded(Scene scene) => sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        public static Scene GetActiveScene() => Host.scene;
        public static void LoadScene(string sceneName) => Host.LoadScene(sceneName);
        public static void LoadScene(int sceneBuildIndex) => Host.LoadScene(Host.SceneAt(sceneBuildIndex));
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour { public string text = ""; }
}
