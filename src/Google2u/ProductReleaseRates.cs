/*
 * Holds a small string-only table as a process-wide singleton. ProductReleaseRatesRow stores three
 * trimmed text columns and answers lookups by column position or by column name.
 * ProductReleaseRates builds its single row on first use of Instance. Rows are fetched by the
 * rowIds enum or its name, whose declared order must match the order in which rows are added to
 * Rows.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Google2u{
  [System.Serializable]
  public class ProductReleaseRatesRow:IGoogle2uRow{
    public string _ProductID;
    public string _Level;
    public string _Ratio;
    private static System.Collections.Generic.Dictionary<string,int> columnIndexByName;
    /// <summary>
    /// The first argument is accepted but not stored. The other three are trimmed of leading and
    /// trailing whitespace, so " a " becomes "a".
    /// </summary>
    public ProductReleaseRatesRow (string __ID, string __ProductID, string __Level, string __Ratio)
    {
      _ProductID = __ProductID.Trim();
      _Level = __Level.Trim();
      _Ratio = __Ratio.Trim();
      
    }
    public int Length {get{return 3;}}
    public string this[int i]{get {return GetStringDataByIndex(i);}}
    /// <summary>
    /// Maps positions 0, 1 and 2 to ProductID, Level and Ratio. Any other index falls through the
    /// switch and yields an empty string.
    /// </summary>
    public string GetStringDataByIndex(int index){
      string retVal = string.Empty;
      switch(index){
        case 0:
      retVal = _ProductID.ToString();
      break;
        case 1:
      retVal = _Level.ToString();
      break;
        case 2:
      retVal = _Ratio.ToString();
      break;
      
      }
      return retVal;
    }
    /// <summary>
    /// Resolves a column name to its position through a dictionary that is built on the first
    /// non-null call and shared by all rows. A null name, or a name differing in any character
    /// including case, returns an empty string.
    /// </summary>
    public string GetStringData(string colID){
      string retVal = string.Empty;
      if (colID != null){
        if (columnIndexByName == null ){
              columnIndexByName = new System.Collections.Generic.Dictionary<string, int>(3) {
                { "ProductID", 0 },
      { "Level", 1 },
      { "Ratio", 2 },
};
}

int index;
if( columnIndexByName.TryGetValue(colID, out index)){
        switch(index){
          case 0:
        retVal = _ProductID.ToString();
        break;
          case 1:
        retVal = _Level.ToString();
        break;
          case 2:
        retVal = _Ratio.ToString();
        break;
        
        }
}
      }
      return retVal;
    }
    /// <summary>
    /// Produces "{ProductID : a} {Level : b} {Ratio : c} ", with a trailing space after the last
    /// brace.
    /// </summary>
    public override string ToString(){
      string retVal = string.Empty;
      retVal = retVal + "{ProductID : " + _ProductID.ToString() +"} ";
      retVal = retVal + "{Level : " + _Level.ToString() +"} ";
      retVal = retVal + "{Ratio : " + _Ratio.ToString() +"} ";
      return retVal;
    }
  }
  
  public sealed class ProductReleaseRates : IGoogle2uDB
  {
    public string[] rowNames = new string[]{
      "TYPE", 
    };
    private ProductReleaseRates()
    {
      // ProductID becomes "int", Level becomes "1" and Ratio is left empty, all kept as text
      // without conversion.
      Rows.Add(new ProductReleaseRatesRow( "TYPE", "int", "1", string.Empty));
    }
    private class NestedProductReleaseRates
    {
      /// <summary>
      /// An explicit static constructor, even an empty one, makes the instance get built on the
      /// first read of Instance rather than earlier.
      /// </summary>
      static NestedProductReleaseRates ()
      {
      }
      internal static readonly ProductReleaseRates instance = new ProductReleaseRates();
    }
    public enum rowIds
    {
      TYPE,
    };
    
    public static ProductReleaseRates Instance
    {
      get
      {
        return NestedProductReleaseRates.instance;
      }
    }
    public List<ProductReleaseRatesRow> Rows = new List<ProductReleaseRatesRow>();
    
    public IGoogle2uRow GetGenRow(string in_RowString)
    { IGoogle2uRow value = null;
      try {
        // Enum.Parse also accepts digits, so "0" selects TYPE. An unknown name, null, or a number
        // with no row raises an ArgumentException subtype, which is logged and leaves the result
        // null.
        value = Rows[(int) System.Enum.Parse(typeof(rowIds), in_RowString)];
      }
      catch(System.ArgumentException) {
        Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
      }
      return value;
    }
    
    public IGoogle2uRow GetGenRow(rowIds in_RowID)
    {   IGoogle2uRow value = null;
      try {
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    public ProductReleaseRatesRow GetRow(rowIds in_RowID)
    {   ProductReleaseRatesRow value = null;
      try {
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    public ProductReleaseRatesRow GetRow(string in_RowString)
    { ProductReleaseRatesRow value = null;
      try {
        value = Rows[(int) System.Enum.Parse(typeof(rowIds), in_RowString)];
      }
      catch(System.ArgumentException) {
        Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
      }
      return value;
    }
  }
  
}
