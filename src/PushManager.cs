using UnityEngine;
using IgaworksUnityAOS;
using Google2u;

/// <summary>
/// 푸쉬메니저
/// </summary>
public class PushManager : MonoBehaviour
{
}
