// Stands in for the Unity engine's frame loop, clock, input, screen and application: the host's side.
using System.Linq;

namespace UnityEngine
{
    // the host runs the scene one frame a call, as Unity's player loop does
    public static class Engine
    {
        public static void Frame(float seconds, KeyCode key, params Touch[] touches)
        {
            Time.time += seconds;
            Input.key = key;
            Input.touches = touches;
            foreach (GameObject g in GameObject.live.ToArray())
            {
                foreach (MonoBehaviour b in g.behaviours.ToArray())
                {
                    if (g.active && b.awake && !b.destroyed)
                    {
                        b.Tick();
                    }
                }
            }
            Input.key = KeyCode.None;
            Input.touches = new Touch[0];
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        internal static KeyCode key;

        public static Touch[] touches { get; internal set; } = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static bool GetKeyDown(KeyCode code)
        {
            return key == code;
        }

        // touches stand in for the mouse, as on Android
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && touches.Length > 0;
        }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;

        public static void SetResolution(int w, int h, bool fullscreen)
        {
            width = w;
            height = h;
        }
    }

    public static class Application
    {
        public static bool quitted; // for the host: Quit was called
        public static string loadedLevel; // for the host: the level asked for

        public static void Quit()
        {
            quitted = true;
        }

        // loading another level ends this one's objects
        public static void LoadLevel(string name)
        {
            loadedLevel = name;
            foreach (GameObject g in GameObject.live.ToArray())
            {
                Object.Destroy(g);
            }
        }
    }
}
