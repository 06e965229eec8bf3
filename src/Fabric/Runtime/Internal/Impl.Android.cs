/*
 * Android implementation that calls a static Java method over JNI and returns its string reply,
 * which is the comma-separated kit list.
 */
using UnityEngine;
using UnityEngine.Analytics;

namespace Fabric.Runtime.Internal {
  internal class AndroidImpl : Impl {
    private static readonly AndroidJavaClass FabricInitializer =
        new AndroidJavaClass("io.fabric.unity.android.FabricInitializer");

    public override string Initialize() {
      return FabricInitializer.CallStatic<string>("JNI_InitializeFabric");
    }
  }
}
