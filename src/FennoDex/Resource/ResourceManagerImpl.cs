using System.Collections;
using UnityEngine;

namespace FennoDex.Resource
{
    /// <summary>
    /// The coroutines that load bundles for ResourceManager: from the shipped StreamingAssets/res
    /// folder, or from bytes read off the download folder. Each load calls back once with the
    /// bundle, or with null when it failed.
    /// </summary>
    public class ResourceManagerImpl : MonoBehaviour
    {
        public delegate void LoadCallback(string bundleName, AssetBundle ab);

        public void loadFromStreamingAssets(string bundle, string fileName, LoadCallback callback)
        {
            StartCoroutine(loadFromStreamingAssetsAsync(bundle, fileName, callback));
        }

        public void loadAssetBundle(string bundle, byte[] data, LoadCallback callback)
        {
            StartCoroutine(loadAssetBundleAsync(bundle, data, callback));
        }

        private IEnumerator loadFromStreamingAssetsAsync(string bundle, string fileName, LoadCallback callback)
        {
            WWW www = new WWW("file://" + UnityEngine.Application.streamingAssetsPath + "/res/" + fileName);
            yield return www;
            if (www.error != null)
            {
                Debug.LogError("load bundle " + bundle + " failed: " + www.error);
                callback(bundle, null);
            }
            else
            {
                callback(bundle, www.assetBundle);
            }
        }

        private IEnumerator loadAssetBundleAsync(string bundle, byte[] data, LoadCallback callback)
        {
            yield return null;
            callback(bundle, AssetBundle.LoadFromMemory(data));
        }
    }
}
