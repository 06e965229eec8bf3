namespace Utilities
{
    /// <summary>
    /// お客の状態
    /// </summary>
    public enum CustomerState
    {
        Lock = 0,
        New,
        Normal
    }
}
