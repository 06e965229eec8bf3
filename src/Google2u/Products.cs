/*
 * Defines a seventeen-row product table compiled into code and exposed as a lazily created
 * singleton. ProductsRow parses its ID, type and shop level from strings into ints with the
 * invariant culture. Any value that fails to parse is logged and left at zero, and the name is
 * kept as trimmed text. Products fills Rows in the same order as rowIds and rowNames, so an enum
 * value's integer is also its list index. Lookups by enum or by name log and return null when they
 * fail.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Google2u{
  [System.Serializable]
  public class ProductsRow:IGoogle2uRow{
    /// <summary>
    /// Names the two values the _Type column holds. The field itself stays a plain int, so any
    /// casting is left to callers.
    /// </summary>
    public enum Type { Drink = 1, Food = 2 }
    public int _ProductID;
    public string _Name;
    public int _Type;
    public int _ShopLevel;
    private static System.Collections.Generic.Dictionary<string,int> columnIndexByName;
    /// <summary>
    /// Each numeric column is parsed independently: a failure in one logs that column and leaves it
    /// at 0 while the others are still set. NumberStyles.Any lets text such as " 12 " or "1,000"
    /// parse to 12 and 1000.
    /// </summary>
    public ProductsRow (string __ID, string __ProductID, string __Name, string __Type, string __ShopLevel)
    {
      int __ProductID_int;
      if( int.TryParse( __ProductID, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __ProductID_int ))
      {
      	_ProductID = __ProductID_int;
      } else {
      	Debug.LogError("Failed To Convert _ProductID string: " + __ProductID + " to int"); 
      }
      
      _Name = __Name.Trim();
      int __Type_int;
      if( int.TryParse( __Type, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __Type_int ))
      {
      	_Type = __Type_int;
      } else {
      	Debug.LogError("Failed To Convert _Type string: " + __Type + " to int"); 
      }
      
      int __ShopLevel_int;
      if( int.TryParse( __ShopLevel, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __ShopLevel_int ))
      {
      	_ShopLevel = __ShopLevel_int;
      } else {
      	Debug.LogError("Failed To Convert _ShopLevel string: " + __ShopLevel + " to int"); 
      }
      
      
    }
    public int Length {get{return 4;}}
    public string this[int i]{get {return GetStringDataByIndex(i);}}
    /// <summary>
    /// Indexes 0 to 3 map to ProductID, Name, Type and ShopLevel. Integer columns come back as
    /// decimal text, so a Type of 2 yields "2", and any other index returns an empty string.
    /// </summary>
    public string GetStringDataByIndex(int index){
      string retVal = string.Empty;
      switch(index){
        case 0:
      retVal = _ProductID.ToString();
      break;
        case 1:
      retVal = _Name.ToString();
      break;
        case 2:
      retVal = _Type.ToString();
      break;
        case 3:
      retVal = _ShopLevel.ToString();
      break;
      
      }
      return retVal;
    }
    /// <summary>
    /// The name-to-position dictionary is static, so it is built once on the first call by any row
    /// and then reused. Lookups are case-sensitive, and unknown or null names return an empty
    /// string.
    /// </summary>
    public string GetStringData(string colID){
      string retVal = string.Empty;
      if (colID != null){
        if (columnIndexByName == null ){
              columnIndexByName = new System.Collections.Generic.Dictionary<string, int>(4) {
                { "ProductID", 0 },
      { "Name", 1 },
      { "Type", 2 },
      { "ShopLevel", 3 },
};
}

int index;
if( columnIndexByName.TryGetValue(colID, out index)){
        switch(index){
          case 0:
        retVal = _ProductID.ToString();
        break;
          case 1:
        retVal = _Name.ToString();
        break;
          case 2:
        retVal = _Type.ToString();
        break;
          case 3:
        retVal = _ShopLevel.ToString();
        break;
        
        }
}
      }
      return retVal;
    }
    /// <summary>
    /// Lists all four columns as "{Name : value} " pairs in column order.
    /// </summary>
    public override string ToString(){
      string retVal = string.Empty;
      retVal = retVal + "{ProductID : " + _ProductID.ToString() +"} ";
      retVal = retVal + "{Name : " + _Name.ToString() +"} ";
      retVal = retVal + "{Type : " + _Type.ToString() +"} ";
      retVal = retVal + "{ShopLevel : " + _ShopLevel.ToString() +"} ";
      return retVal;
    }
  }
  
  public sealed class Products : IGoogle2uDB
  {
    public string[] rowNames = new string[]{
      "ID_1", 
      "ID_2", 
      "ID_3", 
      "ID_4", 
      "ID_5", 
      "ID_6", 
      "ID_7", 
      "ID_8", 
      "ID_9", 
      "ID_10", 
      "ID_11", 
      "ID_12", 
      "ID_13", 
      "ID_14", 
      "ID_15", 
      "ID_16", 
      "ID_17", 
    };
    private Products()
    {
      // Arguments are row ID, ProductID, Name, Type and ShopLevel. Rows 1 to 11 use Type 1 (Drink)
      // and rows 12 to 17 use Type 2 (Food), with shop levels ranging from 1 to 4.
      Rows.Add(new ProductsRow( "ID_1", "1", "烏龍茶", "1", "1"));
      Rows.Add(new ProductsRow( "ID_2", "2", "ビール", "1", "1"));
      Rows.Add(new ProductsRow( "ID_3", "3", "ウイスキー", "1", "1"));
      Rows.Add(new ProductsRow( "ID_4", "4", "焼酎", "1", "2"));
      Rows.Add(new ProductsRow( "ID_5", "5", "カクテル", "1", "2"));
      Rows.Add(new ProductsRow( "ID_6", "6", "テキーラ", "1", "3"));
      Rows.Add(new ProductsRow( "ID_7", "7", "日本酒", "1", "3"));
      Rows.Add(new ProductsRow( "ID_8", "8", "ワイン", "1", "3"));
      Rows.Add(new ProductsRow( "ID_9", "9", "高級ブランデー", "1", "3"));
      Rows.Add(new ProductsRow( "ID_10", "10", "シャンパン", "1", "4"));
      Rows.Add(new ProductsRow( "ID_11", "11", "ドンペリ", "1", "4"));
      Rows.Add(new ProductsRow( "ID_12", "12", "焼きそば", "2", "2"));
      Rows.Add(new ProductsRow( "ID_13", "13", "お菓子", "2", "2"));
      Rows.Add(new ProductsRow( "ID_14", "14", "アイス", "2", "3"));
      Rows.Add(new ProductsRow( "ID_15", "15", "フライドポテト", "2", "3"));
      Rows.Add(new ProductsRow( "ID_16", "16", "チーズ盛合せ", "2", "3"));
      Rows.Add(new ProductsRow( "ID_17", "17", "フルーツ盛合せ", "2", "4"));
    }
    private class NestedProducts
    {
      /// <summary>
      /// Keeping this empty static constructor stops the runtime from initializing instance early,
      /// so the Products constructor runs on first access to Instance.
      /// </summary>
      static NestedProducts ()
      {
      }
      internal static readonly Products instance = new Products();
    }
    /// <summary>
    /// Declared order must stay aligned with the Rows.Add calls, because lookups use the enum's
    /// integer as the list index: ID_1 is 0 and ID_17 is 16.
    /// </summary>
    public enum rowIds
    {
      ID_1,
      ID_2,
      ID_3,
      ID_4,
      ID_5,
      ID_6,
      ID_7,
      ID_8,
      ID_9,
      ID_10,
      ID_11,
      ID_12,
      ID_13,
      ID_14,
      ID_15,
      ID_16,
      ID_17,
    };
    
    public static Products Instance
    {
      get
      {
        return NestedProducts.instance;
      }
    }
    public List<ProductsRow> Rows = new List<ProductsRow>();
    
    public IGoogle2uRow GetGenRow(string in_RowString)
    { IGoogle2uRow value = null;
      try {
        // Enum.Parse is case-sensitive here and also accepts numeric text, so "ID_3" and "2" both
        // reach Rows[2]. An unknown name, null input, or a number past the last row each raise an
        // ArgumentException subtype, which is caught and logged, leaving null.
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
    
    public ProductsRow GetRow(rowIds in_RowID)
    {   ProductsRow value = null;
      try {
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    public ProductsRow GetRow(string in_RowString)
    { ProductsRow value = null;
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
