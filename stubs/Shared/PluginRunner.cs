// Stand-in helper for the plug-in stand-ins: a hidden, lasting MonoBehaviour to run their coroutines on (like a native plug-in's own thread).
using System.Collections;
using UnityEngine;

internal sealed class PluginRunner : MonoBehaviour
{
    static PluginRunner instance;

    public static Coroutine Run(IEnumerator routine)
    {
        if (instance == null)
        {
            var go = new GameObject("PluginRunner");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<PluginRunner>();
        }
        return instance.StartCoroutine(routine);
    }
}
