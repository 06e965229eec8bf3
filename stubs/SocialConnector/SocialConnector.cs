// Stand-in for SocialConnector: Share prints the share and calls its completion.
using System;

public static class SocialConnector
{
    public static void Share(string text, string url = null, string textureUrl = null, Action completion = null)
    {
        Console.WriteLine("[share] " + text + " " + url + (string.IsNullOrEmpty(textureUrl) ? "" : " " + textureUrl));
        if (completion != null) completion();
    }
}
