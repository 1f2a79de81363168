// Stand-in for the Unity engine (not Unity): time, screen, input device, camera, application, log,
// Resources and scene loading, as the game's scripts use them.
using System;
using System.IO;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    /// <summary>A fixed frame of 1/60 s; deltaTime and time are scaled by timeScale.</summary>
    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime { get; private set; }

        public static float time { get; private set; }

        internal static void Advance()
        {
            deltaTime = timeScale / 60f;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = time = 0f;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Screen
    {
        public static int width = 720;
        public static int height = 1280;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // The fullscreen argument is ignored here; Unity also switches the window mode.
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum TouchPhase { Began }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>Device stand-in: a touch or a key press lasts one frame (Engine.Touch, Engine.Press).</summary>
    public static class Input
    {
        internal static Touch? touch;
        internal static KeyCode? key;

        public static int touchCount { get { return touch.HasValue ? 1 : 0; } }

        public static Touch GetTouch(int index) { return touch.Value; }

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key) { return Input.key == key; }
    }

    /// <summary>An orthographic camera looking at its own position.</summary>
    public class Camera : Component
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 center = transform.position;
            return new Vector3(center.x + (point.x - Screen.width / 2f) * unit, center.y + (point.y - Screen.height / 2f) * unit, point.z);
        }
    }

    public enum RuntimePlatform { IPhonePlayer, Android }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// A settable field here; in Unity, platform is a read-only property that reports the
        /// running device.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;

        /// <summary>Created on first use under Engine.dataFolder.</summary>
        public static string persistentDataPath
        {
            get { return Directory.CreateDirectory(Path.Combine(Path.GetFullPath(Engine.dataFolder), "files")).FullName; }
        }

        public static string dataPath { get { return Path.Combine(Path.GetFullPath(Engine.dataFolder), "Data"); } }

        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }

        public static NetworkReachability internetReachability
        {
            // Only these two values come back here, never ReachableViaCarrierDataNetwork, which
            // Unity reports on mobile data.
            get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        /// <summary>Sends OnApplicationQuit, then the host ends.</summary>
        public static void Quit()
        {
            Engine.SendAll("OnApplicationQuit");
            Engine.quit = true;
        }
    }

    /// <summary>Prints to the console.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogWarning(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.WriteLine(message); }

        public static void LogException(Exception exception) { Console.WriteLine(exception); }

        /// <summary>
        /// An empty body here; Unity clears its in-player developer console.
        /// </summary>
        public static void ClearDeveloperConsole() { }
    }

    public static class Resources
    {
        /// <summary>What the host registered under that path, else null.</summary>
        public static Object Load(string path)
        {
            Engine.resources.TryGetValue(path, out Object found);
            return found;
        }

        public static Object Load(string path, Type type)
        {
            Object found = Load(path);
            return type.IsInstanceOfType(found) ? found : null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static int activeScene;

        public static Scene GetActiveScene() { return new Scene { buildIndex = activeScene }; }

        /// <summary>Within a frame the scene loads at its end.</summary>
        public static void LoadScene(int sceneBuildIndex) { Engine.LoadScene(sceneBuildIndex); }
    }
}
