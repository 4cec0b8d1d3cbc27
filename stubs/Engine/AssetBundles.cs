// Stand-in for the AssetBundleManager sample (AssetBundles): the bundles' list and the bundles are
// downloaded over HTTP from the source URL (GET url -> JSON array of names; GET url + name -> the
// bundle's bytes, which are not kept). For the game's loader: SetSourceAssetBundleURL(url), then
// Initialize() fills AssetBundleManifestObject with the list.
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

namespace AssetBundles
{
    public static class AssetBundleManager
    {
        static readonly HttpClient http = new HttpClient();
        static readonly HashSet<string> downloaded = new HashSet<string>();
        static string baseUrl;

        public static AssetBundleManifest AssetBundleManifestObject { get; private set; }

        public static void SetSourceAssetBundleURL(string url)
        {
            baseUrl = url;
        }

        /// <summary>Downloads the list of bundles into AssetBundleManifestObject.</summary>
        public static IEnumerator Initialize()
        {
            Task<string> task = http.GetStringAsync(baseUrl);
            while (!task.IsCompleted) yield return null;
            if (!task.IsCompletedSuccessfully)
            {
                Debug.LogError("[AssetBundleManager] " + baseUrl + ": " + task.Exception.GetBaseException().Message);
                yield break;
            }
            AssetBundleManifestObject = new AssetBundleManifest(JsonSerializer.Deserialize<string[]>(task.Result));
        }

        public static IEnumerator LoadAssetBundle(string assetBundleName)
        {
            Task<byte[]> task = http.GetByteArrayAsync(baseUrl + assetBundleName);
            while (!task.IsCompleted) yield return null;
            if (!task.IsCompletedSuccessfully)
            {
                Debug.LogError("[AssetBundleManager] " + assetBundleName + ": " + task.Exception.GetBaseException().Message);
                yield break;
            }
            downloaded.Add(assetBundleName);
        }

        public static bool IsAssetBundleDownloaded(string assetBundleName)
        {
            return downloaded.Contains(assetBundleName);
        }
    }
}
