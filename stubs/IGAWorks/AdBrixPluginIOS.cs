// Stand-in for the IGAWorks Adbrix iOS plug-in: every call prints "[adbrix] <method> <args>".
public static class AdBrixPluginIOS
{
    public static void Retention(string activityName) { Print("Retention", activityName); }
    public static void RetentionWithParam(string activityName, string param) { Print("RetentionWithParam", activityName, param); }
    public static void FirstTimeExperience(string activityName) { Print("FirstTimeExperience", activityName); }
    public static void FirstTimeExperienceWithParam(string activityName, string param) { Print("FirstTimeExperienceWithParam", activityName, param); }
    public static void Buy(string productId) { Print("Buy", productId); }

    /// <summary>
    /// Unlike the real plug-in, no call reaches native iOS code here.
    /// </summary>
    static void Print(string method, params string[] args) { IgaworksUnityAOS.IgaworksUnityPluginAOS.Print(method, args); }
}
