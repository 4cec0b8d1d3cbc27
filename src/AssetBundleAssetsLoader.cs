using System.Collections;
using AssetBundles;
using UnityEngine;

/// <summary>
/// Points the AssetBundleManager at the server's bundles and reads their list (the manifest).
/// </summary>
public class AssetBundleAssetsLoader : MonoBehaviour
{
    public AssetBundleManifest manifest;

    public IEnumerator Initialize(ComInitDTO initData)
    {
        AssetBundleManager.SetSourceAssetBundleURL(ServerConfig.UrlAssetBundles);
        yield return AssetBundleManager.Initialize();
        manifest = AssetBundleManager.AssetBundleManifestObject;
    }
}
