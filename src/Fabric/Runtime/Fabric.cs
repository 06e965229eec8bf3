/*
 * Starts third-party kits at launch. A platform implementation is created once in the static
 * constructor and asks the native side for a comma-separated list of fully qualified
 * "Class.Method" entries. Each entry is then resolved by reflection and invoked on a fresh
 * instance. An entry whose type or method can't be found is skipped silently, so one absent kit
 * doesn't stop the others.
 */
using System;
using System.Reflection;
using Fabric.Runtime.Internal;

namespace Fabric.Runtime {
  /// <summary>
  /// A class that is responsible for the initialization of third-party vendor SDKs, as well as the Fabric UI for
  /// communication with the Fabric client.
  /// </summary>
  public class Fabric {
    private static readonly Impl impl;

    /// <summary>
    /// Performs static initialization.
    /// </summary>
    static Fabric() {
      // Impl.Make always returns the Android implementation, so every Initialize call goes through
      // the native bridge.
      impl = Impl.Make();
    }

    /// <summary>
    /// Initializes vendor SDKs and the Fabric UI for communication with the Fabric client.
    /// </summary>
    /// <remarks>It is mandatory that prior to using third-party vendor SDKs, Fabric have been initialized.</remarks>
    public static void Initialize() {
      var kitMethods = impl.Initialize();

      // A null or empty reply means there are no kits to start.
      if (String.IsNullOrEmpty(kitMethods)) {
        return;
      }

      string[] kitArray = kitMethods.Split(',');
      foreach (var kitMethod in kitArray) {
        Initialize(kitMethod);
      }
    }

    /// <summary>
    /// Initializes kits based on the passed in parameters.
    /// </summary>
    /// <param name="kitMethod">Namespaced class and method for all kits.</param>
    /// <example>Crashlytics, Answers kits Initialize(io.fabric.unity.crashlytics.KitListener.Initialize,io.fabric.unity.answers.KitListener.Initialize)</example>
    internal static void Initialize(string kitMethod) {
      // Splitting at the last dot turns "a.b.KitListener.Initialize" into the type
      // "a.b.KitListener" and the method "Initialize".
      var lastIndex = kitMethod.LastIndexOf('.');
      var kitClassNamespace = kitMethod.Substring(0, lastIndex);
      var kitMethodName = kitMethod.Substring(lastIndex + 1);

      var type = Type.GetType(kitClassNamespace);
      if (null == type) {
        // In this case, it is safe for another kit to go missing - so simply return and do not throw an exception.
        return;
      }

      var method = type.GetMethod(
          kitMethodName,
          BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
      if (null == method)
        return;

      // ScriptableObject types must be made through CreateInstance; any other type needs a
      // parameterless constructor.
      var instance = typeof(UnityEngine.ScriptableObject).IsAssignableFrom(type) ? 
          UnityEngine.ScriptableObject.CreateInstance(type) : Activator.CreateInstance(type);
      if (null == instance)
        return;

      // The method is invoked on the new instance even when it is static, because a static method
      // ignores the target.
      method.Invoke(instance, new object[] { });
    }
  }
}
