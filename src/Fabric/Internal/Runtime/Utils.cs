/*
 * Writes a debug line to Android's logcat by calling android.util.Log.d through JNI, with the kit
 * name as the tag.
 */
using UnityEngine;
using Fabric.Runtime.Internal;

namespace Fabric.Internal.Runtime
{
    /// <summary>
    /// Utility class that contains useful methods used both in editor and runtime.
    /// </summary>
    public static class Utils
    {
        public static void Log(string kit, string message)
        {
			AndroidJavaClass clazz = new AndroidJavaClass("android.util.Log");
			clazz.CallStatic<int>("d", kit, message);
        }
    }
}
