using System.Collections.Generic;

/// <summary>
/// プラットフォームごとの設定値
/// </summary>
public static class PlayerSettingsValue
{
    /// <summary>
    /// AMoAd 広告枠のURL
    /// </summary>
    public static readonly Dictionary<string, string> AMOAD_URLS = new Dictionary<string, string>()
    {
        { "Android", "https://ads.example/amoad/square_android.html" },
        { "iOS",     "https://ads.example/amoad/square_ios.html" },
    };
}
