// Stand-in for the Unity engine (namespace UnityEngine): only the members the game's scripts call,
// each doing the plain thing. It is not Unity; Player.cs beside it is the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name = "";

        /// <summary>
        /// Only a component is removed, and it is removed at once; a GameObject passed here stays,
        /// unlike Unity, which destroys either kind at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component c && c.gameObject != null)
            {
                c.gameObject.components.Remove(c);
                Player.StopRoutines(c);
            }
        }

        public static Object Instantiate(Object original)
        {
            GameObject copy = new GameObject();
            // The copy gets new components of the same types with default fields, unlike Unity,
            // which also copies their field values.
            foreach (Component c in ((GameObject)original).components) copy.AddComponent(c.GetType());
            Player.objects.Add(copy);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform = new Transform();

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            Serializer.Defaults(c);
            components.Add(c);
            return c;
        }
    }

    /// <summary>Public fields as Unity's serializer leaves them: no null string, array, texture or skin.</summary>
    static class Serializer
    {
        internal static void Defaults(object target)
        {
            foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.GetValue(target) != null) continue;
                if (f.FieldType == typeof(string)) f.SetValue(target, "");
                else if (f.FieldType.IsArray && f.FieldType.GetArrayRank() == 1)
                    f.SetValue(target, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType == typeof(Texture2D)) f.SetValue(target, new Texture2D(32, 32) { name = f.Name });
                else if (f.FieldType == typeof(GUISkin)) f.SetValue(target, new GUISkin());
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        internal bool awoken, started;

        public T GetComponent<T>() where T : Component
        {
            return gameObject == null ? null : gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return gameObject.components.OfType<T>().ToArray();
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Player.StartRoutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Player.StopRoutines(this);
        }
    }

    public class Transform
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        public void SetParent(Transform p, bool worldPositionStays)
        {
            parent = p;
        }
    }

    public class Camera : Behaviour
    {
        public bool isOrthoGraphic;
        public float orthographicSize;
        public float fieldOfView;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public static class Time
    {
        /// <summary>Game time moves 0.1 s a frame.</summary>
        public static float deltaTime { get { return 0.1f; } }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed at 1024 by 768, unlike Unity, which reports the real screen size.
        /// </summary>
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
    }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public enum IMECompositionMode { Auto, On, Off }

    public static class Input
    {
        public static int touchCount { get { return 0; } }
        public static IMECompositionMode imeCompositionMode;

        public static Touch GetTouch(int index)
        {
            throw new ArgumentOutOfRangeException(nameof(index), "no touch screen");
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor, OSXPlayer, WindowsPlayer, OSXDashboardPlayer, WindowsWebPlayer, WindowsEditor,
        IPhonePlayer, Android, LinuxPlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool runInBackground;
        internal static bool quitCancelled;

        public static string persistentDataPath
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VocabTest");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void LoadLevel(string name)
        {
            Player.pendingScene = name;
        }

        public static void OpenURL(string url)
        {
            // Prints the link instead of opening a browser.
            Player.Print("-> open " + url);
        }

        public static void CancelQuit()
        {
            quitCancelled = true;
        }

        public static void Quit()
        {
            quitCancelled = false;
            Player.CallAll("OnApplicationQuit");
            // Any OnApplicationQuit handler that calls CancelQuit keeps the player running, as
            // selecttestSceneCode's handler does.
            if (!quitCancelled)
            {
                Player.Print("-> quit");
                Player.Ended = true;
            }
        }

        public static void CaptureScreenshot(string path)
        {
            // Writes the text screen's lines, not an image.
            File.WriteAllLines(path, Player.Screen);
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            // Prints a line instead of playing sound.
            if (clip != null) Player.Print("-> play " + clip.name + " (" + clip.length + " s)");
        }
    }

    public static class Resources
    {
        /// <summary>The file Resources/path.* next to the running program, or null.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            // Only .txt and .wav files are found. A clip's length is its data chunk's size divided
            // by the byte rate in the fmt header, so 88200 bytes at 44100 bytes a second give 2 s.
            if (File.Exists(file + ".txt")) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ".txt") };
            if (!File.Exists(file + ".wav")) return null;
            byte[] wav = File.ReadAllBytes(file + ".wav");
            int byteRate = BitConverter.ToInt32(wav, 28);
            int pos = 12;
            while (pos + 8 <= wav.Length && System.Text.Encoding.ASCII.GetString(wav, pos, 4) != "data")
                pos += 8 + BitConverter.ToInt32(wav, pos + 4);
            int size = pos + 8 <= wav.Length ? BitConverter.ToInt32(wav, pos + 4) : 0;
            return new AudioClip { name = Path.GetFileName(path), length = (float)size / byteRate };
        }
    }

    /// <summary>Kept in a file under Application.persistentDataPath, so they last from one run to the next.</summary>
    public static class PlayerPrefs
    {
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Read()
        {
            return File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();
        }

        static void Change(Action<Dictionary<string, string>> change)
        {
            Dictionary<string, string> prefs = Read();
            change(prefs);
            // Every change rewrites the file at once, where Unity writes its prefs on quit or on
            // Save.
            File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
        }

        public static string GetString(string key)
        {
            string value;
            return Read().TryGetValue(key, out value) ? value : "";
        }

        public static int GetInt(string key)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : 0;
        }

        public static void SetString(string key, string value) { Change(p => p[key] = value); }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
        public static void DeleteKey(string key) { Change(p => p.Remove(key)); }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    /// <summary>Posts the form in its constructor and waits for the answer; the http_proxy setting is honoured.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public string text = "";
        public string error;

        public WWW(string url, WWWForm form)
        {
            try
            {
                // The post blocks the caller for up to 10 s, so a coroutine that yields on it
                // finds it already done, unlike Unity's WWW, which loads in the background.
                HttpResponseMessage answer = client.PostAsync(url, new FormUrlEncodedContent(form.fields)).GetAwaiter().GetResult();
                text = answer.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        /// <summary>
        /// Keeps the array it is given instead of copying it, and Apply does nothing.
        /// </summary>
        public void SetPixels(Color[] colors) { pixels = colors; }
        public void Apply() { }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1f) { }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>An int from min up to max, max excluded.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }
    }
}
