// Stand-in for Unity's engine services: time, input, screen, application, scenes, player prefs, resources,
// output, physics queries, camera, rendering and audio components, as far as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public enum KeyCode { None, Escape, Space, Return, Alpha1, Alpha2 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static bool GetKey(string name) => Host.Keys.Contains(name.ToLowerInvariant());
        public static bool GetKey(KeyCode key) => GetKey(key.ToString().Replace("Alpha", ""));
        /// <summary>
        /// Only button 0 can ever report a press in this stub; any other button gives false,
        /// whereas Unity reports presses of the right and middle buttons as 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Host.MouseDown;
        public static Vector3 mousePosition => Host.MousePosition;
        public static Vector3 acceleration => Host.Acceleration;
        public static Touch[] touches => Host.Touches.ToArray();
        public static int touchCount => Host.Touches.Count;
        public static Touch GetTouch(int index) =>
            index < Host.Touches.Count ? Host.Touches[index] : throw new ArgumentException("Index out of bounds.");
        public static float GetAxis(string axisName) => Host.Axes.TryGetValue(axisName, out var v) ? v : 0;
    }

    public static class Application
    {
        internal static string dataPathOverride;

        public static string persistentDataPath
        {
            get
            {
                string path = dataPathOverride ?? Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cannon-game");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static int loadedLevel => Array.IndexOf(Host.BuildOrder, Host.SceneName);
        public static string loadedLevelName => Host.SceneName;
        public static void LoadLevel(string name) => Host.RequestScene(name);
        public static void LoadLevel(int index) => Host.RequestScene(Host.BuildOrder[index]);
        /// <summary>
        /// Only prints the URL through Host.Print, unlike Unity, which opens it in the system
        /// browser.
        /// </summary>
        public static void OpenURL(string url) => Host.Print("OpenURL " + url);
        public static void Quit() => Host.QuitRequested = true;
    }

    public static class PlayerPrefs
    {
        class Store { public Dictionary<string, int> ints { get; set; } = new(); public Dictionary<string, string> strings { get; set; } = new(); }
        static Store store;
        static string File => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        static Store Data => store ??= System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Store>(System.IO.File.ReadAllText(File)) : new Store();
        internal static void Reload() => store = null;
        static void Save() => System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Data));

        public static bool HasKey(string key) => Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Data.ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) { Data.strings.Remove(key); Data.ints[key] = value; Save(); }
        public static void SetString(string key, string value) { Data.ints.Remove(key); Data.strings[key] = value; Save(); }
        public static IEnumerable<string> All => Data.ints.Select(p => p.Key + " = " + p.Value).Concat(Data.strings.Select(p => p.Key + " = \"" + p.Value + "\"")).OrderBy(s => s, StringComparer.Ordinal);
    }

    public static class Resources
    {
        static Dictionary<(string, Type), Object> assets = new Dictionary<(string, Type), Object>();
        internal static void Clear() => assets.Clear();

        public static Object Load(string path) => Host.LoadPrefab(path);

        // Missing art: a blank placeholder named after its path.
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance == typeof(GameObject)) return Host.LoadPrefab(path);
            if (assets.TryGetValue((path, systemTypeInstance), out var a)) return a;
            Object asset = systemTypeInstance == typeof(Texture) || systemTypeInstance == typeof(Texture2D) ? new Texture2D()
                : systemTypeInstance == typeof(Material) ? new Material()
                : systemTypeInstance == typeof(Sprite) ? new Sprite()
                : systemTypeInstance == typeof(AudioClip) ? new AudioClip() : null;
            if (asset == null) return null;
            asset.name = path;
            return assets[(path, systemTypeInstance)] = asset;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print(message == null ? "Null" : message.ToString());
        /// <summary>
        /// Draws nothing in this stub; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public class Texture : Object
    {
        /// <summary>
        /// Fixed at 64 for every texture in this stub, unlike Unity, where width and height report
        /// the texture's real pixel size.
        /// </summary>
        public int width => 64;
        public int height => 64;
    }

    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material;
        public Bounds bounds => new Bounds(transform.position, transform.localScale);
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component { }
    public class BoxCollider : Collider { }

    public struct ContactPoint { public Vector3 point; }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public bool isKinematic;
        // What was added, kept for the player and the tests (no physics runs here).
        public Vector3 addedForce;
        /// <summary>
        /// The mode is ignored and forces simply add up, whereas Unity applies them to the body's
        /// motion scaled according to the ForceMode.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => addedForce += force;
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
    }

    public class Joint : Component
    {
        public Rigidbody connectedBody;
        public float breakForce = float.PositiveInfinity;
    }

    public class FixedJoint : Joint { }

    public static class Physics
    {
        // The object that the player has put under the pointer is hit; nothing else is.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            var target = Host.Pointed;
            var collider = target && target.activeInHierarchy ? target.GetComponent<Collider>() : null;
            hitInfo = new RaycastHit { collider = collider, point = collider ? target.transform.position : Vector3.zero };
            return collider;
        }
    }

    public class Camera : Behaviour
    {
        const float PixelSize = 0.01f;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);

        /// <summary>
        /// The screen position is ignored and the ray always runs from the camera along its forward
        /// axis, unlike Unity, which casts the ray through the given screen point.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.forward);

        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position
            + transform.right * ((position.x - Screen.width / 2f) * PixelSize)
            + transform.up * ((position.y - Screen.height / 2f) * PixelSize)
            + transform.forward * position.z;

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var d = position - transform.position;
            return new Vector3(Vector3.Dot(d, transform.right) / PixelSize + Screen.width / 2f,
                Vector3.Dot(d, transform.up) / PixelSize + Screen.height / 2f, Vector3.Dot(d, transform.forward));
        }
    }

    public static class Shader
    {
        static Dictionary<string, float> floats = new Dictionary<string, float>();
        static Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        internal static void Clear() { floats.Clear(); textures.Clear(); }
        public static void SetGlobalFloat(string name, float value) => floats[name] = value;
        public static float GetGlobalFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
        public static void SetGlobalTexture(string name, Texture value) => textures[name] = value;
        public static Texture GetGlobalTexture(string name) => textures.TryGetValue(name, out var v) ? v : null;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        // What was played, kept for the player and the tests.
        public List<string> played = new List<string>();
        public void PlayOneShot(AudioClip clip) => played.Add(clip ? clip.name : "(none)");
    }

    public class Animation : Behaviour
    {
        public List<string> played = new List<string>();
        public bool isPlaying { get; private set; }
        public bool Play(string animation) { played.Add(animation); return isPlaying = true; }
        public void Stop() => isPlaying = false;
    }

    public class GUIElement : Behaviour { }

    public class GUIText : GUIElement
    {
        public string text = "";
    }

    public class GUITexture : GUIElement
    {
        public Color color = Color.white;
        public Texture texture;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.RequestScene(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Host.SceneName };
    }
}
