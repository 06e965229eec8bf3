/*
 * Base platform bridge: Make picks the implementation, and the default Initialize logs that it is
 * unsupported and returns an empty list.
 */
namespace Fabric.Runtime.Internal {
  internal class Impl {
    protected const string Name = "Fabric";

    public static Impl Make() {
      return new AndroidImpl();
    }

    public virtual string Initialize() {
      global::Fabric.Internal.Runtime.Utils.Log(Name, "Method Initialize () is unimplemented on this platform");
      return string.Empty;
    }
  }
}
