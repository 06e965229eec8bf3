/*
 * Declares an empty MonoBehaviour that has no behaviour of its own.
 */
using UnityEngine;
using Fabric.Runtime;

namespace Fabric.Internal
{
    public class FabricInit : MonoBehaviour
    {
    }
}
