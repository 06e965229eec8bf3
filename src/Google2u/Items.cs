/*
 * Builds a fixed table of twenty rows once, on first use of Instance, and serves lookups by row
 * name or rowIds value. Rows follow rowIds order, so ID_13 (ordinal 12) returns Rows[12], the row
 * whose second argument is "13"; name lookups log and return null on a bad name.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Google2u{
  public sealed class Items : IGoogle2uDB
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
    };
    /// <summary>
    /// The third argument splits the rows into three runs: 1 for ID_1 to ID_12, 2 for ID_13 to
    /// ID_17 and 3 for ID_18 to ID_20; the sixth argument is "0" only in the first run.
    /// </summary>
    private Items()
    {
      // Within this run the fifth and seventh arguments both rise from row to row, from 8000 to
      // 25000000 and from 100 to 480000.
      Rows.Add(new ItemsRow( "ID_1", "1", "1", "ヘアアクセサリー", "8000", "0", "100"));
      Rows.Add(new ItemsRow( "ID_2", "2", "1", "ネイルチップ", "20000", "0", "260"));
      Rows.Add(new ItemsRow( "ID_3", "3", "1", "香水", "50000", "0", "680"));
      Rows.Add(new ItemsRow( "ID_4", "4", "1", "ネックレス", "100000", "0", "1400"));
      Rows.Add(new ItemsRow( "ID_5", "5", "1", "ドレス", "200000", "0", "2900"));
      Rows.Add(new ItemsRow( "ID_6", "6", "1", "ハイヒール", "400000", "0", "6000"));
      Rows.Add(new ItemsRow( "ID_7", "7", "1", "腕時計", "800000", "0", "12500"));
      Rows.Add(new ItemsRow( "ID_8", "8", "1", "ブランドバッグ", "1500000", "0", "24000"));
      Rows.Add(new ItemsRow( "ID_9", "9", "1", "イヤリング", "3000000", "0", "50000"));
      Rows.Add(new ItemsRow( "ID_10", "10", "1", "毛皮のコート", "6000000", "0", "105000"));
      Rows.Add(new ItemsRow( "ID_11", "11", "1", "指輪", "12000000", "0", "220000"));
      Rows.Add(new ItemsRow( "ID_12", "12", "1", "ティアラ", "25000000", "0", "480000"));
      Rows.Add(new ItemsRow( "ID_13", "13", "2", "シルバー特待カード", "500000", "20", "5000"));
      Rows.Add(new ItemsRow( "ID_14", "14", "2", "ゴールド特待カード", "2000000", "50", "18000"));
      Rows.Add(new ItemsRow( "ID_15", "15", "2", "プラチナ特待カード", "8000000", "100", "60000"));
      Rows.Add(new ItemsRow( "ID_16", "16", "2", "ブラック特待カード", "30000000", "200", "180000"));
      Rows.Add(new ItemsRow( "ID_17", "17", "2", "ダイヤモンド特待カード", "100000000", "400", "500000"));
      // ID_18 and ID_19 carry identical numbers; only the name differs.
      Rows.Add(new ItemsRow( "ID_18", "18", "3", "スペシャル衣装・浴衣", "50000000", "150", "100000"));
      Rows.Add(new ItemsRow( "ID_19", "19", "3", "スペシャル衣装・サンタ", "50000000", "150", "100000"));
      Rows.Add(new ItemsRow( "ID_20", "20", "3", "スペシャル衣装・ウェディング", "150000000", "300", "300000"));
    }
    private class NestedItems
    {
      /// <summary>
      /// The empty static constructor delays building the table until Instance is first read.
      /// </summary>
      static NestedItems ()
      {
      }
      internal static readonly Items instance = new Items();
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
    };
    
    public static Items Instance
    {
      get
      {
        return NestedItems.instance;
      }
    }
    public List<ItemsRow> Rows = new List<ItemsRow>();
    
    public IGoogle2uRow GetGenRow(string in_RowString)
    { IGoogle2uRow value = null;
      try {
        // A numeral such as "20" parses but is past index 19; that ArgumentOutOfRangeException,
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
        // A rowIds value cast from an integer outside 0 to 19 throws from the list indexer.
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    public ItemsRow GetRow(rowIds in_RowID)
    {   ItemsRow value = null;
      try {
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    public ItemsRow GetRow(string in_RowString)
    { ItemsRow value = null;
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
