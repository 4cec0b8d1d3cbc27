// Stand-in for the Unity engine's core (UnityEngine): static services (Debug, Input, Screen, Application,
// PlayerPrefs in PlayerPrefs.json, Resources placeholders, JsonUtility, quality, utilities) and attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>The host types input in through these settable statics.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        /// <summary>Held mouse buttons (0 left, 1 right, 2 middle); "down" means held now but not in the last frame.</summary>
        public static readonly bool[] mouseButtons = new bool[3];
        internal static readonly bool[] previousMouseButtons = new bool[3];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButton(int button) => mouseButtons[button];
        public static bool GetMouseButtonDown(int button) => mouseButtons[button] && !previousMouseButtons[button];
        internal static void Reset()
        {
            mousePosition = Vector3.zero;
            touches = new Touch[0];
            Array.Clear(mouseButtons, 0, 3);
            Array.Clear(previousMouseButtons, 0, 3);
        }
    }

    public enum ScreenOrientation { LandscapeLeft }
    public struct Resolution { public int width; }

    public static class Screen
    {
        /// <summary>
        /// Settable fields, 1920 by 1080 until the host changes them, where Unity reports the
        /// actual window size.
        /// </summary>
        public static int width = 1920, height = 1080;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
        /// <summary>
        /// Only the width is filled, copied from Screen.width, while Unity reports the display's
        /// own resolution.
        /// </summary>
        public static Resolution currentResolution => new Resolution { width = width };
    }

    public enum NetworkReachability { }

    public static class Application
    {
        /// <summary>
        /// Fixed answers here: always playing and never in the editor, whatever the host does.
        /// </summary>
        public static bool isPlaying => true;
        public static bool isEditor => false;
        /// <summary>
        /// The first three parts of the assembly version, where Unity gives the version set in the
        /// player settings.
        /// </summary>
        public static string version => typeof(Application).Assembly.GetName().Version.ToString(3);
        /// <summary>No browser here: the URL is logged.</summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class SystemInfo
    {
        /// <summary>-1: this platform cannot report a battery.</summary>
        public static float batteryLevel => -1f;
    }

    public static class QualitySettings
    {
        internal static int level;
        /// <summary>
        /// Only stores the index; Unity also applies that level's settings.
        /// </summary>
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class ColorUtility
    {
        public static string ToHtmlStringRGB(Color c)
        {
            Color32 c32 = c;
            return $"{c32.r:X2}{c32.g:X2}{c32.b:X2}";
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>Plain 2D math: the screen point in the rect's local space (the camera is not used).</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(screenPoint);
            return true;
        }
    }

    /// <summary>Kept in PlayerPrefs.json in the current working folder, written on every change.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, JsonElement> data;
        private static string FilePath => Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.json");

        private static Dictionary<string, JsonElement> Data
        {
            get
            {
                if (data == null)
                    data = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
                return data;
            }
        }

        private static void Set(string key, object value)
        {
            Data[key] = JsonSerializer.SerializeToElement(value);
            Save();
        }

        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteKey(string key) { if (Data.Remove(key)) Save(); }
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) =>
            Data.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) =>
            Data.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;
        public static string GetString(string key, string defaultValue = "") =>
            Data.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
    }

    /// <summary>No asset files: each path gives a blank placeholder of the asked type, the same one each time.</summary>
    public static class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        public static T Load<T>(string path) where T : Object
        {
            // A miss builds and caches a new placeholder, so Load never gives null here, unlike
            // Unity, which returns null for a path with no asset.
            if (!cache.TryGetValue((path, typeof(T)), out var o))
            {
                string name = path.Substring(path.LastIndexOf('/') + 1);
                if (typeof(ScriptableObject).IsAssignableFrom(typeof(T))) o = ScriptableObject.CreateInstance(typeof(T));
                else if (typeof(T) == typeof(GameObject)) o = GameObject.NewPrefab(name);
                else if (typeof(Component).IsAssignableFrom(typeof(T))) o = GameObject.NewPrefab(name).AddComponent(typeof(T));
                else o = (Object)Activator.CreateInstance(typeof(T), true);
                o.name = name;
                cache[(path, typeof(T))] = o;
            }
            return (T)o;
        }
    }

    /// <summary>Public fields and [SerializeField] private fields, as the engine's serializer sees them.</summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { FieldsOnly } }
        };

        private static void FieldsOnly(JsonTypeInfo info)
        {
            // Only object contracts are reshaped, so dictionaries and collections keep
            // System.Text.Json's handling and serialize even at top level, which Unity's
            // JsonUtility does not support.
            if (info.Kind != JsonTypeInfoKind.Object) return;
            info.Properties.Clear();
            for (var t = info.Type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Nested classes need no [Serializable] and readonly fields are kept, while
                    // Unity's serializer skips both.
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    var p = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
                    p.Get = f.GetValue;
                    p.Set = f.SetValue;
                    info.Properties.Add(p);
                }
        }

        public static string ToJson(object obj) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
    }

    [AttributeUsage(AttributeTargets.Field)] public abstract class PropertyAttribute : Attribute { }
    public sealed class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    public sealed class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    public sealed class SpaceAttribute : PropertyAttribute { }
    public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
}
