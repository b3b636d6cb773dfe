/*
 * Downloads asset bundles by name from a base URL with WWW and keeps each finished one, with a
 * reference count, in a static table that load operations poll. Initialize must run first. It
 * clears every table, creates the object whose Update drives all progress, and queues the manifest
 * bundle. Each frame Update moves a finished download into the loaded table, or records its error,
 * then polls every queued operation and drops those whose Update returns false. An operation
 * starts its Unity request once GetLoadedAssetBundle returns its bundle, and stops waiting once
 * that call reports an error.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

namespace AssetBundles
{
	// Downloads asset bundles from the source URL, keeps the loaded ones and drives the load
	// operations in progress from its Update.
	public class AssetBundleManager : MonoBehaviour
	{
		// The manifest bundle is named after the folder the bundles were built into.
		const string MANIFEST_BUNDLE = "assetbundles";

		/// <summary>
		/// Bundle URLs are this prefix plus the bundle name, with no separator added, so the prefix
		/// must already end with one.
		/// </summary>
		static string m_BaseDownloadingURL = "";
		/// <summary>
		/// These tables are static and so shared by the whole program; Initialize replaces all of
		/// them with empty ones.
		/// </summary>
		static Dictionary<string, LoadedAssetBundle> m_LoadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();
		static Dictionary<string, WWW> m_DownloadingWWWs = new Dictionary<string, WWW>();
		static Dictionary<string, string> m_DownloadingErrors = new Dictionary<string, string>();
		static List<AssetBundleLoadOperation> m_InProgressOperations = new List<AssetBundleLoadOperation>();

		public static AssetBundleManifest AssetBundleManifestObject { get; set; }

		public static void SetSourceAssetBundleURL(string absolutePath)
		{
			m_BaseDownloadingURL = absolutePath;
		}

		// Makes the manager's object and starts loading the manifest; the bundle lists are new.
		public static AssetBundleLoadManifestOperation Initialize()
		{
			m_LoadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();
			m_DownloadingWWWs = new Dictionary<string, WWW>();
			m_DownloadingErrors = new Dictionary<string, string>();
			m_InProgressOperations = new List<AssetBundleLoadOperation>();
			AssetBundleManifestObject = null;

			// The new object's Update is the only thing that advances downloads and operations, so
			// without it nothing ever completes.
			new GameObject("AssetBundleManager", typeof(AssetBundleManager));

			// The manifest bundle's download is queued before the operation that waits for it, so
			// the operation's first poll already finds it downloading.
			LoadAssetBundle(MANIFEST_BUNDLE);
			var operation = new AssetBundleLoadManifestOperation(MANIFEST_BUNDLE, "AssetBundleManifest", typeof(AssetBundleManifest));
			m_InProgressOperations.Add(operation);
			return operation;
		}

		// The bundle, once downloaded; error is set when its download failed.
		public static LoadedAssetBundle GetLoadedAssetBundle(string assetBundleName, out string error)
		{
			// Both outputs can be null at once, which means the bundle is still downloading; an
			// error stays set until the same name is requested again or Initialize runs.
			m_DownloadingErrors.TryGetValue(assetBundleName, out error);
			LoadedAssetBundle bundle;
			m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle);
			return bundle;
		}

		// Downloads the bundle, then loads the scene from it.
		public static AssetBundleLoadOperation LoadLevelAsync(string assetBundleName, string levelName, bool isAdditive)
		{
			LoadAssetBundle(assetBundleName);
			var operation = new AssetBundleLoadLevelOperation(assetBundleName, levelName, isAdditive);
			m_InProgressOperations.Add(operation);
			return operation;
		}

		// A bundle already loaded or downloading gets one more reference instead of a second download.
		static void LoadAssetBundle(string assetBundleName)
		{
			LoadedAssetBundle bundle;
			if (m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle))
			{
				bundle.m_ReferencedCount++;
				return;
			}
			// A name still downloading is left as it is, so the existing download serves both
			// requests.
			if (m_DownloadingWWWs.ContainsKey(assetBundleName))
				return;

			// Clearing an earlier failure lets a new request download the bundle again instead of
			// reporting the old error.
			m_DownloadingErrors.Remove(assetBundleName);
			m_DownloadingWWWs.Add(assetBundleName, new WWW(m_BaseDownloadingURL + assetBundleName));
		}

		void Update()
		{
			// The loop runs over a copy because finished entries are removed from the dictionary
			// inside it.
			foreach (var download in new List<KeyValuePair<string, WWW>>(m_DownloadingWWWs))
			{
				WWW www = download.Value;
				// An error is checked before isDone, so a failed download is recorded as an error
				// and never enters the loaded table.
				if (www.error != null)
				{
					m_DownloadingErrors[download.Key] = string.Format("Failed downloading bundle {0} from {1}: {2}", download.Key, www.url, www.error);
					Debug.LogError(m_DownloadingErrors[download.Key]);
				}
				else if (www.isDone)
				{
					m_LoadedAssetBundles.Add(download.Key, new LoadedAssetBundle(www.assetBundle));
				}
				else
				{
					continue;
				}
				m_DownloadingWWWs.Remove(download.Key);
				www.Dispose();
			}

			// The index only advances when nothing is removed, so the element that shifts into
			// slot i is not skipped.
			for (int i = 0; i < m_InProgressOperations.Count;)
			{
				if (!m_InProgressOperations[i].Update())
					m_InProgressOperations.RemoveAt(i);
				else
					i++;
			}
		}
	}

	public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
	{
		protected string m_AssetBundleName;
		protected string m_AssetName;
		protected string m_DownloadingError;
		protected System.Type m_Type;
		protected AssetBundleRequest m_Request = null;

		public AssetBundleLoadAssetOperationFull(string bundleName, string assetName, System.Type type)
		{
			m_AssetBundleName = bundleName;
			m_AssetName = assetName;
			m_Type = type;
		}

		public override T GetAsset<T>()
		{
			if (m_Request != null && m_Request.isDone)
				return m_Request.asset as T;
			return null;
		}

		// Returns true while there is still something to do.
		public override bool Update()
		{
			// Once the request exists this returns false, and the manager drops the operation;
			// callers then follow progress through IsDone and GetAsset, not through the manager.
			if (m_Request != null)
				return false;

			LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(m_AssetBundleName, out m_DownloadingError);
			if (bundle != null)
			{
				m_Request = bundle.m_AssetBundle.LoadAssetAsync(m_AssetName, m_Type);
				return false;
			}
			// While the bundle is missing the operation keeps waiting (true) unless a download
			// error was reported, in which case it is dropped.
			return m_DownloadingError == null;
		}

		public override bool IsDone()
		{
			// A failed download counts as done, so a caller waiting on IsDone finishes; GetAsset
			// then gives null.
			if (m_Request == null && m_DownloadingError != null)
				return true;

			return m_Request != null && m_Request.isDone;
		}
	}

	public class AssetBundleLoadLevelOperation : AssetBundleLoadOperation
	{
		protected string m_AssetBundleName;
		protected string m_LevelName;
		protected bool m_IsAdditive;
		protected string m_DownloadingError;
		protected AsyncOperation m_Request;

		public AssetBundleLoadLevelOperation(string assetbundleName, string levelName, bool isAdditive)
		{
			m_AssetBundleName = assetbundleName;
			m_LevelName = levelName;
			m_IsAdditive = isAdditive;
		}

		public override bool Update()
		{
			if (m_Request != null)
				return false;

			LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(m_AssetBundleName, out m_DownloadingError);
			if (bundle != null)
			{
				// The scene is loaded by name through SceneManager once its bundle is there, added
				// to the open scenes or replacing them according to isAdditive.
				m_Request = SceneManager.LoadSceneAsync(m_LevelName, m_IsAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single);
				return false;
			}
			return m_DownloadingError == null;
		}

		public override bool IsDone()
		{
			if (m_Request == null && m_DownloadingError != null)
				return true;

			return m_Request != null && m_Request.isDone;
		}
	}
}
