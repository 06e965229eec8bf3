/*
 * Creates the Java-side popup event manager, passing it Unity's current Android activity and a
 * bridging listener that forwards its events to the given Unity listener.
 */
using UnityEngine;
using IgaworksUnityAOS.IgawLiveOpsPopupEventManager.Internal;

namespace IgaworksUnityAOS.IgawLiveOpsPopupEventManager
{
	internal class LiveOpsPopupEventManagerPlugin {
		
		AndroidJavaObject popupEventMgrAndroidObject;
		
		public LiveOpsPopupEventManagerPlugin(IgawLiveOpsPopupUnityEventListener listener) {                                             
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
	        
			popupEventMgrAndroidObject = new AndroidJavaObject("com.igaworks.unity.plugin.IgawLiveOpsPopupEventManager", currActivity, new AJPLiveOpsPopupUnityEventListener(listener));
		}
		
	}
}
