// Stand-in for the Unity engine's camera, input, audio, animation, renderers, UI text, PlayerPrefs,
// Debug and Application: they keep state and print what the player would see. No rendering, no sound.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>Screen and world are one to one.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>A tap is Fire1 down and a began touch for one frame, then Fire1 up in the next.</summary>
    public static class Input
    {
        private static int tapState;

        public static Vector3 mousePosition;

        public static int touchCount => tapState == 1 ? 1 : 0;

        internal static void Tap(Vector3 position)
        {
            mousePosition = position;
            tapState = 1;
        }

        internal static void NextFrame() => tapState = tapState == 1 ? 2 : 0;

        public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && tapState == 1;

        public static bool GetButtonUp(string buttonName) => buttonName == "Fire1" && tapState == 2;

        public static Touch GetTouch(int index) => new Touch { phase = TouchPhase.Began, position = mousePosition };

        public static float GetAxis(string axisName) => 0f;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        public float volume = 1f;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Resources
    {
        /// <summary>Missing art and sound: a blank clip named after the path.</summary>
        public static Object Load(string path) => new AudioClip { name = path };
    }

    /// <summary>Keeps the state and the bools. A scene registers an event for a state or a parameter,
    /// a method called by name when that state plays or that parameter turns true, as a clip's
    /// animation event.</summary>
    public class Animator : Behaviour
    {
        public string[] eventKeys = new string[0];
        public MonoBehaviour[] eventTargets = new MonoBehaviour[0];
        public string[] eventMethods = new string[0];
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public string state { get; private set; }

        public void AddEvent(string stateOrParameter, MonoBehaviour target, string method)
        {
            eventKeys = eventKeys.Append(stateOrParameter).ToArray();
            eventTargets = eventTargets.Append(target).ToArray();
            eventMethods = eventMethods.Append(method).ToArray();
        }

        public void Play(string stateName)
        {
            state = stateName;
            Engine.Print(name + " plays " + stateName);
            Fire(stateName);
        }

        public void Play(string stateName, int layer, float normalizedTime) => Play(stateName);

        public bool GetBool(string parameter) => bools.TryGetValue(parameter, out bool value) && value;

        public void SetBool(string parameter, bool value)
        {
            bool was = GetBool(parameter);
            bools[parameter] = value;
            if (value && !was)
                Fire(parameter);
        }

        private void Fire(string key)
        {
            for (int i = 0; i < eventKeys.Length; i++)
                if (eventKeys[i] == key)
                    Engine.Send(eventTargets[i], eventMethods[i]);
        }
    }

    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1);
    }

    public class ParticleSystem : Component
    {
    }

    /// <summary>Ints kept in the file PlayerPrefs in the working folder, so they last from one start
    /// to the next.</summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs";
        private static Dictionary<string, int> values;

        private static Dictionary<string, int> Values() => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values().TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
            File.Delete(FileName);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message.ToString());
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.LoadLevel(name);

        public static void OpenURL(string url) => Engine.Print("open " + url);
    }
}

namespace UnityEngine.UI
{
    /// <summary>Prints NAME: TEXT when the text of an active label changes.</summary>
    public class Text : Component
    {
        private string shown;

        public string text
        {
            get => shown;
            set
            {
                if (value == shown)
                    return;
                shown = value;
                if (gameObject.inScene && !Engine.building && gameObject.activeInHierarchy)
                    Engine.Print(name + ": " + value);
            }
        }
    }
}
