// Stand-in for UniWebView (v2 API): a web view that "loads" a page from the servers' stand-in and prints show/hide/stop.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum UniWebViewTransitionEdge { None }

public enum UniWebViewOrientation { }

public struct UniWebViewEdgeInsets
{
    public int top, left, bottom, right;
    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight) { top = aTop; left = aLeft; bottom = aBottom; right = aRight; }
}

public struct UniWebViewMessage
{
    public string path { get; }
    public Dictionary<string, string> args { get; }
}

public static class UniWebViewHelper
{
    public static int screenWidth { get { return Screen.width; } }
    public static int screenHeight { get { return Screen.height; } }
}

public class UniWebView : MonoBehaviour
{
    public delegate void LoadBeginDelegate(UniWebView webView, string loadingUrl);
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
    public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);

    public event LoadBeginDelegate OnLoadBegin;
    public event LoadCompleteDelegate OnLoadComplete;
    public event ReceivedMessageDelegate OnReceivedMessage;

    public string url { get; set; }
    public UniWebViewEdgeInsets insets { get; set; }
    public bool backButtonEnable { get; set; } = true;

    /// <summary>
    /// Both setters are ignored here; nothing is drawn.
    /// </summary>
    public void SetBackgroundColor(Color color) { }
    public void SetShowSpinnerWhenLoading(bool show) { }

    // OnLoadBegin now; OnLoadComplete a frame later, successful when the servers' stand-in has the page.
    public void Load()
    {
        string loading = url;
        if (OnLoadBegin != null) OnLoadBegin(this, loading);
        PluginRunner.Run(Loading(loading));
    }

    IEnumerator Loading(string loading)
    {
        var www = new WWW(loading);
        yield return www;
        if (this == null) yield break;
        bool ok = string.IsNullOrEmpty(www.error);
        if (OnLoadComplete != null) OnLoadComplete(this, ok, ok ? null : www.error);
    }

    /// <summary>
    /// Only prints: a load already under way still raises OnLoadComplete.
    /// </summary>
    public void Stop() { Console.WriteLine("[webview] stop " + url); }

    /// <summary>
    /// Fade, edge and duration are ignored here, and finishAction runs at once rather than after a
    /// transition.
    /// </summary>
    public void Show(bool fade = false, UniWebViewTransitionEdge direction = UniWebViewTransitionEdge.None, float duration = 0.4f, Action finishAction = null)
    {
        Console.WriteLine("[webview] show " + url);
        if (finishAction != null) finishAction();
    }

    public void Hide(bool fade = false, UniWebViewTransitionEdge direction = UniWebViewTransitionEdge.None, float duration = 0.4f, Action finishAction = null)
    {
        Console.WriteLine("[webview] hide " + url);
        if (finishAction != null) finishAction();
    }
}
