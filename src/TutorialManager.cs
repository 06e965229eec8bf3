/*
 * Stores tutorial progress in PlayerPrefs as the name of a Scene member and moves it forward one
 * member at a time. Reading it back parses the name; a stored name that no longer parses restarts
 * at FirstIntro. The current scene's int value picks the matching Tutorials row and decides
 * whether the player is in the intro range, the game range or finished.
 */
using UnityEngine;

using System;
using Google2u;

public class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
    #region Enum
    /// <summary>
    /// Order matters. NextScene adds 1 to the int value, the range checks compare ints, and
    /// Tutorials rows are matched by int. Renaming a member breaks the stored progress, because it
    /// is saved by name.
    /// </summary>
    public enum Scene
    {
        Introduction,                   // イントロ
        FirstIntro,                     // 初めてのオリエンテーション
        BoysGreeting,                   // 独眼のあいさつ
        InputName,                      // 名前入力
        NameRegistered,                 // 名前登録完了
        OwnerQuestion,                  // マフィに確認
        RuiAnswer,                      // ルイの返答
        OwnerCheer,                     // マフィの応援
        RuiThankYou,                    // ルイの感謝
        FirstIntroFinish,               // 初めてのオリエンテーション終了
        
        GameIntro,                      // 始めるゲーム
        TableProduct,                   // テーブルを売る
        Heart,                          // 心を込める
        HeartTap,                       // 心をタップ
        EffectHeart,                    // 心のエフェクト
        Phone,                          // 電話
        MafieEvent,                     // マフィイベント
        AppealUpIntro,                  // 人気値上げ方法の提案
        AppealUping,                    // 人気アップ中
        AppealUped,                     // 人気値上がり
        Chat,                           // 世間話
        Customers,                      // お客様の確認
        CustomerDetail,                 // お客様の詳細
        Menu,                           // メニュー
        NextCustomer,                   // 新しいお客様
        Shops,                          // お店
        ShopUpgrade,                    // お店改修提案
        ShopUpgraded,                   // お店改修完了
        Sales,                          // セール提案
        Salesed,                        // セール完了
        ProductUpgrade,                 // 接客アイテムアップ提案
        ProductUpgraded,                // 接客アイテムアップ完了
        Outro,                          // エンディング提案
        Completed                       // 終了
    };
    #endregion

    #region KeyValue
    private static string KeyTutorialScene = "Key_TutorialScene";
    #endregion

    #region Method
    public static TutorialManager.Scene GetScene()
    {
        string storeScene = PlayerPrefs.GetString(KeyTutorialScene, Scene.Introduction.ToString());        
        Scene scene;
        try
        {
            // With no stored key, the default is Introduction. A stored name that does not match
            // any member throws and falls back to FirstIntro.
            scene = (Scene)System.Enum.Parse(typeof (Scene), storeScene);            
        }
        catch (SystemException r)
        {
            Debug.Log(r.ToString());
            scene = Scene.FirstIntro;
        }
        return scene;
    }

    public static void SetScene(Scene scene)
    {
        PlayerPrefs.SetString(KeyTutorialScene, scene.ToString());
    }

    public static void NextScene()
    {
        // Moves to the member declared next. For example, InputName becomes NameRegistered.
        var nextScene = (int)GetScene() + 1;
        SetScene((Scene)nextScene);
    }

    public static TutorialsRow GetStartTutorialsRow()
    {
        int scene = (int)GetScene();
        // Returns null when no Tutorials row has this scene's int value.
        return Google2u.Tutorials.Instance.Rows.Find((TutorialsRow t) => { return t._Scene == scene; });
    }

    public static bool IsFinished()
    {
        return GetScene() == Scene.Completed;
    }

    public static bool IsIntroTutorials()
    {
        // Both bounds are inclusive. Completed falls in neither this range nor the game range.
        return ((int)Scene.Introduction <= (int)GetScene() && (int)GetScene() <= (int)Scene.FirstIntroFinish);
    }

    public static bool IsGameTutorials()
    {
        return ((int)Scene.GameIntro <= (int)GetScene() && (int)GetScene() <= (int)Scene.Outro);
    }
    #endregion
}
