/*
 * Builds a fixed table of twelve rows once, on first use of Instance, and serves lookups by row
 * name or rowIds value. Rows are added in rowIds order, so ID_10 (ordinal 9) returns Rows[9]; name
 * lookups log and return null on a bad name.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Google2u{
  public sealed class EventLines : IGoogle2uDB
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
    };
    /// <summary>
    /// The rows come in groups of three sharing the third argument (3, 4, 5, then 6), each group
    /// ordered Send, Reply, Send; every value, numeric ones included, is a string literal.
    /// </summary>
    private EventLines()
    {
      Rows.Add(new EventLinesRow( "ID_1", "1", "3", "Send", "みおちゃん、今日は私がこのお店に初めて来た記念日なの！"));
      Rows.Add(new EventLinesRow( "ID_2", "2", "3", "Reply", "ミカさん、覚えてます！あの日から仲良くしてもらってうれしいです♪"));
      Rows.Add(new EventLinesRow( "ID_3", "3", "3", "Send", "これからも女子会しようね！乾杯！"));
      Rows.Add(new EventLinesRow( "ID_4", "4", "4", "Send", "今日は俺がこの店に通い始めた記念日なんだ"));
      Rows.Add(new EventLinesRow( "ID_5", "5", "4", "Reply", "リュウさん、覚えててくれたんですか？ありがとうございます！"));
      Rows.Add(new EventLinesRow( "ID_6", "6", "4", "Send", "同じ夜の仕事仲間として、これからも応援してるよ"));
      Rows.Add(new EventLinesRow( "ID_7", "7", "5", "Send", "今日はこの店に初めて来た記念の日でしてな"));
      Rows.Add(new EventLinesRow( "ID_8", "8", "5", "Reply", "田中さん、いつも優しくしてくださってありがとうございます！"));
      Rows.Add(new EventLinesRow( "ID_9", "9", "5", "Send", "みおさんの笑顔を見ると元気が出ますよ。これからもよろしく"));
      Rows.Add(new EventLinesRow( "ID_10", "10", "6", "Send", "今日は記念日だ！店中のシャンパンを開けてくれ！"));
      Rows.Add(new EventLinesRow( "ID_11", "11", "6", "Reply", "西園寺さん、すごい！ありがとうございます♪"));
      Rows.Add(new EventLinesRow( "ID_12", "12", "6", "Send", "はっはっは、みおの夢のためならお安いご用だ！"));
    }
    private class NestedEventLines
    {
      /// <summary>
      /// The empty static constructor keeps the table from being built before Instance is first
      /// read.
      /// </summary>
      static NestedEventLines ()
      {
      }
      internal static readonly EventLines instance = new EventLines();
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
    };
    
    public static EventLines Instance
    {
      get
      {
        return NestedEventLines.instance;
      }
    }
    /// <summary>
    /// Public and mutable; lookups index it by enum ordinal, so inserting or removing rows shifts
    /// which row each rowIds value returns, and a new row needs matching rowNames and rowIds
    /// entries at the same position.
    /// </summary>
    public List<EventLinesRow> Rows = new List<EventLinesRow>();
    
    public IGoogle2uRow GetGenRow(string in_RowString)
    { IGoogle2uRow value = null;
      try {
        // A numeral such as "12" parses but is past index 11; that ArgumentOutOfRangeException,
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
        // A rowIds value cast from an integer outside 0 to 11 throws from the list indexer.
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    public EventLinesRow GetRow(rowIds in_RowID)
    {   EventLinesRow value = null;
      try {
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    public EventLinesRow GetRow(string in_RowString)
    { EventLinesRow value = null;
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
