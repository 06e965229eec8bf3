// Stand-in for the CA Reward SDK: only its namespace (the game drives the SDK through AndroidJavaClass).
namespace jp.co.CAReward_Ack
{
    internal static class CARewardNamespace { }
}
