// Stand-in for the Unity engine: time, logging, PlayerPrefs, the application and device,
// assets (blank placeholders), sound and animation (timed, silent), and WWW over HttpClient.
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime => time;
        public static float timeScale { get; set; } = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.Error.WriteLine("Exception: " + e);
    }

    public class UnityException : Exception { }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => System.Text.Json.JsonSerializer.Deserialize<T>(json, new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
    }

    /// <summary>Kept in memory; Save writes them to FilePath when the host has set one.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public static string FilePath;

        /// <summary>Reads the prefs a former run saved to this file, if any, and saves there from now on.</summary>
        public static void Load(string path)
        {
            FilePath = path;
            values.Clear();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
        }

        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key) => values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value.ToString();
        public static void DeleteAll() => values.Clear();

        public static void Save()
        {
            if (FilePath != null) File.WriteAllLines(FilePath, values.Select(kv => kv.Key + "\t" + kv.Value));
        }
    }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string identifier => "com.casino.game";
        public static void LoadLevel(string name) => Engine.RequestScene(name);
        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: " + url);

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.QuitRequested = true;
        }
    }

    public struct Resolution { public int width, height; }
    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen
    {
        public static Resolution currentResolution => new Resolution { width = 1280, height = 720 };
        public static int sleepTimeout { get; set; }
        public static void SetResolution(int width, int height, bool fullscreen) { }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.MachineName.ToLowerInvariant();
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("Handheld.Vibrate");
    }

    public class Texture2D : Object
    {
        byte[] data;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public int width { get; }
        public int height { get; }
        public byte[] EncodeToPNG() => data ?? new byte[0];
        public bool LoadImage(byte[] bytes) { data = bytes; return bytes.Length > 0; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect textureRect { get; private set; }
        public Vector2 pivot { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { texture = texture, textureRect = rect, pivot = pivot, name = texture?.name ?? "" };
    }

    public class AudioClip : Object { }

    /// <summary>Prefabs the host registered, else a blank placeholder of the type asked for (a texture when none is).</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (Engine.Assets.TryGetValue(path, out Object asset) && asset is T found) return found;
            Object blank = typeof(T) == typeof(Sprite) ? Sprite.Create(null, new Rect(), new Vector2())
                : typeof(T) == typeof(AudioClip) ? new AudioClip() : new Texture2D(1, 1);
            blank.name = path;
            return blank as T;
        }

        public static Object Load(string path) => Engine.Assets.TryGetValue(path, out Object asset) ? asset : Load<Texture2D>(path);
    }

    /// <summary>Plays nothing; isPlaying is true for the clip's length in game time.</summary>
    public class AudioSource : Behaviour
    {
        float until = -1;
        public AudioClip clip;
        public bool loop;
        public float length = 1f;
        public bool isPlaying => loop && until >= 0 || Time.time < until;
        public void Play() => until = Time.time + length;
        public void Stop() => until = -1;
    }

    /// <summary>A legacy animation: Play starts a clip by name (the default one when none is named) that lasts `length` seconds of game time.</summary>
    public class Animation : Behaviour
    {
        float until = -1;
        public List<string> clips = new List<string>();
        public float length = 1f;
        public string playing { get; private set; }
        public bool isPlaying => Time.time < until;
        public bool Play() => Play(clips.FirstOrDefault() ?? "");

        public bool Play(string clipName)
        {
            if (clips.Count > 0 && !clips.Contains(clipName)) return false;
            playing = clipName;
            until = Time.time + length;
            return true;
        }

        public void Stop() => until = -1;
    }

    public class Animator : Behaviour
    {
        public string state { get; private set; }
        public void Play(string stateName) => state = stateName;
    }

    public class Material { public Color color = Color.white; }
    public class Renderer : Component { public Material material = new Material(); }
    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider { }

    public class Camera : Behaviour
    {
        public static Camera main { get; } = new Camera();
        public Ray ScreenPointToRay(Vector3 position) => new Ray();
    }

    public static class Physics
    {
        /// <summary>Hits the collider of the object the host put under the pointer.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { collider = Input.Hovered()?.GetComponent<Collider>() };
            return hit.collider != null;
        }
    }

    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }

    /// <summary>
    /// A real HTTP request through HttpClient: GET, or a form POST; done when the answer or the failure is in.
    /// A host off this machine fails at once, as on an offline device, and nothing is sent.
    /// </summary>
    public sealed class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<(string text, string error)> request;

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            request = Fetch(url, form);
        }

        static async Task<(string, string)> Fetch(string url, WWWForm form)
        {
            if (!System.Uri.TryCreate(url, UriKind.Absolute, out System.Uri uri) || !OnThisMachine(uri.IdnHost)) return ("", "Cannot resolve destination host");
            try
            {
                HttpResponseMessage response = form == null ? await client.GetAsync(url)
                    : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                string body = await response.Content.ReadAsStringAsync();
                return response.IsSuccessStatusCode ? (body, null) : (body, (int)response.StatusCode + " " + response.ReasonPhrase);
            }
            catch (Exception e) { return ("", e.Message); }
        }

        /// <summary>Whether a host is this machine (localhost, 127.0.0.0/8 or ::1), told without a lookup; the SmartFox stand-in asks it too.</summary>
        internal static bool OnThisMachine(string host) => host == "localhost" || IPAddress.TryParse(host, out IPAddress address) && IPAddress.IsLoopback(address);

        public string url { get; }
        public bool isDone => request.IsCompleted;
        public string text => isDone ? request.Result.text : "";
        public string error => isDone ? request.Result.error : null;
        /// <summary>Nothing is held once the answer is in.</summary>
        public void Dispose() { }
    }

    public static class GUI
    {
        /// <summary>True in the frame the host presses the button with this label.</summary>
        public static bool Button(Rect position, string text) => Input.pressedLabel == text;
    }
}
