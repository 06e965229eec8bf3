namespace Utilities
{
    /// <summary>
    /// イラストの状態
    /// None / Lock / Locked は同じ「未所持」
    /// </summary>
    public enum IllustState
    {
        None = 0,
        Lock = 0,
        Locked = 0,
        New,
        Normal
    }
}
