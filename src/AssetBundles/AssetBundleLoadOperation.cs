using UnityEngine;
using System.Collections;

namespace AssetBundles
{
	// Base class for all asset bundle load operations.
	// This is an abstract class you inherit from to create different load operations.
	// AssetBundleManager has a queue where it stores the load operations.
	// It updates one operation at a time until it's done.
    public abstract class AssetBundleLoadOperation : IEnumerator
    {
		// Update the load operation.
        public abstract bool Update();

		// Is the load operation done?
        public abstract bool IsDone();

		// Load coroutine.
        public object Current
        {
            // A null Current makes a coroutine that yields this operation check it again on the
            // next frame.
            get
            {
                return null;
            }
        }

		// Move coroutine ahead
        public bool MoveNext()
        {
            // A coroutine yielding this operation resumes only once IsDone is true. MoveNext never
            // calls Update, so something else must drive Update.
            return !IsDone();
        }

		// Reset coroutine
        public void Reset()
        {
        }
    }

    public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
    {
        public abstract T GetAsset<T>() where T : Object;
    }

    /// <summary>
    /// Created already complete: IsDone is always true and Update reports nothing left to do, so a
    /// yield on it returns at once.
    /// </summary>
    public class AssetBundleLoadAssetOperationSimulation : AssetBundleLoadAssetOperation
    {
        private Object m_SimulatedObject;

        public AssetBundleLoadAssetOperationSimulation(Object simulatedObject)
        {
            m_SimulatedObject = simulatedObject;
        }

        public override T GetAsset<T>()
        {
            // Returns null when the stored object is not a T.
            return m_SimulatedObject as T;
        }

        public override bool Update()
        {
            return false;
        }

        public override bool IsDone()
        {
            return true;
        }
    }

    public class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperationFull
    {
        public AssetBundleLoadManifestOperation(string bundleName, string assetName, System.Type type)
            : base(bundleName, assetName, type)
        {
        }

        /// <summary>
        /// Returns true while loading and false once finished. The manifest is published only when
        /// the request has completed.
        /// </summary>
        public override bool Update()
        {
            // Advances the underlying load before its request is checked below.
            base.Update();

            if (m_Request != null && m_Request.isDone)
            {
                AssetBundleManager.AssetBundleManifestObject = GetAsset<AssetBundleManifest>();
                return false;
            }
            else
                return true;
        }
    }
}
