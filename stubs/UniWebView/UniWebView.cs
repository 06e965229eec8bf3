// Stand-in for UniWebView (v2 API): a web view that "loads" a page from the servers' stand-in and prints show/hide/stop.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum UniWebViewTransitionEdge { None, Top, Left, Bottom, Right }

public enum UniWebViewOrientation { Portrait, Landscape }

public struct UniWebViewEdgeInsets
{
    public int top, left, bottom, right;
    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight) { top = aTop; left = aLeft; bottom = aBottom; right = aRight; }
}

public struct UniWebViewMessage
{
    public UniWebViewMessage(string path, Dictionary<string, string> args) { this.path = path; this.args = args; }
    public string path { get; private set; }
    public Dictionary<string, string> args { get; private set; }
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
    public bool backButtonEnable { get; set; } = true;
    public Color backgroundColor { get; private set; } = Color.white;
    public bool showSpinnerWhenLoading { get; private set; } = true;
    public bool isShown { get; private set; }

    public void SetBackgroundColor(Color color) { backgroundColor = color; }
    public void SetShowSpinnerWhenLoading(bool show) { showSpinnerWhenLoading = show; }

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

    public void Stop() { Console.WriteLine("[webview] stop " + url); }

    public void Show(bool fade = false, UniWebViewTransitionEdge direction = UniWebViewTransitionEdge.None, float duration = 0.4f, Action finishAction = null)
    {
        isShown = true;
        Console.WriteLine("[webview] show " + url);
        if (finishAction != null) finishAction();
    }

    public void Hide(bool fade = false, UniWebViewTransitionEdge direction = UniWebViewTransitionEdge.None, float duration = 0.4f, Action finishAction = null)
    {
        isShown = false;
        Console.WriteLine("[webview] hide " + url);
        if (finishAction != null) finishAction();
    }
}
