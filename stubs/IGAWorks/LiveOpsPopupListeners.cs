// Stand-in for the IGAWorks Unity plug-in, LiveOps popup internals: the listener and its Java-proxy wrapper (only constructed).
using UnityEngine;

namespace IgaworksUnityAOS.IgawLiveOpsPopupEventManager.Internal
{
    public class IgawLiveOpsPopupUnityEventListener { }

    public class AJPLiveOpsPopupUnityEventListener : AndroidJavaProxy
    {
        readonly IgawLiveOpsPopupUnityEventListener listener;

        public AJPLiveOpsPopupUnityEventListener(IgawLiveOpsPopupUnityEventListener listener)
            : base("IgawLiveOpsPopupUnityEventListener")
        {
            this.listener = listener;
            IgaworksUnityPluginAOS.Print("AJPLiveOpsPopupUnityEventListener");
        }
    }
}
