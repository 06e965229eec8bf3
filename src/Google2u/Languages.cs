/*
 * Keeps a fixed table of display texts in memory and serves it through one shared instance. Each
 * row holds a key and four text columns. The private constructor fills Rows in a set order, and
 * the nested holder class runs that constructor once, the first time Instance is read. Lookups
 * turn a key into a list position: a rowIds value, or a name parsed into one, is cast to int and
 * used directly as the index into Rows. This works only while rowIds, rowNames and the order of
 * the Rows.Add calls list the keys in the same order.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Google2u{
  /// <summary>
  /// Sealed, and its only constructor is private, so no other Languages can be created or derived.
  /// </summary>
  public sealed class Languages : IGoogle2uDB
  {
    /// <summary>
    /// Lists the 89 keys as strings in the same order as rowIds and the Rows.Add calls, so
    /// rowNames[i], the enum member with value i and Rows[i] all name one key. Adding or removing a
    /// key means changing all three lists at the same position.
    /// </summary>
    public string[] rowNames = new string[]{
      "AddDiamond", 
      "After", 
      "AllCardCollected", 
      "AmountOfMerchandise", 
      "AppDescLink", 
      "AppImprove", 
      "AppNameLong", 
      "AppQuitMessage", 
      "AtHand", 
      "CallUsingOneDIamond", 
      "CanCallTimes", 
      "Cancel", 
      "CharmLevelUp", 
      "CharmLevelUpItem", 
      "Check", 
      "Close", 
      "ComeToTheStore", 
      "ContactUsUnderMessage", 
      "CurrentlyNotAvailable", 
      "Days", 
      "Diamond", 
      "DiamondAtHand", 
      "EventTicket", 
      "GIRL", 
      "Get", 
      "GetMerchandise", 
      "GoodFloatingHeart", 
      "GoodsArrived", 
      "GoodsArriving", 
      "HitHeartRepeatedly", 
      "KajitaCalling", 
      "KajitaCallingDiamond", 
      "KajitaComming", 
      "LikeMenu", 
      "MessageBossToWaiter1", 
      "MessageShopRemodeled", 
      "MessageWaiterToBoss1", 
      "MessageWaiterToBoss2", 
      "MessageWaiterToBoss3", 
      "MoneyAtHand", 
      "MoveClose", 
      "MoveReward", 
      "MovieMessage", 
      "MovieMessageTitle", 
      "MovieWatch", 
      "Mr", 
      "NameChanged", 
      "NetworkErrorMessage", 
      "No", 
      "NoDiamonds", 
      "NoItems", 
      "NormalCardsAmount", 
      "OneHundredMillion", 
      "OpenAlbumScreen", 
      "OpenChatScreen", 
      "Piece", 
      "PleaseWait", 
      "PrivilegeCardItem", 
      "Purchased", 
      "RequiredChameLevel", 
      "RequiredCharge", 
      "RequiredShopLevel", 
      "Retry", 
      "ReviewQuestion", 
      "ReviewReward", 
      "ReviewThanks", 
      "SEAL", 
      "Shippingstatus", 
      "SpecialCards", 
      "StatusCharmLevelMax", 
      "StatusCharmScore", 
      "StatusNextLevel", 
      "TapHeart", 
      "TapHere", 
      "TapPhone", 
      "TapTheFloatingHeart", 
      "ThanksBirthDay", 
      "TheTopRank", 
      "ThreeHundredMillion", 
      "Time", 
      "ToSell", 
      "TutorialMerchandiseFinger", 
      "TutorialRuiMessage1", 
      "TutorialRuiMessage2", 
      "TutorialWaiterMessage1", 
      "TutorialWaiterMessage2", 
      "Version", 
      "Yen", 
      "Yes", 
    };
    /// <summary>
    /// Adds one LanguagesRow per key, and the position of each call must equal the key's rowIds
    /// value: the first call is index 0 (AddDiamond) and the last is index 88 (Yes). Each call
    /// passes the key, then the Japanese text column, then three more text columns.
    /// </summary>
    private Languages()
    {
      // Text that takes a value carries {0}-style slots. In every row shown, all four columns use
      // the same slot numbers, so any column can be filled with the same arguments.
      Rows.Add(new LanguagesRow( "AddDiamond", "ダイヤを{0}個追加しました！", "{0} diamonds added!", "{0} diamonds added!", "{0} diamonds added!"));
      Rows.Add(new LanguagesRow( "After", "あと", "Remaining", "Remaining", "Remaining"));
      Rows.Add(new LanguagesRow( "AllCardCollected", "すべてのカードを集めました！", "All cards collected!", "All cards collected!", "All cards collected!"));
      Rows.Add(new LanguagesRow( "AmountOfMerchandise", "商品配置数：{0}", "Table size: {0}", "Table size: {0}", "Table size: {0}"));
      Rows.Add(new LanguagesRow( "AppDescLink", "キャバクラ経営ゲームで、みおと一緒にお店を盛り上げよう！ https://game.example/DL.html", "Run a hostess club with Mio! https://game.example/DL.html", "Run a hostess club with Mio! https://game.example/DL.html", "Run a hostess club with Mio! https://game.example/DL.html"));
      Rows.Add(new LanguagesRow( "AppImprove", "ご不便をおかけしています。よろしければ改善してほしい点をメールでお聞かせください。", "Sorry for the trouble. Would you tell us by mail what we should improve?", "Sorry for the trouble. Would you tell us by mail what we should improve?", "Sorry for the trouble. Would you tell us by mail what we should improve?"));
      Rows.Add(new LanguagesRow( "AppNameLong", "キャバクラ経営ゲーム　みおと夢のお店", "Hostess Club Manager: Mio's Dream Club", "Hostess Club Manager: Mio's Dream Club", "Hostess Club Manager: Mio's Dream Club"));
      Rows.Add(new LanguagesRow( "AppQuitMessage", "ゲームを終了しますか？", "Quit the game?", "Quit the game?", "Quit the game?"));
      Rows.Add(new LanguagesRow( "AtHand", "所持ダイヤ：{0}個", "Diamonds: {0}", "Diamonds: {0}", "Diamonds: {0}"));
      Rows.Add(new LanguagesRow( "CallUsingOneDIamond", "ダイヤを1個使って", "Use 1 diamond to", "Use 1 diamond to", "Use 1 diamond to"));
      Rows.Add(new LanguagesRow( "CanCallTimes", "呼べる回数", "Calls available", "Calls available", "Calls available"));
      Rows.Add(new LanguagesRow( "Cancel", "キャンセル", "Cancel", "Cancel", "Cancel"));
      Rows.Add(new LanguagesRow( "CharmLevelUp", "魅力度レベルアップ！", "Charm level up!", "Charm level up!", "Charm level up!"));
      Rows.Add(new LanguagesRow( "CharmLevelUpItem", "魅力度を上げるアイテムです", "Items that raise your charm", "Items that raise your charm", "Items that raise your charm"));
      Rows.Add(new LanguagesRow( "Check", "入荷済み", "In stock", "In stock", "In stock"));
      Rows.Add(new LanguagesRow( "Close", "閉じる", "Close", "Close", "Close"));
      // In this row, and in GoodFloatingHeart, Piece and Yen, the last two columns hold text that
      // differs from the English column. In every other row the last three columns repeat one
      // English text. The English fragment carries its own leading space, so text placed before it
      // needs none.
      Rows.Add(new LanguagesRow( "ComeToTheStore", "がご来店されるようになりました！", " will now visit the club!", "开始光临本店了！", "開始光臨本店了！"));
      Rows.Add(new LanguagesRow( "ContactUsUnderMessage", "以下の情報は消さずに送信してください", "Please keep the information below", "Please keep the information below", "Please keep the information below"));
      Rows.Add(new LanguagesRow( "CurrentlyNotAvailable", "このアイテムはまだ購入できません", "This item is not available yet.", "This item is not available yet.", "This item is not available yet."));
      Rows.Add(new LanguagesRow( "Days", "{0}日目", "Day {0}", "Day {0}", "Day {0}"));
      Rows.Add(new LanguagesRow( "Diamond", "ダイヤ", "Diamond", "Diamond", "Diamond"));
      Rows.Add(new LanguagesRow( "DiamondAtHand", "所持ダイヤ", "Diamonds", "Diamonds", "Diamonds"));
      Rows.Add(new LanguagesRow( "EventTicket", "イベントチケット", "Event ticket", "Event ticket", "Event ticket"));
      Rows.Add(new LanguagesRow( "GIRL", "みお", "Mio", "Mio", "Mio"));
      Rows.Add(new LanguagesRow( "Get", "GET!", "GET!", "GET!", "GET!"));
      Rows.Add(new LanguagesRow( "GetMerchandise", "この商品をそろえよう！", "Stock this product!", "Stock this product!", "Stock this product!"));
      Rows.Add(new LanguagesRow( "GoodFloatingHeart", "はハートがお好きなようです。ハートをたくさん集めましょう！", " love hearts. Collect lots of hearts!", "喜欢爱心，多收集一些爱心吧！", "喜歡愛心，多收集一些愛心吧！"));
      Rows.Add(new LanguagesRow( "GoodsArrived", "NEW 入荷", "New arrival", "New arrival", "New arrival"));
      Rows.Add(new LanguagesRow( "GoodsArriving", "入荷しました！", "Stocked!", "Stocked!", "Stocked!"));
      Rows.Add(new LanguagesRow( "HitHeartRepeatedly", "ハートボタンを連打しよう！", "Tap the heart button again and again!", "Tap the heart button again and again!", "Tap the heart button again and again!"));
      Rows.Add(new LanguagesRow( "KajitaCalling", "大森様を呼びますか？", "Call Mr. Omori?", "Call Mr. Omori?", "Call Mr. Omori?"));
      Rows.Add(new LanguagesRow( "KajitaCallingDiamond", "ダイヤを1個使って大森様を呼びますか？", "Use 1 diamond to call Mr. Omori?", "Use 1 diamond to call Mr. Omori?", "Use 1 diamond to call Mr. Omori?"));
      Rows.Add(new LanguagesRow( "KajitaComming", "オーナー、大森様がいらっしゃいました！", "Boss, Mr. Omori has arrived!", "Boss, Mr. Omori has arrived!", "Boss, Mr. Omori has arrived!"));
      Rows.Add(new LanguagesRow( "LikeMenu", "好きなメニュー", "Favorite menu", "Favorite menu", "Favorite menu"));
      // <name> is literal text inside the value and not a {0} slot, so {0}-style formatting leaves
      // it unchanged.
      Rows.Add(new LanguagesRow( "MessageBossToWaiter1", "<name>さん、素敵なお店をありがとう！これからもいっぱいがんばるね！", "<name>, thank you for this wonderful club! I'll keep doing my best!", "<name>, thank you for this wonderful club! I'll keep doing my best!", "<name>, thank you for this wonderful club! I'll keep doing my best!"));
      Rows.Add(new LanguagesRow( "MessageShopRemodeled", "お店の改装が完了しました！", "The club has been remodeled!", "The club has been remodeled!", "The club has been remodeled!"));
      // The English text here and in the next row ends with a space, which is kept as part of the
      // stored value.
      Rows.Add(new LanguagesRow( "MessageWaiterToBoss1", "オーナー、お店がすっかり豪華になりましたね！", "Boss, the club looks gorgeous now! ", "Boss, the club looks gorgeous now! ", "Boss, the club looks gorgeous now! "));
      Rows.Add(new LanguagesRow( "MessageWaiterToBoss2", "これなら高級なお酒も自信を持ってお出しできます。", "We can proudly serve the finest drinks here. ", "We can proudly serve the finest drinks here. ", "We can proudly serve the finest drinks here. "));
      Rows.Add(new LanguagesRow( "MessageWaiterToBoss3", "みおさんも喜んでいますよ！", "Mio is delighted too!", "Mio is delighted too!", "Mio is delighted too!"));
      Rows.Add(new LanguagesRow( "MoneyAtHand", "所持金", "Money", "Money", "Money"));
      Rows.Add(new LanguagesRow( "MoveClose", "今回はやめておく", "Not now", "Not now", "Not now"));
      Rows.Add(new LanguagesRow( "MoveReward", "イベントチケットを1枚もらいました！", "You got 1 event ticket!", "You got 1 event ticket!", "You got 1 event ticket!"));
      Rows.Add(new LanguagesRow( "MovieMessage", "動画を見るとイベントチケットが1枚もらえます。動画を見ますか？", "Watch a video to get 1 event ticket?", "Watch a video to get 1 event ticket?", "Watch a video to get 1 event ticket?"));
      Rows.Add(new LanguagesRow( "MovieMessageTitle", "オーナー、お店の宣伝動画を見てくれたら、イベントチケットを差し上げますよ！", "Boss, watch our promotion video and I'll give you an event ticket!", "Boss, watch our promotion video and I'll give you an event ticket!", "Boss, watch our promotion video and I'll give you an event ticket!"));
      Rows.Add(new LanguagesRow( "MovieWatch", "動画を見る", "Watch", "Watch", "Watch"));
      // Filling {0} with a name gives that name followed by a comma. The first column uses the
      // full-width comma.
      Rows.Add(new LanguagesRow( "Mr", "{0}様、", "{0},", "{0},", "{0},"));
      Rows.Add(new LanguagesRow( "NameChanged", "名前を変更しました", "Your name has been changed.", "Your name has been changed.", "Your name has been changed."));
      Rows.Add(new LanguagesRow( "NetworkErrorMessage", "通信エラーが発生しました。電波の良い所でもう一度お試しください。", "A network error occurred. Please try again where the signal is good.", "A network error occurred. Please try again where the signal is good.", "A network error occurred. Please try again where the signal is good."));
      Rows.Add(new LanguagesRow( "No", "いいえ", "No", "No", "No"));
      Rows.Add(new LanguagesRow( "NoDiamonds", "ダイヤが足りません", "Not enough diamonds.", "Not enough diamonds.", "Not enough diamonds."));
      Rows.Add(new LanguagesRow( "NoItems", "イベントチケットがありません", "You have no event tickets.", "You have no event tickets.", "You have no event tickets."));
      // Every column here ends with a space (the first column with a full-width one), so a count
      // appended to it is already separated.
      Rows.Add(new LanguagesRow( "NormalCardsAmount", "ノーマルカード　", "Normal cards ", "Normal cards ", "Normal cards "));
      Rows.Add(new LanguagesRow( "OneHundredMillion", "売上1億円達成！", "100 million yen reached!", "100 million yen reached!", "100 million yen reached!"));
      Rows.Add(new LanguagesRow( "OpenAlbumScreen", "アルバムにカードが追加されました！", "A card was added to your album!", "A card was added to your album!", "A card was added to your album!"));
      Rows.Add(new LanguagesRow( "OpenChatScreen", "みおからメッセージが届きました。チャットを開きますか？", "Mio sent you a message. Open the chat?", "Mio sent you a message. Open the chat?", "Mio sent you a message. Open the chat?"));
      Rows.Add(new LanguagesRow( "Piece", "個", " pcs", "个", "個"));
      Rows.Add(new LanguagesRow( "PleaseWait", "しばらくお待ちください…", "Please wait...", "Please wait...", "Please wait..."));
      Rows.Add(new LanguagesRow( "PrivilegeCardItem", "みおから特典カードが届くアイテムです", "Items that come with a bonus card from Mio", "Items that come with a bonus card from Mio", "Items that come with a bonus card from Mio"));
      Rows.Add(new LanguagesRow( "Purchased", "購入しました！", "Purchased!", "Purchased!", "Purchased!"));
      Rows.Add(new LanguagesRow( "RequiredChameLevel", "必要魅力度レベル：{0}", "Required charm level: {0}", "Required charm level: {0}", "Required charm level: {0}"));
      Rows.Add(new LanguagesRow( "RequiredCharge", "改装費用：{0}円", "Cost: {0} yen", "Cost: {0} yen", "Cost: {0} yen"));
      Rows.Add(new LanguagesRow( "RequiredShopLevel", "必要店舗レベル", "Required club level", "Required club level", "Required club level"));
      Rows.Add(new LanguagesRow( "Retry", "再試行", "Retry", "Retry", "Retry"));
      Rows.Add(new LanguagesRow( "ReviewQuestion", "ゲームを楽しんでいただけていますか？", "Are you enjoying the game?", "Are you enjoying the game?", "Are you enjoying the game?"));
      Rows.Add(new LanguagesRow( "ReviewReward", "レビューを書いていただくとダイヤを1個プレゼント！レビューを書きますか？", "Write a review and get 1 diamond! Write one now?", "Write a review and get 1 diamond! Write one now?", "Write a review and get 1 diamond! Write one now?"));
      Rows.Add(new LanguagesRow( "ReviewThanks", "ありがとうございます！ダイヤを1個プレゼントしました", "Thank you! You got 1 diamond.", "Thank you! You got 1 diamond.", "Thank you! You got 1 diamond."));
      Rows.Add(new LanguagesRow( "SEAL", "ボーイ", "Waiter", "Waiter", "Waiter"));
      Rows.Add(new LanguagesRow( "Shippingstatus", "来店に必要な商品", "Products needed for a visit", "Products needed for a visit", "Products needed for a visit"));
      Rows.Add(new LanguagesRow( "SpecialCards", "スペシャルカード", "Special cards", "Special cards", "Special cards"));
      Rows.Add(new LanguagesRow( "StatusCharmLevelMax", "魅力度 Lv.{0}", "Charm Lv.{0}", "Charm Lv.{0}", "Charm Lv.{0}"));
      Rows.Add(new LanguagesRow( "StatusCharmScore", "魅力度 {0}pt", "Charm {0} pt", "Charm {0} pt", "Charm {0} pt"));
      // This is the only row with two slots, so it needs two arguments. For example, 40 and 100
      // give "Next level 40 / 100" in the English column.
      Rows.Add(new LanguagesRow( "StatusNextLevel", "次のレベルまで {0} / {1}", "Next level {0} / {1}", "Next level {0} / {1}", "Next level {0} / {1}"));
      Rows.Add(new LanguagesRow( "TapHeart", "ハートをタップ！", "Tap the heart!", "Tap the heart!", "Tap the heart!"));
      Rows.Add(new LanguagesRow( "TapHere", "ここをタップ！", "Tap here!", "Tap here!", "Tap here!"));
      Rows.Add(new LanguagesRow( "TapPhone", "電話をタップ！", "Tap the phone!", "Tap the phone!", "Tap the phone!"));
      Rows.Add(new LanguagesRow( "TapTheFloatingHeart", "出てきたハートをタップ！", "Tap the floating heart!", "Tap the floating heart!", "Tap the floating heart!"));
      Rows.Add(new LanguagesRow( "ThanksBirthDay", "お誕生日をお祝いしてくれてありがとう！", "Thank you for celebrating my birthday!", "Thank you for celebrating my birthday!", "Thank you for celebrating my birthday!"));
      Rows.Add(new LanguagesRow( "TheTopRank", "最高ランクです！販売価格 {0}円", "Top rank! Selling price {0} yen", "Top rank! Selling price {0} yen", "Top rank! Selling price {0} yen"));
      Rows.Add(new LanguagesRow( "ThreeHundredMillion", "売上3億円達成！", "300 million yen reached!", "300 million yen reached!", "300 million yen reached!"));
      Rows.Add(new LanguagesRow( "Time", "回", "times", "times", "times"));
      Rows.Add(new LanguagesRow( "ToSell", "未入荷", "Not in stock", "Not in stock", "Not in stock"));
      Rows.Add(new LanguagesRow( "TutorialMerchandiseFinger", "商品をタップして回収しよう！", "Tap a product to collect it!", "Tap a product to collect it!", "Tap a product to collect it!"));
      Rows.Add(new LanguagesRow( "TutorialRuiMessage1", "みおのお店に遊びに来てね♪", "Come and visit Mio's club!", "Come and visit Mio's club!", "Come and visit Mio's club!"));
      Rows.Add(new LanguagesRow( "TutorialRuiMessage2", "#キャバクラ経営ゲーム", "#HostessClubManager", "#HostessClubManager", "#HostessClubManager"));
      Rows.Add(new LanguagesRow( "TutorialWaiterMessage1", "お店を宣伝しよう！", "Promote the club!", "Promote the club!", "Promote the club!"));
      Rows.Add(new LanguagesRow( "TutorialWaiterMessage2", "1日1回、宣伝するとイベントチケットがもらえます", "Share once a day to get an event ticket", "Share once a day to get an event ticket", "Share once a day to get an event ticket"));
      Rows.Add(new LanguagesRow( "Version", "バージョン", "Version", "Version", "Version"));
      // The English text is " yen" with a leading space, so a number placed before it reads "500
      // yen", while the first column joins with no space.
      Rows.Add(new LanguagesRow( "Yen", "円", " yen", "日元", "日圓"));
      // Last row, at index 88, matching Yes as the last rowIds member.
      Rows.Add(new LanguagesRow( "Yes", "はい", "Yes", "Yes", "Yes"));
    }
    /// <summary>
    /// Holder class whose static field creates the single Languages object. The runtime runs its
    /// initialiser once, when the field is first touched, and only Instance touches it.
    /// </summary>
    private class NestedLanguages
    {
      /// <summary>
      /// An explicit static constructor, even an empty one, makes the runtime initialise this class
      /// exactly at its first use rather than at any earlier moment it chooses. As a result, the
      /// rows are built on the first read of Instance.
      /// </summary>
      static NestedLanguages ()
      {
      }
      /// <summary>
      /// Created once per application domain; every Instance read returns this same object.
      /// </summary>
      internal static readonly Languages instance = new Languages();
    }
    /// <summary>
    /// Each member's value is the index of its row in Rows: AddDiamond is 0, After is 1, and so on
    /// up to Yes at 88. Inserting a member anywhere but the end shifts every later value, so the
    /// Rows.Add calls and rowNames must be reordered to match.
    /// </summary>
    public enum rowIds
    {
      AddDiamond,
      After,
      AllCardCollected,
      AmountOfMerchandise,
      AppDescLink,
      AppImprove,
      AppNameLong,
      AppQuitMessage,
      AtHand,
      CallUsingOneDIamond,
      CanCallTimes,
      Cancel,
      CharmLevelUp,
      CharmLevelUpItem,
      Check,
      Close,
      ComeToTheStore,
      ContactUsUnderMessage,
      CurrentlyNotAvailable,
      Days,
      Diamond,
      DiamondAtHand,
      EventTicket,
      GIRL,
      Get,
      GetMerchandise,
      GoodFloatingHeart,
      GoodsArrived,
      GoodsArriving,
      HitHeartRepeatedly,
      KajitaCalling,
      KajitaCallingDiamond,
      KajitaComming,
      LikeMenu,
      MessageBossToWaiter1,
      MessageShopRemodeled,
      MessageWaiterToBoss1,
      MessageWaiterToBoss2,
      MessageWaiterToBoss3,
      MoneyAtHand,
      MoveClose,
      MoveReward,
      MovieMessage,
      MovieMessageTitle,
      MovieWatch,
      Mr,
      NameChanged,
      NetworkErrorMessage,
      No,
      NoDiamonds,
      NoItems,
      NormalCardsAmount,
      OneHundredMillion,
      OpenAlbumScreen,
      OpenChatScreen,
      Piece,
      PleaseWait,
      PrivilegeCardItem,
      Purchased,
      RequiredChameLevel,
      RequiredCharge,
      RequiredShopLevel,
      Retry,
      ReviewQuestion,
      ReviewReward,
      ReviewThanks,
      SEAL,
      Shippingstatus,
      SpecialCards,
      StatusCharmLevelMax,
      StatusCharmScore,
      StatusNextLevel,
      TapHeart,
      TapHere,
      TapPhone,
      TapTheFloatingHeart,
      ThanksBirthDay,
      TheTopRank,
      ThreeHundredMillion,
      Time,
      ToSell,
      TutorialMerchandiseFinger,
      TutorialRuiMessage1,
      TutorialRuiMessage2,
      TutorialWaiterMessage1,
      TutorialWaiterMessage2,
      Version,
      Yen,
      Yes,
    };
    
    /// <summary>
    /// All callers share the one object and its Rows list, so a change made to Rows through one
    /// caller is seen by every other caller.
    /// </summary>
    public static Languages Instance
    {
      get
      {
        // Reading the holder's field is what runs its initialiser, so the table exists only after
        // something asks for it.
        return NestedLanguages.instance;
      }
    }
    /// <summary>
    /// The field initialiser runs before the constructor body, so the Rows.Add calls there have a
    /// list to add to. Lookups index this list by enum value, so adding, removing or reordering
    /// entries after construction makes keys point at the wrong row.
    /// </summary>
    public List<LanguagesRow> Rows = new List<LanguagesRow>();
    
    /// <summary>
    /// Returns the row typed as IGoogle2uRow and uses the same parsing as GetRow(string).
    /// </summary>
    public IGoogle2uRow GetGenRow(string in_RowString)
    { IGoogle2uRow value = null;
      try {
        // Enum.Parse matches member names case-sensitively: "Cancel" gives 11, and Rows[11] is the
        // Cancel row, while "cancel" throws. It also accepts a number written as text, so "5"
        // gives index 5, the AppImprove row.
        value = Rows[(int) System.Enum.Parse(typeof(rowIds), in_RowString)];
      }
      catch(System.ArgumentException) {
        // ArgumentException covers an unknown name and empty or blank text. Through its subclasses
        // it also covers a null argument and a parsed number past 88, where the list throws
        // ArgumentOutOfRangeException. All of these end here with a log entry and a null result.
        Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
      }
      // Null here means the text did not resolve to a row, so callers need to check for it before
      // reading columns.
      return value;
    }
    
    /// <summary>
    /// Casts the enum to its int value and indexes Rows without any parsing; for example,
    /// rowIds.Yes gives 88, the last row.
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
    /// Typed form of GetGenRow(rowIds): same index, but the row is returned as LanguagesRow, so
    /// callers need no cast.
    /// </summary>
    public LanguagesRow GetRow(rowIds in_RowID)
    {   LanguagesRow value = null;
      try {
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    /// <summary>
    /// Typed form of GetGenRow(string). It parses the name the same way and returns null after
    /// logging when the text does not resolve to a row.
    /// </summary>
    public LanguagesRow GetRow(string in_RowString)
    { LanguagesRow value = null;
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
