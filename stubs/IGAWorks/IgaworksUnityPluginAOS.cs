// Stand-in for the IGAWorks Unity plug-in, Android side (Adbrix analytics): every call prints "[adbrix] <method> <args>".
using System;

namespace IgaworksUnityAOS
{
    public class IgaworksUnityPluginAOS
    {
        internal static void Print(string method, params string[] args)
        {
            Console.WriteLine("[adbrix] " + method + (args.Length > 0 ? " " + string.Join(" ", args) : ""));
        }

        /// <summary>
        /// Unlike the real plug-in, nothing here reaches the Java side, so no session or event is
        /// ever recorded.
        /// </summary>
        public static void InitPlugin() { Print("InitPlugin"); }

        public class Common
        {
            public static void startApplication() { Print("startApplication"); }
            public static void startSession() { Print("startSession"); }
            public static void endSession() { Print("endSession"); }
        }

        public class Adbrix
        {
            public static void retention(string activityName) { Print("retention", activityName); }
            public static void retention(string activityName, string subActivityName) { Print("retention", activityName, subActivityName); }
            public static void firstTimeExperience(string activityName) { Print("firstTimeExperience", activityName); }
            public static void firstTimeExperience(string activityName, string subActivityName) { Print("firstTimeExperience", activityName, subActivityName); }
            public static void buy(string productId) { Print("buy", productId); }
        }
    }
}
