using UnityEngine;

namespace AssetBundles
{
	// Holds a loaded asset bundle and counts how many references it has.
    public class LoadedAssetBundle
    {
        public AssetBundle m_AssetBundle;
        public int m_ReferencedCount;

        public LoadedAssetBundle(AssetBundle assetBundle)
        {
            m_AssetBundle = assetBundle;
            // Starts at 1 because the caller creating this entry holds the first reference.
            m_ReferencedCount = 1;
        }
    }

}
