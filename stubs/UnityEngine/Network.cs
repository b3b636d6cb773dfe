// Stand-in for the Unity engine: WWW and asset bundles. An http(s) URL is read from the folder
// that the setting WWW_ROOT names (the URL's path below it); a bundle file lists its assets, one
// name a line.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private readonly string[] _lines;

        public WWW(string url)
        {
            this.url = url;
            string root = Environment.GetEnvironmentVariable("WWW_ROOT");
            var uri = new Uri(url);
            string file = string.IsNullOrEmpty(root) ? null : Path.Combine(root, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/'));
            if (file == null) error = "Cannot connect to destination host: WWW_ROOT is not set";
            else if (!File.Exists(file)) error = "404 Not Found: " + url;
            else _lines = File.ReadAllLines(file);
        }

        public string url { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return true; } }

        public AssetBundle assetBundle
        {
            get { return error == null ? new AssetBundle(_lines) { name = Path.GetFileName(new Uri(url).AbsolutePath) } : null; }
        }

        public void Dispose() { }
    }

    public class AssetBundle : Object
    {
        private readonly string[] _assets;

        internal AssetBundle(string[] assets) { _assets = assets.Select(a => a.Trim()).ToArray(); }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            Object asset = _assets.Contains(name) && typeof(Object).IsAssignableFrom(type) ? (Object)Activator.CreateInstance(type, true) : null;
            if (asset != null) asset.name = name;
            return new AssetBundleRequest { asset = asset, isDone = true };
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public class AssetBundleManifest : Object { }
}
