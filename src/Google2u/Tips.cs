/*
 * Stores twenty-two short text messages as a fixed table behind a lazily created singleton.
 * TipsRow parses the numeric ID to an int, logging and keeping 0 when that fails, and keeps the
 * message text trimmed. Tips adds rows in the order of rowIds and rowNames, so an enum value
 * doubles as the list index. Its lookups log an error and return null when a name does not
 * resolve.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Google2u{
  [System.Serializable]
  public class TipsRow:IGoogle2uRow{
    public int _TipsID;
    public string _Value;
    private static System.Collections.Generic.Dictionary<string,int> columnIndexByName;
    /// <summary>
    /// Trim strips only leading and trailing whitespace, so \n line breaks inside a message
    /// survive. A message ending in a newline, however, would lose it.
    /// </summary>
    public TipsRow (string __ID, string __TipsID, string __Value)
    {
      int __TipsID_int;
      if( int.TryParse( __TipsID, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __TipsID_int ))
      {
      	_TipsID = __TipsID_int;
      } else {
      	Debug.LogError("Failed To Convert _TipsID string: " + __TipsID + " to int"); 
      }
      
      _Value = __Value.Trim();
      
    }
    public int Length {get{return 2;}}
    public string this[int i]{get {return GetStringDataByIndex(i);}}
    /// <summary>
    /// Position 0 gives the ID as decimal text and position 1 gives the message. Anything else
    /// returns an empty string.
    /// </summary>
    public string GetStringDataByIndex(int index){
      string retVal = string.Empty;
      switch(index){
        case 0:
      retVal = _TipsID.ToString();
      break;
        case 1:
      retVal = _Value.ToString();
      break;
      
      }
      return retVal;
    }
    /// <summary>
    /// Builds the shared static map of "TipsID" and "Value" on the first non-null call and reuses
    /// it for every row afterwards. Null or unmatched names return an empty string.
    /// </summary>
    public string GetStringData(string colID){
      string retVal = string.Empty;
      if (colID != null){
        if (columnIndexByName == null ){
              columnIndexByName = new System.Collections.Generic.Dictionary<string, int>(2) {
                { "TipsID", 0 },
      { "Value", 1 },
};
}

int index;
if( columnIndexByName.TryGetValue(colID, out index)){
        switch(index){
          case 0:
        retVal = _TipsID.ToString();
        break;
          case 1:
        retVal = _Value.ToString();
        break;
        
        }
}
      }
      return retVal;
    }
    /// <summary>
    /// The message is inserted as is, so a tip containing a line break makes the output span two
    /// lines.
    /// </summary>
    public override string ToString(){
      string retVal = string.Empty;
      retVal = retVal + "{TipsID : " + _TipsID.ToString() +"} ";
      retVal = retVal + "{Value : " + _Value.ToString() +"} ";
      return retVal;
    }
  }
  
  public sealed class Tips : IGoogle2uDB
  {
    /// <summary>
    /// Keeps the same order and count as rowIds, so index 9 here is "ID_10", matching rowIds.ID_10
    /// and Rows[9].
    /// </summary>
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
    };
    private Tips()
    {
      // Each row passes its row name, its ID as text, then the message. IDs run 1 to 22, so each
      // parses to an int one greater than the row's list index.
      Rows.Add(new TipsRow( "ID_1", "1", "商品のレベルはまんべんなくあげて\nいくといいよ！"));
      Rows.Add(new TipsRow( "ID_2", "2", "大森様は店舗レベルが上がると\n来店頻度があがってくるよ！"));
      Rows.Add(new TipsRow( "ID_3", "3", "SNSでの営業は1日に1回しか\nすることができないよ！"));
      Rows.Add(new TipsRow( "ID_4", "4", "1億円を貯めて\nみおの夢を叶えてあげよう！"));
      Rows.Add(new TipsRow( "ID_5", "5", "イベントを効果的に使おう！"));
      Rows.Add(new TipsRow( "ID_6", "6", "お店を改装すると商品がいっぱい\n配置されるよ！"));
      Rows.Add(new TipsRow( "ID_7", "7", "みおのTwitterをチェックしよう！"));
      Rows.Add(new TipsRow( "ID_8", "8", "みおのLINEスタンプ販売中！"));
      Rows.Add(new TipsRow( "ID_9", "9", "商品がたくさんある時は指を\nスライドさせよう！"));
      Rows.Add(new TipsRow( "ID_10", "10", "ボーイからの報告をチェックしよう！"));
      Rows.Add(new TipsRow( "ID_11", "11", "3億円貯めると新しいカードが\nもらえるよ！"));
      Rows.Add(new TipsRow( "ID_12", "12", "すべてのカードを集めるとコンプリート\nカードがもらえるよ！"));
      Rows.Add(new TipsRow( "ID_13", "13", "ハートを集めるとなにか起こるかも！"));
      Rows.Add(new TipsRow( "ID_14", "14", "大森様イベントには開放してある商品が\n出てくるよ！"));
      Rows.Add(new TipsRow( "ID_15", "15", "「おねがいしまーす！」の合図で、\nお客様が変わってしまうよ！"));
      Rows.Add(new TipsRow( "ID_16", "16", "お客様が変わる前に\n商品をすべて集めよう！"));
      Rows.Add(new TipsRow( "ID_17", "17", "店舗改装には魅力度を上げておかないと\n改装できないよ！"));
      Rows.Add(new TipsRow( "ID_18", "18", "店舗改装すると、商品がたくさん\n置けるよ！"));
      Rows.Add(new TipsRow( "ID_19", "19", "チャットページの右上に\nアルバムがあるよ！"));
      Rows.Add(new TipsRow( "ID_20", "20", "特典付きアイテムを買うと\nみおからカード付きで報告があるよ！"));
      Rows.Add(new TipsRow( "ID_21", "21", "魅力度が上がると、\nみおの衣装も変わるよ！"));
      Rows.Add(new TipsRow( "ID_22", "22", "ダイヤを使うと大森様を\n呼ぶことができるよ！"));
    }
    private class NestedTips
    {
      /// <summary>
      /// An explicit static constructor, even an empty one, makes the runtime create instance on
      /// the first read of Instance rather than at any earlier point.
      /// </summary>
      static NestedTips ()
      {
      }
      internal static readonly Tips instance = new Tips();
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
    };
    
    public static Tips Instance
    {
      get
      {
        return NestedTips.instance;
      }
    }
    public List<TipsRow> Rows = new List<TipsRow>();
    
    /// <summary>
    /// Numeric text is accepted too: "21" resolves to ID_22 and Rows[21]. "22" parses but overruns
    /// Rows, and that ArgumentOutOfRangeException is caught alongside the unknown-name and null
    /// cases because it derives from ArgumentException.
    /// </summary>
    public IGoogle2uRow GetGenRow(string in_RowString)
    { IGoogle2uRow value = null;
      try {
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
    
    /// <summary>
    /// Casts the enum to its integer and indexes Rows directly, so rowIds.ID_1 returns the first
    /// tip.
    /// </summary>
    public TipsRow GetRow(rowIds in_RowID)
    {   TipsRow value = null;
      try {
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    public TipsRow GetRow(string in_RowString)
    { TipsRow value = null;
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
