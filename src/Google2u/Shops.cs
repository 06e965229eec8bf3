/*
 * Defines four shop levels as a fixed table held in a lazily created singleton. ShopsRow turns the
 * ID, unlock level, cost and table size strings into ints, logging any that fail and leaving them
 * at 0, and keeps the name as trimmed text. Shops adds its rows in rowIds order, so rowIds.ID_3
 * reads Rows[2]. Lookups by enum or by name return the row, or null after logging.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Google2u{
  [System.Serializable]
  public class ShopsRow:IGoogle2uRow{
    public int _ShopID;
    public string _Name;
    public int _UnlockLevel;
    public int _Cost;
    public int _TableSize;
    private static System.Collections.Generic.Dictionary<string,int> columnIndexByName;
    /// <summary>
    /// The leading row ID is not kept. A cost written as "10,000" still parses to 10000, because
    /// NumberStyles.Any allows thousands separators under the invariant culture. Text such as "abc"
    /// logs an error and leaves the field at 0.
    /// </summary>
    public ShopsRow (string __ID, string __ShopID, string __Name, string __UnlockLevel, string __Cost, string __TableSize)
    {
      int __ShopID_int;
      if( int.TryParse( __ShopID, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __ShopID_int ))
      {
      	_ShopID = __ShopID_int;
      } else {
      	Debug.LogError("Failed To Convert _ShopID string: " + __ShopID + " to int"); 
      }
      
      _Name = __Name.Trim();
      int __UnlockLevel_int;
      if( int.TryParse( __UnlockLevel, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __UnlockLevel_int ))
      {
      	_UnlockLevel = __UnlockLevel_int;
      } else {
      	Debug.LogError("Failed To Convert _UnlockLevel string: " + __UnlockLevel + " to int"); 
      }
      
      int __Cost_int;
      if( int.TryParse( __Cost, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __Cost_int ))
      {
      	_Cost = __Cost_int;
      } else {
      	Debug.LogError("Failed To Convert _Cost string: " + __Cost + " to int"); 
      }
      
      int __TableSize_int;
      if( int.TryParse( __TableSize, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __TableSize_int ))
      {
      	_TableSize = __TableSize_int;
      } else {
      	Debug.LogError("Failed To Convert _TableSize string: " + __TableSize + " to int"); 
      }
      
      
    }
    /// <summary>
    /// There are five columns, so only indexes 0 to 4 return data from the indexer and
    /// GetStringDataByIndex.
    /// </summary>
    public int Length {get{return 5;}}
    public string this[int i]{get {return GetStringDataByIndex(i);}}
    /// <summary>
    /// Out-of-range indexes, including negatives, skip every case and return an empty string.
    /// </summary>
    public string GetStringDataByIndex(int index){
      string retVal = string.Empty;
      switch(index){
        case 0:
      retVal = _ShopID.ToString();
      break;
        case 1:
      retVal = _Name.ToString();
      break;
        case 2:
      retVal = _UnlockLevel.ToString();
      break;
        case 3:
      retVal = _Cost.ToString();
      break;
        case 4:
      retVal = _TableSize.ToString();
      break;
      
      }
      return retVal;
    }
    /// <summary>
    /// One static name map is shared across all ShopsRow instances and created on the first call
    /// that passes a non-null name. "cost" in lower case does not match "Cost" and returns an empty
    /// string.
    /// </summary>
    public string GetStringData(string colID){
      string retVal = string.Empty;
      if (colID != null){
        if (columnIndexByName == null ){
              columnIndexByName = new System.Collections.Generic.Dictionary<string, int>(5) {
                { "ShopID", 0 },
      { "Name", 1 },
      { "UnlockLevel", 2 },
      { "Cost", 3 },
      { "TableSize", 4 },
};
}

int index;
if( columnIndexByName.TryGetValue(colID, out index)){
        switch(index){
          case 0:
        retVal = _ShopID.ToString();
        break;
          case 1:
        retVal = _Name.ToString();
        break;
          case 2:
        retVal = _UnlockLevel.ToString();
        break;
          case 3:
        retVal = _Cost.ToString();
        break;
          case 4:
        retVal = _TableSize.ToString();
        break;
        
        }
}
      }
      return retVal;
    }
    /// <summary>
    /// The level 2 row prints "{ShopID : 2} {Name : Level 2} {UnlockLevel : 2} {Cost : 10000}
    /// {TableSize : 15} ".
    /// </summary>
    public override string ToString(){
      string retVal = string.Empty;
      retVal = retVal + "{ShopID : " + _ShopID.ToString() +"} ";
      retVal = retVal + "{Name : " + _Name.ToString() +"} ";
      retVal = retVal + "{UnlockLevel : " + _UnlockLevel.ToString() +"} ";
      retVal = retVal + "{Cost : " + _Cost.ToString() +"} ";
      retVal = retVal + "{TableSize : " + _TableSize.ToString() +"} ";
      return retVal;
    }
  }
  
  public sealed class Shops : IGoogle2uDB
  {
    public string[] rowNames = new string[]{
      "ID_1", 
      "ID_2", 
      "ID_3", 
      "ID_4", 
    };
    private Shops()
    {
      // Unlock levels run 0, 2, 5, 7, costs rise from 0 to 10000000, and table size rises from 10
      // to 35. The largest cost fits easily within int range.
      Rows.Add(new ShopsRow( "ID_1", "1", "Level 1", "0", "0", "10"));
      Rows.Add(new ShopsRow( "ID_2", "2", "Level 2", "2", "10000", "15"));
      Rows.Add(new ShopsRow( "ID_3", "3", "Level 3", "5", "500000", "24"));
      Rows.Add(new ShopsRow( "ID_4", "4", "Level 4", "7", "10000000", "35"));
    }
    private class NestedShops
    {
      /// <summary>
      /// An explicit static constructor, even an empty one, means the instance is built on the
      /// first read of Instance rather than at an earlier moment chosen by the runtime.
      /// </summary>
      static NestedShops ()
      {
      }
      internal static readonly Shops instance = new Shops();
    }
    public enum rowIds
    {
      ID_1,
      ID_2,
      ID_3,
      ID_4,
    };
    
    public static Shops Instance
    {
      get
      {
        return NestedShops.instance;
      }
    }
    public List<ShopsRow> Rows = new List<ShopsRow>();
    
    public IGoogle2uRow GetGenRow(string in_RowString)
    { IGoogle2uRow value = null;
      try {
        // Accepts a rowIds name or its numeric value as text, so "ID_4" and "3" both return
        // Rows[3]. "ID_5", "5" or null raise ArgumentException subtypes, which are caught and
        // logged, returning null.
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
    
    public ShopsRow GetRow(rowIds in_RowID)
    {   ShopsRow value = null;
      try {
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    public ShopsRow GetRow(string in_RowString)
    { ShopsRow value = null;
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
