namespace Utilities
{
    /// <summary>
    /// ルイのアニメーション
    /// </summary>
    public enum RuiAnimeState
    {
        Normal = 0,
        In,
        Out
    }
}
