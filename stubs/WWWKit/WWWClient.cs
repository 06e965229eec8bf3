// Stand-in for WWWKit: WWWClient loads a UnityEngine.WWW in a coroutine on its parent and reports done, fail or time-out.
using System;
using System.Collections;
using UnityEngine;

namespace WWWKit
{
    public class WWWClient
    {
        readonly MonoBehaviour parent;
        readonly string url;

        public WWWClient(MonoBehaviour parent, string url)
        {
            this.parent = parent;
            this.url = url;
        }

        // Seconds of simulated time before the request is given up (OnDisposed); 0 or less waits for ever.
        public float Timeout { get; set; } = 60f;
        public Action<WWW> OnDone { get; set; }
        public Action<WWW> OnFail { get; set; }
        public Action OnDisposed { get; set; }

        public void Request()
        {
            parent.StartCoroutine(Requesting());
        }

        IEnumerator Requesting()
        {
            var www = new WWW(url);
            float start = Time.time;
            while (!www.isDone)
            {
                if (Timeout > 0f && Time.time - start >= Timeout)
                {
                    www.Dispose();
                    if (OnDisposed != null) OnDisposed();
                    yield break;
                }
                yield return null;
            }
            if (string.IsNullOrEmpty(www.error)) { if (OnDone != null) OnDone(www); }
            else if (OnFail != null) OnFail(www);
        }
    }
}
