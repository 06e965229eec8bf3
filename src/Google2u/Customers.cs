/*
 * Builds a fixed table of nine customer rows once, on first use of Instance, and serves lookups by
 * row name or rowIds value. Rows are added in the same order as rowNames and rowIds, so an enum
 * ordinal is the list index: ID_3 has ordinal 2 and returns Rows[2], the row whose second argument
 * is "3". Name lookups log an error and return null instead of throwing.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Google2u{
  public sealed class Customers : IGoogle2uDB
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
    };
    /// <summary>
    /// Every value, the comma-separated lists included, is passed as a string; a row added here
    /// must also go into rowNames and rowIds at the same position, or ordinals and rows stop
    /// matching.
    /// </summary>
    private Customers()
    {
      Rows.Add(new CustomersRow( "ID_1", "1", "会社員の佐藤", "仕事帰りに立ち寄る真面目な会社員。烏龍茶とビール、焼きそばがあればご機嫌。", "customer_01", "1", "1,2,12", "true"));
      Rows.Add(new CustomersRow( "ID_2", "2", "大学生の鈴木", "初めてのお店にどきどきの大学生。ウイスキーで少し背伸びしたいお年頃。", "customer_02", "1", "1,2,3", "true"));
      Rows.Add(new CustomersRow( "ID_3", "3", "キャバ嬢のミカ", "近くのお店で働くキャバ嬢。仕事明けにお酒とお菓子で一息つく。", "customer_03", "2", "3,4,5,13", "true"));
      Rows.Add(new CustomersRow( "ID_4", "4", "ホストのリュウ", "話し上手なホスト。テキーラで盛り上がるのが大好き。", "customer_04", "3", "4,5,6,14", "true"));
      Rows.Add(new CustomersRow( "ID_5", "5", "老紳士の田中", "物腰の柔らかい老紳士。日本酒とワインをゆっくり味わう。", "customer_05", "3", "7,8,9,15", "true"));
      Rows.Add(new CustomersRow( "ID_6", "6", "金持ちの西園寺", "お金に糸目をつけない資産家。シャンパンやドンペリを次々に注文する。", "customer_06", "4", "9,10,11,16,17", "true"));
      Rows.Add(new CustomersRow( "ID_7", "7", "医者の高橋", "忙しい合間に訪れる外科医。チーズをつまみにワインを楽しむ。", "customer_07", "3", "6,7,8,16", "true"));
      Rows.Add(new CustomersRow( "ID_8", "8", "社長の伊藤", "若くして会社を興した社長。景気よく高いお酒を注文する。", "customer_08", "4", "10,11,15,17", "true"));
      Rows.Add(new CustomersRow( "ID_9", "9", "常連の大森", "電話一本で駆けつけてくれる頼れる常連さん。来店するとテーブルが一気に賑やかになる。", "customer_09", "1", "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17", "false"));
    }
    private class NestedCustomers
    {
      /// <summary>
      /// The empty static constructor keeps the runtime from creating instance early, so the table
      /// is built when Instance is first read.
      /// </summary>
      static NestedCustomers ()
      {
      }
      internal static readonly Customers instance = new Customers();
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
    };
    
    public static Customers Instance
    {
      get
      {
        return NestedCustomers.instance;
      }
    }
    public List<CustomersRow> Rows = new List<CustomersRow>();
    
    public IGoogle2uRow GetGenRow(string in_RowString)
    { IGoogle2uRow value = null;
      try {
        // Enum.Parse also takes numerals: "0" yields ID_1, while "9" parses but is past the last
        // index; that ArgumentOutOfRangeException and a null name's ArgumentNullException both
        // derive from ArgumentException, so they are logged here too.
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
        // An integer cast to rowIds outside 0 to 8 makes the list indexer throw
        // ArgumentOutOfRangeException out of this method.
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    public CustomersRow GetRow(rowIds in_RowID)
    {   CustomersRow value = null;
      try {
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    public CustomersRow GetRow(string in_RowString)
    { CustomersRow value = null;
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
