/*
 * Holds the tutorial script as a fixed, in-memory table of 70 generated rows and looks rows up by
 * id. The single Tutorials object is built on first use of Instance, and its constructor fills
 * Rows in id order. rowNames, the rowIds enum and that fill order all line up, so a row's id name,
 * its enum value and its list index point at the same row. Lookups turn a rowIds value, or its
 * name, into an int and index Rows. When a name can't be used, they log through Debug.LogError and
 * return null. Nothing in this file changes Rows after construction, but the list is public.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Google2u{
  public sealed class Tutorials : IGoogle2uDB
  {
    /// <summary>
    /// Lists the same 70 names as rowIds, in the same order, so rowNames[i] names Rows[i] as long
    /// as both keep that order.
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
    };
    /// <summary>
    /// Private, so the only instance is the one made by NestedTutorials. Each row takes six
    /// strings, numbers included: the first is its rowIds name and the second its 1-based position.
    /// The fourth value rises in runs (0,0,0,1,1,1,2,2,...) and the fifth counts 1, 2, 3 inside
    /// each run, so rows sharing a fourth value form consecutive groups of one to three. Some texts
    /// contain \n breaks, and two hold a &lt;name&gt; token that this file leaves as it is. A row
    /// inserted out of order would shift every later index away from its rowIds value.
    /// </summary>
    private Tutorials()
    {
      Rows.Add(new TutorialsRow( "ID_1", "1", "……オーナー、オーナー！", "0", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_2", "2", "よかった、気がつきましたね。", "0", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_3", "3", "今日からあなたがこのお店のオーナーですよ！", "0", "3", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_4", "4", "ここは繁華街の片すみにある、小さなキャバクラです。", "1", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_5", "5", "前のオーナーがいなくなってから、お客様はすっかり減ってしまいました。", "1", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_6", "6", "このままではお店がつぶれてしまいます……。\nどうかお店を立て直してください！", "1", "3", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_7", "7", "改めまして、ボーイです。\n今日からオーナーのお手伝いをさせていただきます。", "2", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_8", "8", "それでは、うちの看板キャストをご紹介しますね。", "2", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_9", "9", "はじめまして、みおです！", "3", "1", "みお"));
      Rows.Add(new TutorialsRow( "ID_10", "10", "新しいオーナーさんですよね？\nお名前を教えてください！", "3", "2", "みお"));
      Rows.Add(new TutorialsRow( "ID_11", "11", "<name>さんですね！", "4", "1", "みお"));
      Rows.Add(new TutorialsRow( "ID_12", "12", "これからよろしくお願いします！", "4", "2", "みお"));
      Rows.Add(new TutorialsRow( "ID_13", "13", "みおは、どうしてこのお店で働いているの？", "5", "1", "オーナー"));
      Rows.Add(new TutorialsRow( "ID_14", "14", "私、夢があるんです。", "6", "1", "みお"));
      Rows.Add(new TutorialsRow( "ID_15", "15", "1億円貯めて、いつか自分の夢を叶えたいんです！", "6", "2", "みお"));
      Rows.Add(new TutorialsRow( "ID_16", "16", "よし、このお店を盛り上げて、\n一緒に1億円を目指そう！", "7", "1", "オーナー"));
      Rows.Add(new TutorialsRow( "ID_17", "17", "<name>さん……ありがとうございます！", "8", "1", "みお"));
      Rows.Add(new TutorialsRow( "ID_18", "18", "私、いっぱいがんばりますね！", "8", "2", "みお"));
      Rows.Add(new TutorialsRow( "ID_19", "19", "さあオーナー、開店の時間です！", "9", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_20", "20", "お店の切り盛りは、わたくしがひとつずつご説明しますね。", "9", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_21", "21", "お客様がいらっしゃいました！", "10", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_22", "22", "お客様が注文した商品は、テーブルに並びます。", "10", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_23", "23", "テーブルの商品をタップして回収すると、売上になりますよ。", "10", "3", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_24", "24", "その調子です！\n商品の代金が売上に入りました。", "11", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_25", "25", "商品は時間がたつと次々に並びます。\nお客様は3分ほどで入れ替わるので、その前にどんどん回収しましょう。", "11", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_26", "26", "次はハートボタンです。", "12", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_27", "27", "画面下のハートボタンをタップしてみましょう。", "12", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_28", "28", "ハートボタンをタップすると、ハートメーターがたまります。", "13", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_29", "29", "何度もタップすると、ハートが飛び出してきますよ。\n連打してみましょう！", "13", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_30", "30", "飛び出したハートを取ると、メーターが一気にたまります。", "14", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_31", "31", "メーターが満タンになると、お客様が高い商品を注文してくださいますよ！", "14", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_32", "32", "続いては電話です。", "15", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_33", "33", "電話で大森様をお呼びすると、たくさんの商品を注文してくださいます。", "15", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_34", "34", "今回はイベントチケットを1枚差し上げます。\n電話をタップしてみましょう！", "15", "3", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_35", "35", "大森様がいらっしゃいました！", "16", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_36", "36", "大森様がいる間は、テーブルに商品が次々と並びます。", "16", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_37", "37", "どんどんタップして売上を稼ぎましょう！", "16", "3", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_38", "38", "たくさん売り上げましたね！", "17", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_39", "39", "次は売上を使って、お店の魅力度を上げましょう。\n下のアイテムボタンをタップしてください。", "17", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_40", "40", "ここでは魅力度アップアイテムを買うことができます。", "18", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_41", "41", "魅力度が上がると、みおさんのレベルが上がります。\nまずはこのアイテムを買ってみましょう！", "18", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_42", "42", "魅力度レベルが上がりました！", "19", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_43", "43", "みおさんからメッセージが届いたようです。\nチャットを見てみましょう。", "19", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_44", "44", "チャットでは、みおさんからのメッセージを読むことができます。", "20", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_45", "45", "写真が届いたら、右上のアルバムでいつでも見返せますよ。", "20", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_46", "46", "こちらはお客様の一覧です。", "21", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_47", "47", "お客様には、それぞれ好きな商品があります。\nこちらのお客様をタップしてみましょう。", "21", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_48", "48", "このお客様は、ウイスキーがお好きなようです。", "22", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_49", "49", "好きな商品をそろえると、そのお客様がご来店されるようになりますよ。", "22", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_50", "50", "ここはメニュー画面です。\n売上を使って商品を仕入れることができます。", "23", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_51", "51", "ウイスキーを仕入れてみましょう！", "23", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_52", "52", "ウイスキーを仕入れたので、新しいお客様がいらっしゃいますよ！", "24", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_53", "53", "お客様が変わると、注文される商品も変わります。", "24", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_54", "54", "次はお店の改装です。", "25", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_55", "55", "改装すると、テーブルに並べられる商品の数が増えます。\n下の店舗ボタンをタップしてください。", "25", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_56", "56", "改装には、売上と魅力度レベルが必要です。", "26", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_57", "57", "さっそくお店を改装してみましょう！", "26", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_58", "58", "お店がひと回り大きくなりましたね！", "27", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_59", "59", "これでテーブルにたくさんの商品を並べられます。", "27", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_60", "60", "お店を宣伝すると、新しいお客様に知ってもらえます。", "28", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_61", "61", "1日1回宣伝すると、イベントチケットがもらえますよ。\n宣伝ボタンをタップしてみましょう！", "28", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_62", "62", "宣伝ありがとうございます！", "29", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_63", "63", "イベントチケットは、大森様をお呼びするときに使えますよ。", "29", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_64", "64", "最後に、商品のランクを上げましょう。", "30", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_65", "65", "ランクが上がると、商品の販売価格が上がります。\n烏龍茶のランクを上げてみましょう！", "30", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_66", "66", "烏龍茶のランクが上がりました！", "31", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_67", "67", "商品のランクは、まんべんなく上げていくのがおすすめです。", "31", "2", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_68", "68", "説明は以上です！", "32", "1", "ボーイ"));
      Rows.Add(new TutorialsRow( "ID_69", "69", "売上を伸ばしてお店を大きくして、みおさんの夢を叶えてあげましょう。", "32", "2", "ボーイ"));
      // The 70th and last row lands at index 69, matching rowIds.ID_70.
      Rows.Add(new TutorialsRow( "ID_70", "70", "それではオーナー、よろしくお願いします！", "32", "3", "ボーイ"));
    }
    /// <summary>
    /// Keeping the instance in a nested class delays building the 70 rows until Instance is first
    /// read, and the runtime runs this type's initializer once.
    /// </summary>
    private class NestedTutorials
    {
      /// <summary>
      /// The empty static constructor keeps the compiler from marking the type beforefieldinit, so
      /// instance is created at its first access and not earlier.
      /// </summary>
      static NestedTutorials ()
      {
      }
      internal static readonly Tutorials instance = new Tutorials();
    }
    /// <summary>
    /// Values run from ID_1 = 0 to ID_70 = 69, so (int)value is the Rows index. For example,
    /// rowIds.ID_3 gives 2, and Rows[2] is the row built with "ID_3".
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
    };
    
    public static Tutorials Instance
    {
      get
      {
        return NestedTutorials.instance;
      }
    }
    /// <summary>
    /// Filled only by the private constructor. Instance field initializers run before the
    /// constructor body, so this list already exists when the rows are added.
    /// </summary>
    public List<TutorialsRow> Rows = new List<TutorialsRow>();
    
    /// <summary>
    /// Enum.Parse matches names case-sensitively, so "id_1" fails. It also accepts digit strings:
    /// "5" becomes rowIds value 5 and returns Rows[5], the ID_6 row. An unknown name, an empty or
    /// null string, or a number outside 0..69 ends in ArgumentException or one of its subclasses,
    /// which is caught, logged and turned into a null return.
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
    
    /// <summary>
    /// Casts the enum straight to an index, and every defined rowIds value falls in 0..69, so it
    /// names an existing row. GetGenRow hands rows out through IGoogle2uRow, while GetRow returns
    /// the same rows typed as TutorialsRow.
    /// </summary>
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
    /// Same lookup as GetGenRow(rowIds), typed as the concrete row.
    /// </summary>
    public TutorialsRow GetRow(rowIds in_RowID)
    {   TutorialsRow value = null;
      try {
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    /// <summary>
    /// Same parsing and null-on-failure behavior as GetGenRow(string), typed as TutorialsRow.
    /// </summary>
    public TutorialsRow GetRow(string in_RowString)
    { TutorialsRow value = null;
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
