namespace Utilities
{
    /// <summary>
    /// シェア先 (名前はそのまま分析に送られる)
    /// </summary>
    public enum ShareType
    {
        Twitter = 0,
        Facebook,
        LINE
    }
}
