/*
 * Builds a fixed table of twenty-six rows once, on first use of Instance, and serves lookups by
 * row name or rowIds value. Rows follow rowIds order, so ID_16 (ordinal 15) returns Rows[15], the
 * row whose second argument is "16". Name lookups log and return null on a bad name.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Google2u{
  public sealed class Illusts : IGoogle2uDB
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
      "ID_18", 
      "ID_19", 
      "ID_20", 
      "ID_21", 
      "ID_22", 
      "ID_23", 
      "ID_24", 
      "ID_25", 
      "ID_26", 
    };
    /// <summary>
    /// In every row exactly one of the fifth, sixth and seventh arguments is non-zero, and which
    /// one follows the third argument: 1 gives the fifth (ID_1 to ID_10), 2 and 5 give the sixth
    /// (ID_11 to ID_15, ID_24 to ID_26), 3 gives the seventh (ID_16 to ID_23); the last argument is
    /// "1" in every row.
    /// </summary>
    private Illusts()
    {
      Rows.Add(new IllustsRow( "ID_1", "1", "新人デビュー", "1", "1", "0", "0", "1"));
      Rows.Add(new IllustsRow( "ID_2", "2", "はじめての指名", "1", "2", "0", "0", "1"));
      Rows.Add(new IllustsRow( "ID_3", "3", "ヘアアレンジ", "1", "3", "0", "0", "1"));
      Rows.Add(new IllustsRow( "ID_4", "4", "ネイル自慢", "1", "4", "0", "0", "1"));
      Rows.Add(new IllustsRow( "ID_5", "5", "お店の看板娘", "1", "5", "0", "0", "1"));
      Rows.Add(new IllustsRow( "ID_6", "6", "人気急上昇", "1", "6", "0", "0", "1"));
      Rows.Add(new IllustsRow( "ID_7", "7", "ナンバー入り", "1", "7", "0", "0", "1"));
      Rows.Add(new IllustsRow( "ID_8", "8", "売れっ子", "1", "8", "0", "0", "1"));
      Rows.Add(new IllustsRow( "ID_9", "9", "ナンバー2", "1", "9", "0", "0", "1"));
      Rows.Add(new IllustsRow( "ID_10", "10", "ナンバー1", "1", "10", "0", "0", "1"));
      Rows.Add(new IllustsRow( "ID_11", "11", "シルバー特待カード", "2", "0", "13", "0", "1"));
      Rows.Add(new IllustsRow( "ID_12", "12", "ゴールド特待カード", "2", "0", "14", "0", "1"));
      Rows.Add(new IllustsRow( "ID_13", "13", "プラチナ特待カード", "2", "0", "15", "0", "1"));
      Rows.Add(new IllustsRow( "ID_14", "14", "ブラック特待カード", "2", "0", "16", "0", "1"));
      Rows.Add(new IllustsRow( "ID_15", "15", "ダイヤモンド特待カード", "2", "0", "17", "0", "1"));
      // From here to ID_23 the seventh argument repeats the row's own number.
      Rows.Add(new IllustsRow( "ID_16", "16", "誕生日", "3", "0", "0", "16", "1"));
      Rows.Add(new IllustsRow( "ID_17", "17", "リュウの記念日", "3", "0", "0", "17", "1"));
      Rows.Add(new IllustsRow( "ID_18", "18", "田中の記念日", "3", "0", "0", "18", "1"));
      Rows.Add(new IllustsRow( "ID_19", "19", "西園寺の記念日", "3", "0", "0", "19", "1"));
      Rows.Add(new IllustsRow( "ID_20", "20", "ミカの記念日", "3", "0", "0", "20", "1"));
      Rows.Add(new IllustsRow( "ID_21", "21", "売上1億円", "3", "0", "0", "21", "1"));
      Rows.Add(new IllustsRow( "ID_22", "22", "売上3億円", "3", "0", "0", "22", "1"));
      Rows.Add(new IllustsRow( "ID_23", "23", "コンプリート", "3", "0", "0", "23", "1"));
      // These last three rows use third argument 5, not 4, and continue the sixth argument from 18
      // to 20.
      Rows.Add(new IllustsRow( "ID_24", "24", "SP_1", "5", "0", "18", "0", "1"));
      Rows.Add(new IllustsRow( "ID_25", "25", "SP_2", "5", "0", "19", "0", "1"));
      Rows.Add(new IllustsRow( "ID_26", "26", "SP_3", "5", "0", "20", "0", "1"));
    }
    private class NestedIllusts
    {
      /// <summary>
      /// The empty static constructor keeps the runtime from building instance before Instance is
      /// first read.
      /// </summary>
      static NestedIllusts ()
      {
      }
      internal static readonly Illusts instance = new Illusts();
    }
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
      ID_18,
      ID_19,
      ID_20,
      ID_21,
      ID_22,
      ID_23,
      ID_24,
      ID_25,
      ID_26,
    };
    
    public static Illusts Instance
    {
      get
      {
        return NestedIllusts.instance;
      }
    }
    /// <summary>
    /// Public and mutable; lookups index it by enum ordinal, so changing its order or length shifts
    /// which row each rowIds value returns.
    /// </summary>
    public List<IllustsRow> Rows = new List<IllustsRow>();
    
    public IGoogle2uRow GetGenRow(string in_RowString)
    { IGoogle2uRow value = null;
      try {
        // A numeral such as "26" parses but is past index 25; that ArgumentOutOfRangeException,
        // like a null name's ArgumentNullException, derives from ArgumentException and is logged
        // here.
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
        // A rowIds value cast from an integer outside 0 to 25 throws from the list indexer.
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    public IllustsRow GetRow(rowIds in_RowID)
    {   IllustsRow value = null;
      try {
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    public IllustsRow GetRow(string in_RowString)
    { IllustsRow value = null;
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
