// Stand-in for the Unity engine: Resources (read from the Resources folder beside the build),
// assets, JsonUtility, Debug, rendering settings, colliders and canvases.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public class Material : Object { }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public static class LayerMask
    {
        /// <summary>
        /// Only "Default" maps to 0 here; any other name gives -1, whereas Unity also returns the
        /// indices of its other built-in layers and of the project's own layers.
        /// </summary>
        public static int NameToLayer(string layerName) { return layerName == "Default" ? 0 : -1; }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        /// <summary>.json gives a TextAsset, .mat a Material, .prefab a GameObject whose lines name its components.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).Name + ":" + path;
            if (cache.TryGetValue(key, out var hit)) return (T)hit;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string name = Path.GetFileName(path);
            Object asset = null;
            if (typeof(T) == typeof(TextAsset) && File.Exists(file + ".json"))
                asset = new TextAsset(File.ReadAllText(file + ".json")) { name = name };
            else if (typeof(T) == typeof(Material) && File.Exists(file + ".mat"))
                asset = new Material { name = name };
            else if (typeof(T) == typeof(GameObject) && File.Exists(file + ".prefab"))
                asset = LoadPrefab(name, File.ReadAllLines(file + ".prefab"));
            if (asset != null) cache[key] = asset;
            return (T)asset;
        }

        private static GameObject LoadPrefab(string name, string[] componentTypes)
        {
            Engine.assetMode = true;
            try
            {
                var go = new GameObject(name);
                foreach (string line in componentTypes.Select(l => l.Trim()).Where(l => l.Length > 0))
                {
                    Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(line)).FirstOrDefault(t => t != null);
                    if (type == null) Debug.LogError("Prefab " + name + ": unknown component " + line);
                    else go.AddComponent(type);
                }
                return go;
            }
            finally { Engine.assetMode = false; }
        }

        /// <summary>
        /// This unloads nothing and is done at once, whereas Unity frees unused assets over later
        /// frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// Unlike Unity's JsonUtility, this leaves private [SerializeField] fields unset and fills
        /// public properties.
        /// </summary>
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogFormat(string format, params object[] args) { Console.WriteLine(format, args); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
    }

    public class Collider : Component
    {
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        /// <summary>
        /// The rotation is ignored here, whereas Unity's bounds enclose the rotated box and so grow
        /// when the box is turned.
        /// </summary>
        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            return Engine.LoadScene(sceneName, mode == LoadSceneMode.Additive);
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) { return Engine.UnloadScene(sceneName); }
    }
}
