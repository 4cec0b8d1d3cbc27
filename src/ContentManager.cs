/*
 * Loads every asset bundle listed in the loader's manifest at startup while a loading popup shows
 * progress, then loads the selected character's model. Initialize first waits for the
 * AssetBundleAssetsLoader to set itself up with the init data. It then runs initLoad once per
 * bundle, one after another, and closes the popup at the end.
 */
using AssetBundles;
using System.Collections;
using System.Collections.Generic;
using Talteno;
using Talteno.UI;
using UnityEngine;

[RequireComponent(typeof(AssetBundleAssetsLoader))]
public class ContentManager : Singleton<ContentManager>, IInitializable
{
    private LoadingPopup _loadingPopup;
    protected LoadingPopup loadingPopup
    {
        get
        {
            if (_loadingPopup == null)
            {
                _loadingPopup = PopupManager.Instance.GetPopup<LoadingPopup>();
            }

            return _loadingPopup;
        }
    }
    /// <summary>
    /// Awake subscribes OnProgress, which only logs, so any raise of this delegate is logged even
    /// with nothing else attached.
    /// </summary>
    public System.Action<string, float, int, int> OnProgressChange;

    private Dictionary<string, GameObject> m_charactersDictionary = new Dictionary<string, GameObject>();
    private Dictionary<string, AnimatorOverrideController> m_animatorOverrides = new Dictionary<string, AnimatorOverrideController>();

    private AssetBundleAssetsLoader _assetsLoader;

    protected AssetBundleAssetsLoader assetsLoader
    {
        get
        {
            if (_assetsLoader == null)
            {
                _assetsLoader = GetComponent<AssetBundleAssetsLoader>();
            }

            return _assetsLoader;
        }
    }

    private AnimatorOverrideController m_defaultAnimatorOverride;

    void Awake()
    {
        OnProgressChange += OnProgress;
    }

    void OnProgress(string assetName, float arg1, int arg2, int arg3)
    {
        Logger.Log(assetName, arg1, arg2, arg3);
    }

    public IEnumerator Initialize(ComInitDTO initData)
    {
        Logger.Log("[ContentManager] Initialization started.. ");

        yield return assetsLoader.Initialize(initData);

        var bundles = assetsLoader.manifest.GetAllAssetBundles();
        var variants = assetsLoader.manifest.GetAllAssetBundlesWithVariant();

        loadingPopup.Open();

        int i = 0;
        foreach (var bundle in bundles)
        {
            Logger.Log("=========== [" + bundle + "] ==========================");
            var assetData = new LoadingAssetData(bundle);
            i++;            
            // The float casts keep the fraction from truncating: with 4 bundles, the third pass
            // reports 3/4 = 0.75, 3, 4, whereas integer division would give 0 until the last
            // bundle. If the manifest lists no bundles, the popup opens and closes with no update.
            assetData.UpdateData((float) i/(float) bundles.Length, i, bundles.Length);

            loadingPopup.UpdateData(assetData);
            yield return StartCoroutine(initLoad(bundle));
        }


        ModelLoader.Load(GameData.characterData.selectedCharacter.id);
        
        loadingPopup.Close();
        yield return true;
    }

    public IEnumerator initLoad(string assetBundleName)
    {
        // The download coroutine is started but not yielded on. Instead the loop below polls
        // IsAssetBundleDownloaded every frame with no timeout, so this coroutine ends only once
        // the manager reports the bundle downloaded.
        StartCoroutine(AssetBundleManager.LoadAssetBundle(assetBundleName));

        while (!AssetBundleManager.IsAssetBundleDownloaded(assetBundleName))
        {
            yield return null;
        }
    }
}
