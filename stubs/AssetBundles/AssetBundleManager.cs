// Stand-in for the AssetBundles manager scripts: a bundle is a folder on the servers' stand-in, named with its files in a plain list.
//
// The list is <url><platform>/bundles.txt, one bundle a line: "<bundle name>: <file>, <file>, ..."
// (blank lines and lines starting with '#' are skipped). Each file is fetched from <url><platform>/<bundle name>/<file>.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace AssetBundles
{
    public class LoadedAssetBundle
    {
        public AssetBundle m_AssetBundle;
        public LoadedAssetBundle(AssetBundle assetBundle) { m_AssetBundle = assetBundle; }
    }

    // A bundle made of the files listed for it: every file is an asset named after the file without extension.
    public class FolderAssetBundle : AssetBundle
    {
        public readonly string[] files;

        public FolderAssetBundle(string bundleName, string[] files)
        {
            name = bundleName;
            this.files = files;
        }

        public override T[] LoadAllAssets<T>()
        {
            return files.Select(f => Path.GetFileNameWithoutExtension(f)).Select(n =>
                typeof(T) == typeof(AudioClip) ? (T)(UnityEngine.Object)new AudioClip { name = n } : LoadAsset<T>(n)).ToArray();
        }
    }

    public abstract class AssetBundleLoadOperation : IEnumerator
    {
        public object Current { get { return null; } }
        public bool MoveNext() { return !IsDone(); }
        public void Reset() { }
        public abstract bool IsDone();
    }

    // The manifest needs no loading here: the bundle list is read by LoadingManifestAssetBundles.
    public class AssetBundleLoadManifestOperation : AssetBundleLoadOperation
    {
        public override bool IsDone() { return true; }
    }

    public static class Utility
    {
        public const string ListFile = "bundles.txt";
        public static string GetPlatformName() { return "Android"; }
    }

    public class AssetBundleManager : MonoBehaviour
    {
        static string baseDownloadingURL = "";
        // The hidden manager object: it runs the downloads and holds what they loaded (gone with it on Engine.Reset).
        static AssetBundleManager runner;

        readonly Dictionary<string, LoadedAssetBundle> loaded = new Dictionary<string, LoadedAssetBundle>();
        readonly Dictionary<string, string> errors = new Dictionary<string, string>();


        public static void SetSourceAssetBundleDirectory(string relativePath) { }

        public static void SetSourceAssetBundleURL(string absolutePath)
        {
            if (!absolutePath.EndsWith("/")) absolutePath += "/";
            baseDownloadingURL = absolutePath + Utility.GetPlatformName() + "/";
        }

        public static AssetBundleLoadManifestOperation Initialize()
        {
            Runner();
            return new AssetBundleLoadManifestOperation();
        }

        static AssetBundleManager Runner()
        {
            if (runner == null)
            {
                var go = new GameObject("AssetBundleManager");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<AssetBundleManager>();
            }
            return runner;
        }

        public static LoadedAssetBundle GetLoadedAssetBundle(string assetBundleName, out string error)
        {
            error = null;
            if (runner == null) return null;
            if (runner.errors.TryGetValue(assetBundleName, out error)) return null;
            LoadedAssetBundle bundle;
            return runner.loaded.TryGetValue(assetBundleName, out bundle) ? bundle : null;
        }

        // Loads the bundle list, then every bundle in it (progress after each, 0..1), then calls success;
        // failure (and nothing more) when the list or a file can't be had.
        public static void LoadingManifestAssetBundles(Action<float> progress, Action success, Action failure)
        {
            var r = Runner();
            r.StartCoroutine(r.Loading(baseDownloadingURL, progress, success, failure));
        }

        IEnumerator Loading(string url, Action<float> progress, Action success, Action failure)
        {
            var list = new WWW(url + Utility.ListFile);
            yield return list;
            if (!string.IsNullOrEmpty(list.error))
            {
                Debug.Log("AssetBundle list could not be loaded: " + list.error);
                if (failure != null) failure();
                yield break;
            }

            var bundles = Parse(list.text);
            for (int i = 0; i < bundles.Count; i++)
            {
                string bundleName = bundles[i].Key;
                foreach (var file in bundles[i].Value)
                {
                    var www = new WWW(url + bundleName + "/" + file);
                    yield return www;
                    if (!string.IsNullOrEmpty(www.error))
                    {
                        errors[bundleName] = www.error;
                        Debug.Log("AssetBundle " + bundleName + " could not be loaded: " + www.error);
                        if (failure != null) failure();
                        yield break;
                    }
                }
                errors.Remove(bundleName);
                loaded[bundleName] = new LoadedAssetBundle(new FolderAssetBundle(bundleName, bundles[i].Value));
                if (progress != null) progress((float)(i + 1) / bundles.Count);
            }
            if (success != null) success();
        }

        static List<KeyValuePair<string, string[]>> Parse(string text)
        {
            var bundles = new List<KeyValuePair<string, string[]>>();
            foreach (var raw in text.Split('\n'))
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int colon = line.IndexOf(':');
                string bundleName = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                string[] files = colon < 0 ? new string[0]
                    : line.Substring(colon + 1).Split(',').Select(f => f.Trim()).Where(f => f.Length > 0).ToArray();
                bundles.Add(new KeyValuePair<string, string[]>(bundleName, files));
            }
            return bundles;
        }
    }
}
