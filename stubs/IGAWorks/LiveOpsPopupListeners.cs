// Stand-in for the IGAWorks Unity plug-in, LiveOps popup internals: the listener and its Java-proxy wrapper (only constructed).
using UnityEngine;

namespace IgaworksUnityAOS.IgawLiveOpsPopupEventManager.Internal
{
    public class IgawLiveOpsPopupUnityEventListener { }

    public class AJPLiveOpsPopupUnityEventListener : AndroidJavaProxy
    {
        public AJPLiveOpsPopupUnityEventListener(IgawLiveOpsPopupUnityEventListener listener)
            : base("IgawLiveOpsPopupUnityEventListener")
        {
            IgaworksUnityPluginAOS.Print("AJPLiveOpsPopupUnityEventListener");
        }
    }
}
