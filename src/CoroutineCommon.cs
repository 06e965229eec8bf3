/*
 * Runs delayed actions for static callers by starting coroutines on one hidden MonoBehaviour that
 * survives scene loads. The runner is created on first use and again whenever the old one was
 * destroyed, so callers need no setup.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 待ってから処理を呼ぶ共通コルーチン
/// シーンをまたいで残る専用のオブジェクト上で動かす
/// </summary>
public static class CoroutineCommon
{
    private class CoroutineRunner : MonoBehaviour
    {
    }

    private static CoroutineRunner runner;

    private static CoroutineRunner Runner
    {
        get
        {
            // 破棄されていたら作り直す
            if (runner == null)
            {
                GameObject obj = new GameObject("CoroutineCommon");
                // Without this the runner would be destroyed on the next scene load, and any waits
                // still pending on it would stop with their actions never called.
                UnityEngine.Object.DontDestroyOnLoad(obj);
                runner = obj.AddComponent<CoroutineRunner>();
            }
            return runner;
        }
    }

    /// <summary>
    /// 指定秒数後に呼ぶ
    /// </summary>
    /// <param name="seconds"></param>
    /// <param name="action"></param>
    public static void CallWaitForSeconds(float seconds, Action action)
    {
        Runner.StartCoroutine(WaitForSeconds(seconds, action));
    }

    /// <summary>
    /// 次のフレームで呼ぶ
    /// </summary>
    /// <param name="action"></param>
    public static void CallWaitForOneFrame(Action action)
    {
        Runner.StartCoroutine(WaitForOneFrame(action));
    }

    private static IEnumerator WaitForSeconds(float seconds, Action action)
    {
        // WaitForSeconds counts scaled time, so while Time.timeScale is 0 the action is held back.
        yield return new WaitForSeconds(seconds);
        // A null action is accepted: the wait still runs and nothing is called.
        if (action != null) { action(); }
    }

    private static IEnumerator WaitForOneFrame(Action action)
    {
        yield return null;
        if (action != null) { action(); }
    }
}
