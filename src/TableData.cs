/*
 * Holds the live shop table: the seated customer, two timers and the products placed in numbered
 * slots. ResetCustomer replaces all four when the customer changes, and SaveData.ResumeTableItems
 * adjusts the timers and adds items for offline time.
 */
using System.Collections.Generic;
using Utilities;

public class TableData
{
    public TableData()
    {
        // With the product timer at a full 9.5-second cycle, ResumeTableItems needs no extra wait
        // before placing a product.
        this.CustomerID = 1;
        this.ProductCallTimeCount = 9.5f;
        this.CustomerChangeTimeCount = 180f;
        this.TableItems = new List<TableItem>();
    }

    public int CustomerID { get; set; }

    public float ProductCallTimeCount { get; set; }

    public float CustomerChangeTimeCount { get; set; }

    public List<TableItem> TableItems { get; set; }

    /// <summary>
    /// Switching customers discards every placed product and takes both timers from the new
    /// customer's row.
    /// </summary>
    public void ResetCustomer(Google2u.CustomersRow customer)
    {
        this.CustomerID = customer._CustomerID;
        this.TableItems = new List<TableItem>();
        this.ProductCallTimeCount = customer.ProductCallTime();
        this.CustomerChangeTimeCount = customer.CustomerChangeTime();
    }

    public Google2u.CustomersRow CustomerData()
    {
        return Google2u.Customers.Instance.Rows.Find(c => c._CustomerID == this.CustomerID);
    }

    public override string ToString()
    {
        string result = string.Empty;
        result += "CustomerID              : " + this.CustomerID + "\n";
        result += "ProductCallTimeCount    : " + this.ProductCallTimeCount.ToString() + "\n";
        result += "CustomerChangeTimeCount : " + this.CustomerChangeTimeCount.ToString() + "\n";

        foreach (var item in this.TableItems)
        {
            result += item.ToString();
        }

        return result;
    }
}

public class TableItem
{
    public TableItem()
    {
    }

    public int ProductID { get; set; }

    /// <summary>
    /// Slot index from 0 to the shop's TableSize minus 1.
    /// </summary>
    public int AreaIndex { get; set; }

    public override string ToString()
    {
        string result = string.Empty;
        result += "ProductID : " + this.ProductID + "\n";
        result += "AreaIndex : " + this.AreaIndex + "\n";
        return result;
    }
}
