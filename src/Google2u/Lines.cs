/*
 * Holds 95 message rows in one shared, lazily built instance and looks them up by key. Each row
 * gives its key, a running number, a category (Level, Items, Event or Special), a group number, an
 * entry kind (Send, Image, Reply or Stamp) and a content value. Rows of one group sit next to each
 * other, and group numbers rise from 2 to 29 in list order, so reading Rows in order yields each
 * group's entries in sequence. Lookups cast a rowIds value, or a name parsed into one, to an index
 * into Rows, so ID_n is the row at index n-1.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Google2u{
  public sealed class Lines : IGoogle2uDB
  {
    /// <summary>
    /// Keys ID_1 to ID_95 in enum order, so rowNames[i] names the row at Rows[i]. A new key must go
    /// in at the same position here, in rowIds and in the constructor.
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
      "ID_23", 
      "ID_24", 
      "ID_25", 
      "ID_26", 
      "ID_27", 
      "ID_28", 
      "ID_29", 
      "ID_30", 
      "ID_31", 
      "ID_32", 
      "ID_33", 
      "ID_34", 
      "ID_35", 
      "ID_36", 
      "ID_37", 
      "ID_38", 
      "ID_39", 
      "ID_40", 
      "ID_41", 
      "ID_42", 
      "ID_43", 
      "ID_44", 
      "ID_45", 
      "ID_46", 
      "ID_47", 
      "ID_48", 
      "ID_49", 
      "ID_50", 
      "ID_51", 
      "ID_52", 
      "ID_53", 
      "ID_54", 
      "ID_55", 
      "ID_56", 
      "ID_57", 
      "ID_58", 
      "ID_59", 
      "ID_60", 
      "ID_61", 
      "ID_62", 
      "ID_63", 
      "ID_64", 
      "ID_65", 
      "ID_66", 
      "ID_67", 
      "ID_68", 
      "ID_69", 
      "ID_70", 
      "ID_71", 
      "ID_72", 
      "ID_73", 
      "ID_74", 
      "ID_75", 
      "ID_76", 
      "ID_77", 
      "ID_78", 
      "ID_79", 
      "ID_80", 
      "ID_81", 
      "ID_82", 
      "ID_83", 
      "ID_84", 
      "ID_85", 
      "ID_86", 
      "ID_87", 
      "ID_88", 
      "ID_89", 
      "ID_90", 
      "ID_91", 
      "ID_92", 
      "ID_93", 
      "ID_94", 
      "ID_95", 
    };
    /// <summary>
    /// Arguments by position are: key, running number equal to the key's number, category, group
    /// number, kind, and content. The category follows the group: groups 2 to 10 are Level, 11 to
    /// 15 are Items, 16 to 23 are Event and 24 to 29 are Special. Every group opens with a Send row
    /// followed by an Image row, then some mix of Send, Reply and Stamp rows. Groups 13 and 25 have
    /// no Reply.
    /// </summary>
    private Lines()
    {
      // Send and Reply content is display text. The <name> token is literal text left in the
      // string as is, not a {0}-style slot.
      Rows.Add(new LinesRow( "ID_1", "1", "Level", "2", "Send", "<name>さん、はじめて指名をもらえたよ！"));
      // In Image rows the content is a number, and in every Image row it equals the row's group
      // number: group 2 holds "2" and group 29 holds "29".
      Rows.Add(new LinesRow( "ID_2", "2", "Level", "2", "Image", "2"));
      Rows.Add(new LinesRow( "ID_3", "3", "Level", "2", "Send", "うれしくて写真撮っちゃった♪"));
      Rows.Add(new LinesRow( "ID_4", "4", "Level", "2", "Reply", "おめでとう、みお！"));
      Rows.Add(new LinesRow( "ID_5", "5", "Level", "3", "Send", "髪型を変えてみたの！どうかな？"));
      Rows.Add(new LinesRow( "ID_6", "6", "Level", "3", "Image", "3"));
      Rows.Add(new LinesRow( "ID_7", "7", "Level", "3", "Reply", "すごく似合ってるよ"));
      // Stamp rows hold an identifier rather than text, and the same identifier can recur in other
      // groups; stamp_01 appears here and again in group 22.
      Rows.Add(new LinesRow( "ID_8", "8", "Level", "3", "Stamp", "stamp_01"));
      Rows.Add(new LinesRow( "ID_9", "9", "Level", "4", "Send", "ネイルを新しくしたよ！見て見て♪"));
      Rows.Add(new LinesRow( "ID_10", "10", "Level", "4", "Image", "4"));
      Rows.Add(new LinesRow( "ID_11", "11", "Level", "4", "Reply", "きれいだね"));
      Rows.Add(new LinesRow( "ID_12", "12", "Level", "4", "Send", "えへへ、<name>さんのおかげで魅力度アップ中！"));
      Rows.Add(new LinesRow( "ID_13", "13", "Level", "5", "Send", "お客様に「お店の看板娘だね」って言われちゃった！"));
      Rows.Add(new LinesRow( "ID_14", "14", "Level", "5", "Image", "5"));
      Rows.Add(new LinesRow( "ID_15", "15", "Level", "5", "Reply", "みおはうちの看板だよ"));
      Rows.Add(new LinesRow( "ID_16", "16", "Level", "6", "Send", "<name>さん、最近指名がいっぱい入るようになったよ！"));
      Rows.Add(new LinesRow( "ID_17", "17", "Level", "6", "Image", "6"));
      Rows.Add(new LinesRow( "ID_18", "18", "Level", "6", "Reply", "すっかり人気者だね"));
      Rows.Add(new LinesRow( "ID_19", "19", "Level", "6", "Stamp", "stamp_02"));
      Rows.Add(new LinesRow( "ID_20", "20", "Level", "7", "Send", "ついにナンバー入りしたよ！"));
      Rows.Add(new LinesRow( "ID_21", "21", "Level", "7", "Image", "7"));
      Rows.Add(new LinesRow( "ID_22", "22", "Level", "7", "Reply", "すごいじゃないか"));
      Rows.Add(new LinesRow( "ID_23", "23", "Level", "7", "Send", "ありがとう！もっともっとがんばるね"));
      // \n is a C# escape, so the stored content holds a real line break between the two
      // sentences.
      Rows.Add(new LinesRow( "ID_24", "24", "Level", "8", "Send", "売れっ子って呼ばれるようになったの！\n夢に近づいてる気がする！"));
      Rows.Add(new LinesRow( "ID_25", "25", "Level", "8", "Image", "8"));
      Rows.Add(new LinesRow( "ID_26", "26", "Level", "8", "Reply", "一緒に1億円を目指そう"));
      Rows.Add(new LinesRow( "ID_27", "27", "Level", "9", "Send", "ナンバー2になったよ！\nトップまであと少し！"));
      Rows.Add(new LinesRow( "ID_28", "28", "Level", "9", "Image", "9"));
      Rows.Add(new LinesRow( "ID_29", "29", "Level", "9", "Reply", "ここまで来たね"));
      Rows.Add(new LinesRow( "ID_30", "30", "Level", "9", "Stamp", "stamp_03"));
      Rows.Add(new LinesRow( "ID_31", "31", "Level", "10", "Send", "<name>さん、ナンバー1になったよ！"));
      Rows.Add(new LinesRow( "ID_32", "32", "Level", "10", "Image", "10"));
      Rows.Add(new LinesRow( "ID_33", "33", "Level", "10", "Send", "ここまで来られたのは<name>さんのおかげ。\n本当にありがとう！"));
      Rows.Add(new LinesRow( "ID_34", "34", "Level", "10", "Reply", "これからもよろしくね"));
      // Items rows begin here with group 11. Group numbers keep rising through the whole list and
      // do not restart when the category changes.
      Rows.Add(new LinesRow( "ID_35", "35", "Items", "11", "Send", "<name>さん、シルバー特待カードありがとう！\nお礼に特別な写真を送るね♪"));
      Rows.Add(new LinesRow( "ID_36", "36", "Items", "11", "Image", "11"));
      Rows.Add(new LinesRow( "ID_37", "37", "Items", "11", "Reply", "ありがとう、大切にするよ"));
      Rows.Add(new LinesRow( "ID_38", "38", "Items", "12", "Send", "ゴールド特待カードまで！うれしい！"));
      Rows.Add(new LinesRow( "ID_39", "39", "Items", "12", "Image", "12"));
      Rows.Add(new LinesRow( "ID_40", "40", "Items", "12", "Reply", "みおの写真が見たくて"));
      Rows.Add(new LinesRow( "ID_41", "41", "Items", "13", "Send", "プラチナ特待カードのお礼に、特別なショットだよ。\nみんなにはナイショね♪"));
      Rows.Add(new LinesRow( "ID_42", "42", "Items", "13", "Image", "13"));
      Rows.Add(new LinesRow( "ID_43", "43", "Items", "13", "Stamp", "stamp_04"));
      Rows.Add(new LinesRow( "ID_44", "44", "Items", "14", "Send", "ブラック特待カードありがとう！\n<name>さんだけに見せる一枚です！"));
      Rows.Add(new LinesRow( "ID_45", "45", "Items", "14", "Image", "14"));
      Rows.Add(new LinesRow( "ID_46", "46", "Items", "14", "Reply", "ドキドキするね"));
      Rows.Add(new LinesRow( "ID_47", "47", "Items", "15", "Send", "ダイヤモンド特待カードなんてすごい！\nとっておきの写真だよ"));
      Rows.Add(new LinesRow( "ID_48", "48", "Items", "15", "Image", "15"));
      Rows.Add(new LinesRow( "ID_49", "49", "Items", "15", "Reply", "最高の一枚だね"));
      // Event rows begin at group 16. This group has two Send rows around its Image, so a group
      // may hold more than one Send.
      Rows.Add(new LinesRow( "ID_50", "50", "Event", "16", "Send", "<name>さん、お誕生日のお祝い本当にありがとう！"));
      Rows.Add(new LinesRow( "ID_51", "51", "Event", "16", "Image", "16"));
      Rows.Add(new LinesRow( "ID_52", "52", "Event", "16", "Send", "一生の思い出になったよ"));
      Rows.Add(new LinesRow( "ID_53", "53", "Event", "16", "Reply", "お誕生日おめでとう、みお"));
      Rows.Add(new LinesRow( "ID_54", "54", "Event", "17", "Send", "今日はリュウさんの記念日だったね！"));
      Rows.Add(new LinesRow( "ID_55", "55", "Event", "17", "Image", "17"));
      Rows.Add(new LinesRow( "ID_56", "56", "Event", "17", "Reply", "素敵な記念日になったね"));
      Rows.Add(new LinesRow( "ID_57", "57", "Event", "18", "Send", "田中さんの記念日、お祝いできてよかった♪"));
      Rows.Add(new LinesRow( "ID_58", "58", "Event", "18", "Image", "18"));
      Rows.Add(new LinesRow( "ID_59", "59", "Event", "18", "Reply", "いつもありがたいお客様だね"));
      Rows.Add(new LinesRow( "ID_60", "60", "Event", "19", "Send", "西園寺さんのシャンパン、すごかったね！"));
      Rows.Add(new LinesRow( "ID_61", "61", "Event", "19", "Image", "19"));
      Rows.Add(new LinesRow( "ID_62", "62", "Event", "19", "Reply", "お店が大盛り上がりだったね"));
      Rows.Add(new LinesRow( "ID_63", "63", "Event", "20", "Send", "ミカさんと記念日の女子会しちゃった♪"));
      Rows.Add(new LinesRow( "ID_64", "64", "Event", "20", "Image", "20"));
      Rows.Add(new LinesRow( "ID_65", "65", "Event", "20", "Reply", "楽しそうだったね"));
      Rows.Add(new LinesRow( "ID_66", "66", "Event", "21", "Send", "<name>さん、売上1億円達成したよ！"));
      Rows.Add(new LinesRow( "ID_67", "67", "Event", "21", "Image", "21"));
      Rows.Add(new LinesRow( "ID_68", "68", "Event", "21", "Send", "夢が叶ったのは<name>さんのおかげ。\n本当にありがとう！"));
      Rows.Add(new LinesRow( "ID_69", "69", "Event", "21", "Reply", "おめでとう、みお！"));
      Rows.Add(new LinesRow( "ID_70", "70", "Event", "22", "Send", "売上3億円だって！信じられない！"));
      Rows.Add(new LinesRow( "ID_71", "71", "Event", "22", "Image", "22"));
      Rows.Add(new LinesRow( "ID_72", "72", "Event", "22", "Reply", "みおとなら、もっと上を目指せるよ"));
      // A Stamp may follow a Reply, because after the leading Send and Image rows the order of
      // kinds within a group varies.
      Rows.Add(new LinesRow( "ID_73", "73", "Event", "22", "Stamp", "stamp_01"));
      Rows.Add(new LinesRow( "ID_74", "74", "Event", "23", "Send", "カードが全部そろったね！"));
      Rows.Add(new LinesRow( "ID_75", "75", "Event", "23", "Image", "23"));
      Rows.Add(new LinesRow( "ID_76", "76", "Event", "23", "Send", "最後まで見てくれてありがとう、<name>さん！"));
      Rows.Add(new LinesRow( "ID_77", "77", "Event", "23", "Reply", "全部宝物だよ"));
      // Special rows begin at group 24 and run to group 29 at the end of the list.
      Rows.Add(new LinesRow( "ID_78", "78", "Special", "24", "Send", "<name>さん、浴衣ありがとう！\n夏祭りに行きたいな♪"));
      Rows.Add(new LinesRow( "ID_79", "79", "Special", "24", "Image", "24"));
      Rows.Add(new LinesRow( "ID_80", "80", "Special", "24", "Reply", "浴衣姿、きれいだよ"));
      Rows.Add(new LinesRow( "ID_81", "81", "Special", "25", "Send", "メリークリスマス！\nサンタのみおからプレゼントだよ♪"));
      Rows.Add(new LinesRow( "ID_82", "82", "Special", "25", "Image", "25"));
      Rows.Add(new LinesRow( "ID_83", "83", "Special", "25", "Stamp", "stamp_02"));
      Rows.Add(new LinesRow( "ID_84", "84", "Special", "26", "Send", "ウェディングドレス、着てみちゃった……！"));
      Rows.Add(new LinesRow( "ID_85", "85", "Special", "26", "Image", "26"));
      Rows.Add(new LinesRow( "ID_86", "86", "Special", "26", "Reply", "言葉が出ないくらいきれいだ"));
      Rows.Add(new LinesRow( "ID_87", "87", "Special", "27", "Send", "<name>さんのためにがんばっちゃった♪"));
      Rows.Add(new LinesRow( "ID_88", "88", "Special", "27", "Image", "27"));
      Rows.Add(new LinesRow( "ID_89", "89", "Special", "27", "Reply", "ありがとう！"));
      Rows.Add(new LinesRow( "ID_90", "90", "Special", "28", "Send", "これはレアな一枚だよ！"));
      Rows.Add(new LinesRow( "ID_91", "91", "Special", "28", "Image", "28"));
      Rows.Add(new LinesRow( "ID_92", "92", "Special", "28", "Reply", "大切にするね"));
      Rows.Add(new LinesRow( "ID_93", "93", "Special", "29", "Send", "いつもありがとう！\nこれからもよろしくね"));
      Rows.Add(new LinesRow( "ID_94", "94", "Special", "29", "Image", "29"));
      // Last row, at index 94, matching ID_95 as the last rowIds member.
      Rows.Add(new LinesRow( "ID_95", "95", "Special", "29", "Reply", "こちらこそよろしく"));
    }
    private class NestedLines
    {
      /// <summary>
      /// The explicit static constructor makes the rows build exactly when Instance is first read,
      /// not at an earlier moment chosen by the runtime.
      /// </summary>
      static NestedLines ()
      {
      }
      internal static readonly Lines instance = new Lines();
    }
    /// <summary>
    /// Each value is the key number minus one: ID_33 is 32, and Rows[32] is the row whose running
    /// number is "33". New keys belong at the end so that existing values do not shift.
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
      ID_18,
      ID_19,
      ID_20,
      ID_21,
      ID_22,
      ID_23,
      ID_24,
      ID_25,
      ID_26,
      ID_27,
      ID_28,
      ID_29,
      ID_30,
      ID_31,
      ID_32,
      ID_33,
      ID_34,
      ID_35,
      ID_36,
      ID_37,
      ID_38,
      ID_39,
      ID_40,
      ID_41,
      ID_42,
      ID_43,
      ID_44,
      ID_45,
      ID_46,
      ID_47,
      ID_48,
      ID_49,
      ID_50,
      ID_51,
      ID_52,
      ID_53,
      ID_54,
      ID_55,
      ID_56,
      ID_57,
      ID_58,
      ID_59,
      ID_60,
      ID_61,
      ID_62,
      ID_63,
      ID_64,
      ID_65,
      ID_66,
      ID_67,
      ID_68,
      ID_69,
      ID_70,
      ID_71,
      ID_72,
      ID_73,
      ID_74,
      ID_75,
      ID_76,
      ID_77,
      ID_78,
      ID_79,
      ID_80,
      ID_81,
      ID_82,
      ID_83,
      ID_84,
      ID_85,
      ID_86,
      ID_87,
      ID_88,
      ID_89,
      ID_90,
      ID_91,
      ID_92,
      ID_93,
      ID_94,
      ID_95,
    };
    
    /// <summary>
    /// The first read builds all 95 rows; later reads return the same object and the same Rows
    /// list.
    /// </summary>
    public static Lines Instance
    {
      get
      {
        return NestedLines.instance;
      }
    }
    /// <summary>
    /// Filled only by the constructor, in rowIds order. Lookups index it by enum value, so adding,
    /// removing or reordering entries later makes keys resolve to other rows.
    /// </summary>
    public List<LinesRow> Rows = new List<LinesRow>();
    
    public IGoogle2uRow GetGenRow(string in_RowString)
    { IGoogle2uRow value = null;
      try {
        // Name matching is case-sensitive: "ID_7" resolves to index 6, while "id_7" fails. A
        // number written as text also parses, so "7" gives index 7, which is ID_8 rather than
        // ID_7.
        value = Rows[(int) System.Enum.Parse(typeof(rowIds), in_RowString)];
      }
      catch(System.ArgumentException) {
        // Reached for an unknown name, null, empty text or a number past 94; the method then
        // returns null.
        Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
      }
      return value;
    }
    
    public IGoogle2uRow GetGenRow(rowIds in_RowID)
    {   IGoogle2uRow value = null;
      try {
        // Indexes Rows directly by the enum's int value with no name parsing; for example,
        // rowIds.ID_1 gives the first row.
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    /// <summary>
    /// Typed counterpart of GetGenRow(rowIds): same index, with the row returned as LinesRow so
    /// callers need no cast.
    /// </summary>
    public LinesRow GetRow(rowIds in_RowID)
    {   LinesRow value = null;
      try {
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    public LinesRow GetRow(string in_RowString)
    { LinesRow value = null;
      try {
        // Uses the same parsing as GetGenRow(string), so the same case and numeric-text rules
        // apply, and it returns null after logging on failure.
        value = Rows[(int) System.Enum.Parse(typeof(rowIds), in_RowString)];
      }
      catch(System.ArgumentException) {
        Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
      }
      return value;
    }
  }
  
}
