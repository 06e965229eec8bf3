namespace Utilities
{
    /// <summary>
    /// アイテムの種類 (ItemsRow._Type)
    /// </summary>
    public enum ItemType
    {
        Free = 1,
        Privilege = 2,
        Special = 3
    }
}
