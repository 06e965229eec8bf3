/*
 * Small records that SaveData keeps in lists: an illust's ID and state, a customer's ID and state,
 * and a product's level. SaveData treats a product as available whenever a ProductLevel with its
 * ID exists.
 */
using Utilities;

public class UnlockIllust
{
    public UnlockIllust()
    {
    }

    /// <summary>
    /// Matches an appeal level ID, since SaveData looks up illusts by AppealLevel.
    /// </summary>
    public int IllustID { get; set; }

    public IllustState Status { get; set; }

    public override string ToString()
    {
        string result = string.Empty;
        result += "IllustID : " + this.IllustID + "\n";
        result += "Status   : " + this.Status + "\n";
        return result;
    }
}

public class UnlockCustomer
{
    public UnlockCustomer()
    {
    }

    public int CustomerID { get; set; }

    public CustomerState Status { get; set; }

    public override string ToString()
    {
        string result = string.Empty;
        result += "IllustID : " + this.CustomerID + "\n";
        result += "Status   : " + this.Status + "\n";
        return result;
    }
}

public class ProductLevel
{
    public ProductLevel()
    {
    }

    public int ProductID { get; set; }

    public int Level { get; set; }

    public override string ToString()
    {
        string result = string.Empty;
        result += "ProductID : " + this.ProductID + "\n";
        result += "Level     : " + this.Level + "\n";
        return result;
    }
}
