/*
 * Acts as the single persistent UI controller. The first instance survives scene loads, and the
 * static members forward to it through _instance. Menu prefabs are opened and closed through a
 * shared pair of helpers that also switch the footer, the banner ad and the square web-view ad.
 * Curtain, black-panel and illustration animations are chained through callbacks to play special
 * events, and a pending curtain callback is stored until Spine reports the animation complete. The
 * class also drives the tutorial and message box with the boy animation, the spotlight overlay,
 * the network-fetched information page and the review dialogs. Every static call needs Awake to
 * have run first.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Google2u;
using Utilities;
using System;
using System.Collections.Generic;

public class DefaultUI : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake. Every static member dereferences it, so a static call made before
    /// Awake throws a NullReferenceException.
    /// </summary>
    static DefaultUI _instance;

    // 外部参照
    #region Property

    public static bool IsOpenMenus = false;
    // ------------------default
    [Header ( "Default" )]
    public RectTransform defaultCanvas;

    /// <summary>
    /// フッター取得
    /// </summary>
    public static Footer Footer { get { return _instance.mFooter; } }
    /// <summary>
    /// May be left unassigned; SetActiveFooter skips the call when it is null.
    /// </summary>
    public Footer mFooter = null;
    public GameObject blackPanel = null;
    public LoginBonusPanel LoginBonusPanelPref = null;

    // ------------------Menu
    [Header ( "Menu" )]
    public RectTransform menuCanvas;

    /// <summary>
    /// メニュー取得
    /// </summary>
    public static RectTransform MenuCanvas { get { return _instance.menuCanvas; } }

    // メニュー追加時にここ各メニューのプレファブを登録する
    public DiaItems DiaItemsPrefab = null;
    public IllustsAlbum IllustsAlbumPrefab = null;
    public ProductMenuItems ProductMenuItemsPrefab = null;
    public CustomerItems CustomerItemsPrefab = null;
    public ShoppingItems ShoppingItemsPrefab = null;
    public ShopItems ShopItemsPrefab = null;
    public ChatItems ChatItemsPrefab = null;
    public ChatItems EventChatItemsPrefab = null;
    public Settings SettingsPrefab = null;

    // ------------------WebView
    [Header ( "WebView" )]
    public GameObject amoAdPanel = null;
    public UniWebView webViewHeader;
    /// <summary>
    /// Configured once in Start and then only shown or hidden through IsActiveAMoAdNatural.
    /// </summary>
    public UniWebView webViewSquare;

    public WebViewPanel WebViewPanelPrefab = null;
    public TipsViewPanel TipsViewPanelPrefab = null;

    /// <summary>
    /// AMoAdパネル取得
    /// </summary>
    public static GameObject AmoAdPanel { get { return _instance.amoAdPanel; } }

    // ------------------Boy
    [Header ( "Boy" )]
    public RectTransform boyCanvas;

    public SkeletonAnimation boyAnimation;
    public MessageBox messageBox;

    // ------------------Special Effect
    [Header ( "Special Effect" )]
    public ShowIllust  ShowIllustPrefab;

    /// <summary>
    /// 特殊演出用カメラ
    /// </summary>
    public static Camera CameraSPEffect { get { return _instance.cameraSPEffect; } }
    public Camera cameraSPEffect;
    public SkeletonAnimation animeCurtain;
    /// <summary>
    /// Holds only one pending curtain callback. A CurtainClose or CurtainOpen call with a nonzero
    /// time scale overwrites it, even with null, so a callback stored earlier is dropped if another
    /// curtain starts first.
    /// </summary>
    System.Action  curtainFinishDelegate;

    /// <summary>
    /// Label animated by ChangeCall and hidden again by ChangeStart.
    /// </summary>
    public Text txtChange;

    // ------------------Spotlight
    [Header ( "Spotlight" )]
    public Camera cameraSpotlight;
    public RectTransform spotlightCanvas;
    public Text SpotlightUITEXTPrefab;
    /// <summary>
    /// Static list of objects currently placed under the spotlight. When it is empty, closing a
    /// message box or tutorial also turns off the spotlight camera.
    /// </summary>
    static List<GameObject>  spotLightObjects = new List<GameObject> ();
    #endregion

    /// <summary>
    /// Keeps the first instance and marks it to persist across scenes; any later copy destroys
    /// itself so _instance keeps pointing at the original.
    /// </summary>
    void Awake ()
    {
        if ( _instance == null )
        {
            _instance = this;
            DontDestroyOnLoad ( gameObject );
        }
        else
        {
            // シングルトンで実装しているためここにはこない
            DestroyObject ( gameObject );
        }
    }
    void Start ()
    {
        // A zero time scale runs Finish immediately without storing it; the curtain state keeps
        // this time scale until the next CurtainClose or CurtainOpen call.
        CurtainOpen ( 0.0f );
        animeCurtain.state.Complete += OnCompleteCurtainAnimation;
        boyCanvas.gameObject.SetActive ( false );

        // AMoAdUnit  - Footer
        SystemManager.ADF.hideBannerAd ( 1 );

        // AMoAdUnit - Square
        webViewSquare.url = PlayerSettingsValue.AMOAD_URLS[Application.platform == RuntimePlatform.Android ? "Android" : "iOS"];
        webViewSquare.Load ();
        webViewSquare.AutoWebViewInsets ( menuCanvas, 180, 375, new Vector2 ( 290, 200 ) );
        webViewSquare.SetBackgroundColor ( Color.clear );
        webViewSquare.SetShowSpinnerWhenLoading ( false );
        // The square view loads in the background but stays hidden until IsActiveAMoAdNatural
        // shows it.
        webViewSquare.Hide ( false, UniWebViewTransitionEdge.None );

        // The load-begin hook is attached only on Android.
        if ( Application.platform == RuntimePlatform.Android )
        {
            webViewSquare.OnLoadBegin += OnLoadBegin;
        }
    }
    /// <summary>
    /// When a navigation inside the square view targets the ad click host, the URL is opened in the
    /// external browser and the web view stops, so the page does not load inside the small view.
    /// The host must appear after the start of the URL, which any URL beginning with a scheme
    /// satisfies.
    /// </summary>
    void OnLoadBegin ( UniWebView webView, string loadingUrl )
    {
        if ( 0 < loadingUrl.IndexOf ( "d.amoad.com" ) )
        {
            Application.OpenURL ( loadingUrl );
            webView.Stop ();
        }
    }

    #region Tips

    /// <summary>
    /// Either hands Close to a new tips panel or, when tips cannot be shown, runs Close at once so
    /// the caller's flow continues. Close is assigned after Show.
    /// </summary>
    public static void ShowTips ( Action Close = null )
    {
        if ( SystemManager.CanShowTips () )
        {
            var v = Instantiate ( _instance.TipsViewPanelPrefab );
            v.Show ();
            v.Close = Close;
        }
        else
        {
            if ( Close != null ) { Close ();}
        }
    }
    #endregion
    #region

    /// <summary>
    /// お知らせ用
    /// </summary>
    public static void ShowInformation ( bool isSplashShow = true, Action Close = null )
    {
        // Waiting dialog with its button row hidden, so the user cannot dismiss it. Every callback
        // below dismisses it.
        var dialog = DefaultDialog.Instantiate ( DialogStyle.OK, Google2uStringLocalize.GetLocalize ( Google2u.Languages.rowIds.PleaseWait ) );
        dialog.btnYes.transform.parent.gameObject.SetActive ( false );
        dialog.Show ();

        // The first callback receives the response. The other three each dismiss the wait dialog
        // and show the network error dialog, passing Close along so the caller still continues.
        SystemManager.NetworkConnection ( "https://game-news.example/info/information.json?ts=" + DateTime.Now.ToString ( "yyMMddhhmmss" ),
        ( _www ) =>
        {
            // エディター用
            Utilities.DebugEx.EditorCode ( () => { Debug.Log ( _www.text ); } );
            dialog.Dismiss ();
            // MiniJSON yields null for unparsable text, and that null leads to the error branch
            // below.
            var settings = MiniJSON.Json.Deserialize ( _www.text ) as System.Collections.IDictionary;
            if ( settings != null )
            {
                // Header
                string url = settings["url"] + "?ts=" + DateTime.Now.ToString ( "yyMMddhhmmss" );

                if ( settings["review"] != null )
                {
                    // The field must be a JSON string holding an integer. For example, "3" stores
                    // 3 under PrefKey.Review.
                    int value = int.Parse ( settings["review"] as string );
                    PlayerPrefs.SetInt ( "PrefKey.Review", value );
                }
                if ( isSplashShow )
                {
                    // スプラッシュ
                    bool show_splash = ( 1 == int.Parse ( settings["show_splash"] as string ) );
                    if ( !show_splash )
                    {
                        if ( Close != null ) { Close (); }
                        return;
                    }
                    // お知らせを表示
                    bool close = ( 1 == int.Parse ( settings["close"] as string ) );
                    var panel = Instantiate ( _instance.WebViewPanelPrefab );
                    panel.ShowWeb ( url, isShowClose: close, isShowCheckBox: true, isNextOpenBrowser: true, closed: Close );
                    panel._webView.AutoWebViewInsets ( MenuCanvas, 485, 0, new Vector2 ( 900f, 750f ) );
                }
                else
                {
                    // メニューのお知らせ
                    var panel = Instantiate ( _instance.WebViewPanelPrefab );
                    // Menu path passes positional flags and uses a taller 850 height than the
                    // splash path's 750.
                    panel.ShowWeb ( url, true, false, true, closed: Close );
                    panel._webView.AutoWebViewInsets ( MenuCanvas, 485, 0, new Vector2 ( 900f, 850f ) );
                }
            }
            else
            {
                SystemManager.ShowNetWorkErrorDialog ( string.Empty, Close );
            }
        },
        () =>
        {
            dialog.Dismiss ();
            SystemManager.ShowNetWorkErrorDialog ( string.Empty, Close );
        },
        ( _fail ) =>
        {

            dialog.Dismiss ();
            SystemManager.ShowNetWorkErrorDialog ( string.Empty, Close );
        },
        () =>
        {
            dialog.Dismiss ();
            SystemManager.ShowNetWorkErrorDialog ( string.Empty, Close );
        } );
    }
    // 特殊演出再生の実行
    System.Collections.IEnumerator PlayAnimations ( ShowIllust.Style style, System.Action Finish )
    {
        bool isCustomerEvent = false;
        switch ( style )
        {
            // 実演出のみ 黒背景を表示する
            case ShowIllust.Style.BirthDay:
            case ShowIllust.Style.Complete:
                SetActiveBlack ( true );

                // 黒ふちが出ているときは非アクティブのなるのでまつ
                if ( GameLogic.Instance ().IsCharacterChangeWait )
                {
                    // Blocking wait dialog, shown only while another character change is still
                    // pending; it is polled every frame.
                    var dialog = DefaultDialog.Instantiate ( DialogStyle.OK, Google2uStringLocalize.GetLocalize ( Google2u.Languages.rowIds.PleaseWait ) );
                    dialog.btnYes.transform.parent.gameObject.SetActive ( false );
                    dialog.Show ();
                    while ( GameLogic.Instance ().IsCharacterChangeWait )
                    {
                        yield return null; // 1フレーム待機
                    }
                    dialog.Dismiss ();
                }
                break;
            default:
                isCustomerEvent = true;
                break;
        }

        GameLogic.Instance ().IsCharacterChangeWait = true;
        if ( IsOpenMenus )
        {
            IsActiveAMoAdHeader ( false );
            CameraSPEffect.enabled = true;
        }

        // No callback is stored; the fixed 1 s wait below stands in for the close animation.
        CurtainClose ();

        // 閉じたら処理開始
        yield return new WaitForSeconds ( 1.0f );

        CurtainOpen ();
        yield return new WaitForEndOfFrame ();

        // 開店テキスト
        if ( isCustomerEvent )
        {
            // The event chat's Finish clears the flag that releases the loop below, closes the
            // menus and hides the square ad. If a ChatItems is already open, ShowEventChat runs
            // this Finish immediately.
            ShowEventChat ( () =>
            {
                isCustomerEvent = false;
                CloseMenus ();
                IsActiveAMoAdNatural ( false );
            } );
        }
        // お客さんのテキストが閉じるまで待つ
        while ( isCustomerEvent )
        {
            yield return new WaitForEndOfFrame ();
        }


        ShowIllustAnimation ( style, () =>
        {
            // Each step starts the next from its completion callback. CurtainOpen is reached
            // through CallWaitForSeconds, so its delegate is stored after
            // OnCompleteCurtainAnimation has cleared the previous one.
            CurtainClose ( 1.0f, () =>
            {
                CoroutineCommon.CallWaitForSeconds ( 1.0f, () =>
                 {
                     CurtainOpen ( 1.0f, () =>
                     {
                         SetActiveBlack ( false );
                         GameLogic.Instance ().IsCharacterChangeWait = false;
                         if ( IsOpenMenus ) { CameraSPEffect.enabled = false;}
                         if ( Finish != null ) { Finish (); }
                     } );
                 } );
            } );
        } );

    }
    // 特殊演出再生
    public static void ShowSpecialEffect ( SystemManager.SpecialEvent specialEvent, Action Provisional = null, Action Finish = null )
    {
        switch ( specialEvent )
        {
            case ( SystemManager.SpecialEvent.TargetAmount_100000000 ):
            case ( SystemManager.SpecialEvent.TargetAmount_300000000 ):
                // Provisional runs synchronously, before the target illustration starts below.
                if ( Provisional != null ) { Provisional (); }
                break;
            case ( SystemManager.SpecialEvent.Birthday ):
            case ( SystemManager.SpecialEvent.Customer_Host ):
            case ( SystemManager.SpecialEvent.Customer_Nice ):
            case ( SystemManager.SpecialEvent.Customer_Rich ):
            case ( SystemManager.SpecialEvent.Customer_Hostess ):
            case ( SystemManager.SpecialEvent.Complete ):
                // The cast keeps the numeric value, so each of these events must share its
                // underlying number with the intended Style member.
                _instance.StartCoroutine ( _instance.PlayAnimations ( ( ShowIllust.Style ) specialEvent, Finish ) );
                break;
        }
        // Runs right after the coroutine starts, before the animation ends. Any event value,
        // including one matched by neither switch, unlocks the illustration with the event's
        // integer id, records it under "Event" and refreshes the badge.
        if ( specialEvent != SystemManager.SpecialEvent.TargetAmount_100000000 && specialEvent != SystemManager.SpecialEvent.TargetAmount_300000000 )
        {
            SystemManager.SaveData.UnlockIllust ( ( int ) specialEvent, IllustState.New );
            SystemManager.SaveData.LineData.SetItem ( "Event", ( int ) specialEvent );
            GameLogic.Instance ().UpdateLineBadge ();
        }
        switch(specialEvent)
        {
            case ( SystemManager.SpecialEvent.TargetAmount_100000000 ):
            case ( SystemManager.SpecialEvent.TargetAmount_300000000 ):
                // TargetAmount_100000000 maps to Style.TargetAmount_1; TargetAmount_300000000 maps
                // to Style.TargetAmount_2.
                ShowIllust.Style style = specialEvent == SystemManager.SpecialEvent.TargetAmount_100000000 ? ShowIllust.Style.TargetAmount_1 : ShowIllust.Style.TargetAmount_2;
                ShowIllustAnimation ( style, () => { if ( Finish != null ) { Finish (); } } );
                break;
        }

    }
    #endregion

    #region Base

    /// <summary>
    /// Does nothing when no footer is assigned.
    /// </summary>
    public static void SetActiveFooter ( bool isActive )
    {
        if ( _instance.mFooter != null )
        {
            _instance.mFooter.gameObject.SetActive ( isActive );
        }
    }

    /// <summary>
    /// イラストアニメーションの表示を行う
    /// </summary>
    /// <param name="completed">完了時に呼ばれるコールバック</param>
    public static void ShowIllustAnimation ( ShowIllust.Style style, Action completed )
    {
        var c = Instantiate ( _instance.ShowIllustPrefab );
        c.Show ( style, _instance.defaultCanvas.transform, completed );
    }

    #endregion

    #region Tutorial

    /// <summary>
    /// Turns on the spotlight camera and boy canvas. The second and third delegates switch the
    /// boy's Spine track 0 to looping "talk" and "wait". On close, the camera goes off only if
    /// nothing is spotlighted, while the boy canvas stays until CloseTutorial.
    /// </summary>
    public static void ShowTutorial ( Action Finish = null )
    {
        _instance.cameraSpotlight.gameObject.SetActive ( true );
        _instance.boyCanvas.gameObject.SetActive ( true );
        _instance.messageBox.Show ( TutorialManager.GetStartTutorialsRow (),
        () =>
        {
            if ( spotLightObjects.Count == 0 )
            {
                _instance.cameraSpotlight.gameObject.SetActive ( false );
            }
            if ( Finish != null ) { Finish (); }
        },
        () => { _instance.boyAnimation.state.SetAnimation ( 0, "talk", true ); },
        () => { _instance.boyAnimation.state.SetAnimation ( 0, "wait", true ); } );
    }
    #endregion
    #region MessageBox

    /// <summary>
    /// 黒背景表示
    /// </summary>
    public static void SetActiveBlack ( bool isActive )
    {
        // Shared by special effects and BlackFadeIn, so one caller can hide the panel while
        // another is still using it.
        _instance.blackPanel.SetActive ( isActive );
    }
    #endregion

    #region Tutorial

    /// <summary>
    /// チュートリアルを閉じる処理
    /// </summary>
    public static void CloseTutorial ()
    {
        // Only hides the boy canvas. Because ResetSpotlightUI checks that canvas, the spotlight
        // camera can be turned off only after this has run.
        _instance.boyCanvas.gameObject.SetActive ( false );
    }
    #endregion

    #region MessageBox
    /// <summary>
    /// 少年付きのメッセージボックス
    /// </summary>
    public static void MessageText ( string message, Action Finish, bool isBoy = true )
    {
        _instance.cameraSpotlight.gameObject.SetActive ( true );
        _instance.boyCanvas.gameObject.SetActive ( true );
        _instance.boyAnimation.gameObject.SetActive ( isBoy );
        _instance.messageBox.Show ( message,
        () =>
        {
            if ( spotLightObjects.Count == 0 )
            {
                _instance.cameraSpotlight.gameObject.SetActive ( false );
            }
            if ( Finish != null ) { Finish (); }
        },
        () =>
        {
            if ( isBoy )
            {
                _instance.boyAnimation.state.SetAnimation ( 0, "talk", true );
            }
        },
        () =>
        {
            if ( isBoy )
            {
                _instance.boyAnimation.state.SetAnimation ( 0, "wait", true );
            }
        }, isBoy );
    }
    #endregion
    #region CurtainAnimation
    /// <summary>
    /// 幕を閉じる
    /// </summary>
    /// <param name="Finish">終わったらコールバック</param>
    public static void CurtainClose ( float timeScale = 1.0f, Action Finish = null )
    {
        _instance.animeCurtain.state.ClearTrack ( 0 );
        _instance.animeCurtain.state.TimeScale = timeScale;
        _instance.animeCurtain.state.SetAnimation ( 0, "in", false );
        if ( timeScale != 0.0f )
        {
            _instance.curtainFinishDelegate = Finish;
        }
        else
        {
            if ( Finish != null ) { Finish (); }
        }
    }
    /// <summary>
    /// 幕を開ける
    /// </summary>
    /// <param name="Finish">終わったらコールバック</param>
    public static void CurtainOpen ( float timeScale = 1.0f, Action Finish = null )
    {
        _instance.animeCurtain.state.ClearTrack ( 0 );
        _instance.animeCurtain.state.TimeScale = timeScale;
        _instance.animeCurtain.state.SetAnimation ( 0, "out", false );
        if ( timeScale != 0.0f )
        {
            _instance.curtainFinishDelegate = Finish;
        }
        else
        {
            if ( Finish != null ) { Finish (); }
        }
    }
    /// <summary>
    /// Single static slot, so a second ChangeCall before the tween ends replaces the first
    /// completion.
    /// </summary>
    static Action ChangeCompletion;
    /// <summary>
    /// Starts txtChange at 0.01 scale, white with a black outline, and grows it to 1 over 2 s.
    /// iTween then invokes ChangeStart by name on this GameObject through SendMessage, so renaming
    /// ChangeStart breaks the callback without a compile error.
    /// </summary>
    public static void ChangeCall ( Action Completion )
    {
        ChangeCompletion = Completion;
        _instance.txtChange.gameObject.SetActive ( true );
        _instance.txtChange.rectTransform.localScale = Vector3.one * 0.01f;
        _instance.txtChange.color = Color.white;
        _instance.txtChange.GetComponent<uGUIRichOutline> ().effectColor = Color.black;
        iTween.ScaleTo ( _instance.txtChange.gameObject, iTween.Hash ( "scale",
            Vector3.one,
            "islocal", true,
            "time", 2.0f,
            "easetype", iTween.EaseType.easeOutCirc,
            "oncomplete", "ChangeStart",
            "oncompletetarget", _instance.gameObject ) );
    }
    /// <summary>
    /// Hides the label and runs the stored completion; the slot is not cleared afterwards.
    /// </summary>
    void ChangeStart ()
    {
        _instance.txtChange.gameObject.SetActive ( false );
        if ( ChangeCompletion != null ) { ChangeCompletion (); }
    }

    // カーテン演出終了時
    void OnCompleteCurtainAnimation ( Spine.AnimationState state, int trackIndex, int loopCount )
    {
        if ( _instance.curtainFinishDelegate != null )
        {
            _instance.curtainFinishDelegate ();
            _instance.curtainFinishDelegate = null;
        }
    }
    #endregion

    #region MenuItems


    /// <summary>
    /// Opening steps shared by every menu. It sets the header banner from the flag, hides the
    /// square ad and footer, marks menus open and disables the effect camera. The interstitial is
    /// requested only when the flag is set and the tutorial is finished.
    /// </summary>
    static void _OpenMenu ( bool showHeaderAD = true, bool showInterAD = true )
    {
        IsActiveAMoAdHeader ( showHeaderAD );
        IsActiveAMoAdNatural ( false );
        SetActiveFooter ( false );
        IsOpenMenus = true;

        CameraSPEffect.enabled = false;

        if ( TutorialManager.IsFinished () )
        {
            if ( showInterAD )
            {
                SystemManager.AMoAd_ShowInterstitialAd ( 5 );
            }
        }
    }
    /// <summary>
    /// IsOpenMenus must be cleared before IsActiveAMoAdNatural(true), because that method refuses
    /// to show the square ad while a menu is marked open.
    /// </summary>
    static void _CloseMenus ()
    {
        IsOpenMenus = false;
        IsActiveAMoAdNatural ( true );
        SetActiveFooter ( true );

        CameraSPEffect.enabled = true;
    }
    /// <summary>
    /// メニューを閉じる
    /// </summary>
    public static void CloseMenus ()
    {
        if ( FindObjectOfType<ProductMenuItems> () )
        {
            _CloseMenus ();
            // Destroy takes effect at the end of the frame, so FindObjectOfType can still find the
            // object later in the same frame and a Show call made then returns early.
            DestroyObject ( FindObjectOfType<ProductMenuItems> ().gameObject );
        }
        if ( FindObjectOfType<CustomerItems> () )
        {
            _CloseMenus ();
            DestroyObject ( FindObjectOfType<CustomerItems> ().gameObject );
        }
        if ( FindObjectOfType<ShoppingItems> () && !SystemManager.IsLevelUP )
        {
            _CloseMenus ();
            DestroyObject ( FindObjectOfType<ShoppingItems> ().gameObject );
        }
        if ( FindObjectOfType<ShopItems> () )
        {
            _CloseMenus ();
            DestroyObject ( FindObjectOfType<ShopItems> ().gameObject );
        }
        if ( FindObjectOfType<DiaItems> () )
        {
            _CloseMenus ();
            DestroyObject ( FindObjectOfType<DiaItems> ().gameObject );
        }
        if ( FindObjectOfType<Settings> () )
        {
            _CloseMenus ();
            DestroyObject ( FindObjectOfType<Settings> ().gameObject );
        }
        if ( FindObjectOfType<LoginBonusPanel> () != null )
        {
            _CloseMenus ();
            DestroyObject ( FindObjectOfType<LoginBonusPanel> ().gameObject );
        }

        // 会話が開いているならば会話のみ
        if ( FindObjectOfType<ChatItems> () )
        {
            // album
            if ( FindObjectOfType<IllustsAlbum> () )
            {
                DestroyObject ( FindObjectOfType<IllustsAlbum> ().gameObject );
            }
            else
            {
                _CloseMenus ();
                DestroyObject ( FindObjectOfType<ChatItems> ().gameObject );

                // The review prompt is offered only when a chat closes and the save data reports
                // the review level.
                if ( SystemManager.SaveData.CanAppReviewLevel () )
                {
                    ShowAppReviewDialog ();
                }
            }
        }

        IsActiveAMoAdHeader ( false );
    }

    /// <summary>
    /// メニューお客さんを開く
    /// </summary>
    public static void ShowProductMenu ()
    {
        // Each Show method returns early if its menu already exists, so a menu cannot be stacked
        // twice.
        if ( FindObjectOfType<ProductMenuItems> () != null ) { return; }

        // Header banner on, interstitial allowed.
        _OpenMenu ( true );
        var instance = Instantiate ( _instance.ProductMenuItemsPrefab ).GetComponent<ProductMenuItems> ();
        instance.Show ();
    }
    /// <summary>
    /// 来客を開く
    /// </summary>
    public static void ShowCustomer ()
    {
        if ( FindObjectOfType<CustomerItems> () != null ) { return; }

        // Header banner off, interstitial allowed; the chat, album and item menus below use the
        // same flags.
        _OpenMenu ( false );
        var instance = Instantiate ( _instance.CustomerItemsPrefab ).GetComponent<CustomerItems> ();
        instance.Show ();
    }

    /// <summary>
    /// 会話を開く
    /// </summary>
    public static void ShowChat ()
    {
        if ( FindObjectOfType<ChatItems> () != null ) { return; }

        _OpenMenu ( false );
        var instance = Instantiate ( _instance.ChatItemsPrefab ).GetComponent<ChatItems> ();
        instance.Show ();
    }
    /// <summary>
    /// 会話を開く
    /// </summary>
    public static void ShowEventChat ( Action Finish )
    {
        // When a chat is already open, Finish runs immediately instead of waiting for a new event
        // chat; PlayAnimations relies on this to leave its wait loop.
        if ( FindObjectOfType<ChatItems> () != null ) { if ( Finish != null ) { Finish (); } return; }

        _OpenMenu ( false );
        var instance = Instantiate ( _instance.EventChatItemsPrefab ).GetComponent<ChatItems> ();
        instance.Show ();
        // Finish is assigned after Show.
        instance.Finish = Finish;
    }
    /// <summary>
    /// アルバムを開く
    /// </summary>
    public static void ShowAlbum ( Google2u.IllustsRow row = null )
    {
        if ( FindObjectOfType<IllustsAlbum> () != null ) { return; }

        _OpenMenu ( false );
        // A row opens the album focused on that illustration; null opens the default view.
        if ( row != null )
        {
            Instantiate ( _instance.IllustsAlbumPrefab ).GetComponent<IllustsAlbum> ().ShowWithIllust ( row );
        }
        else
        {
            Instantiate ( _instance.IllustsAlbumPrefab ).GetComponent<IllustsAlbum> ().Show ();
        }
    }
    /// <summary>
    /// ダイヤを開く
    /// </summary>
    public static void ShowDiaItems ()
    {
        if ( FindObjectOfType<DiaItems> () != null ) { return; }

        // Header banner on without an interstitial.
        _OpenMenu ( true, false );
        var instance = Instantiate ( _instance.DiaItemsPrefab ).GetComponent<DiaItems> ();
        instance.Show ();
    }

    /// <summary>
    /// スキル購入を開く
    /// </summary>
    public static void ShowItems ()
    {
        if ( FindObjectOfType<ShoppingItems> () != null ) { return; }

        _OpenMenu ( false );
        var instance = Instantiate ( _instance.ShoppingItemsPrefab ).GetComponent<ShoppingItems> ();
        instance.Show ();
    }
    /// <summary>
    /// 設定を開く
    /// </summary>
    public static void ShowSettings ()
    {
        if ( FindObjectOfType<Settings> () != null ) { return; }

        // Both defaults true: header banner and interstitial. ShowShop uses the same.
        _OpenMenu ();
        var instance = Instantiate ( _instance.SettingsPrefab ).GetComponent<Settings> ();
        instance.Show ();
    }

    public static void ShowShop ()
    {
        if ( FindObjectOfType<ShopItems> () != null ) { return; }

        _OpenMenu ();
        var instance = Instantiate ( _instance.ShopItemsPrefab ).GetComponent<ShopItems> ();
        instance.Show ();
    }

    /// <summary>
    /// ログインボーナスを表示する
    /// </summary>
    /// <param name="onCompletion">操作完了後に呼ばれるコールバック</param>
    public static void ShowLoginBonus ( Action onCompletion )
    {
        // Returns without calling onCompletion when a panel is already open.
        if ( FindObjectOfType<LoginBonusPanel> () != null ) { return; }

        // Neither header banner nor interstitial.
        _OpenMenu ( false, false );
        var instance = Instantiate ( _instance.LoginBonusPanelPref ).GetComponent<LoginBonusPanel> ();
        instance.Show ( onCompletion );
    }

    #endregion
    #region AMoAdUnit
    /// <summary>
    /// AMoAdヘッダー
    /// </summary>
    public static void IsActiveAMoAdHeader ( bool isActive, bool isBackground = false )
    {
        if ( TutorialManager.IsFinished () )
        {
            if ( isActive )
            {
                if ( isBackground )
                {
                    if ( FindObjectOfType<ProductMenuItems> () != null || FindObjectOfType<DiaItems> () != null || FindObjectOfType<Settings> () != null || FindObjectOfType<ShopItems> () != null )
                    {
                        SystemManager.ADF.showBannerAd ( 1 );
                    }
                }
                else
                {
                    SystemManager.ADF.showBannerAd ( 1 );
                }

            }
            else
            {
                SystemManager.ADF.hideBannerAd ( 1 );
            }
        }
        else
        {
            SystemManager.ADF.hideBannerAd ( 1 );
        }

    }
    /// <summary>
    /// AMoAdネイティブ表示
    /// </summary>
    public static void IsActiveAMoAdNatural ( bool isActive )
    {
        if ( TutorialManager.IsFinished () )
        {
            if ( isActive )
            {
                if ( !IsOpenMenus && _instance.webViewSquare != null )
                {
                    _instance.webViewSquare.Show ( false, UniWebViewTransitionEdge.None );
                }
            }
            else
            {
                if ( _instance.webViewSquare != null )
                {
                    _instance.webViewSquare.Hide ( false, UniWebViewTransitionEdge.None );
                }
            }
        }
        else
        {
            if ( _instance.webViewSquare != null )
            {
                _instance.webViewSquare.Hide ( false, UniWebViewTransitionEdge.None );
            }
        }
    }

    #endregion
    #region BlackPanel

    /// <summary>
    /// ブラックフェードアウト
    /// </summary>
    public static void BlackFadeIn ( float time, Action Finish = null )
    {
        SetActiveBlack ( true );
        var normal = _instance.blackPanel.GetComponent<Graphic> ().color;
        _instance.blackPanel.GetComponent<Graphic> ().color = Color.black;
        iTween.ColorTo ( _instance.blackPanel, iTween.Hash ( "color", Color.clear, "time", time ) );
        CoroutineCommon.CallWaitForSeconds ( time + 0.1f, () =>
         {
             _instance.blackPanel.GetComponent<Graphic> ().color = normal;
             SetActiveBlack ( false );
             if ( Finish != null ) { Finish (); }
         } );
    }
    #endregion
    #region SpotlightUI
    /// <summary>
    /// スポットライトを当てる
    /// </summary>
    public static void SpotlightUI ( GameObject lightingObject, string text = "", bool isTop = true, bool isCopy = true )
    {
        _instance.cameraSpotlight.gameObject.SetActive ( true );
        _instance.spotlightCanvas.gameObject.SetActive ( true );

        GameObject instance;
        if ( isCopy )
        {
            instance = GameObject.Instantiate ( lightingObject );
        }
        else
        {
            instance = lightingObject;
        }

        instance.GetComponent<RectTransform> ().SetParent ( _instance.spotlightCanvas );
        instance.GetComponent<RectTransform> ().localScale = Vector3.one;
        instance.GetComponent<RectTransform> ().pivot = Vector2.one * 0.5f;
        // Size comes from the source object because the instance is now parented to a different
        // canvas.
        instance.GetComponent<RectTransform> ().sizeDelta = lightingObject.GetComponent<RectTransform> ().sizeDelta;
        Vector3 position = lightingObject.transform.position;
        position.z = 0;
        instance.transform.position = position;

        instance.ChangeLayer ( "Spotlight" );
        spotLightObjects.Add ( instance );

        if ( text != String.Empty )
        {
            var t = GameObject.Instantiate ( _instance.SpotlightUITEXTPrefab );
            // isTop places the label above with a down arrow after the text; otherwise the label
            // sits below with an up arrow before the text.
            t.text = isTop ? text + "\n▼" : "▲\n" + text;
            t.GetComponent<RectTransform> ().SetParent ( instance.transform );
            t.GetComponent<RectTransform> ().localScale = Vector3.one;
            t.GetComponent<RectTransform> ().localPosition = Vector3.zero;
            t.name = "SpotlightUI_TEXT";
            Vector3 pos = t.GetComponent<RectTransform> ().localPosition;

            if ( isTop )
            {
                // Offsets by half of each height to sit the label just outside the object. For
                // example, an object 100 high with a label 60 high gives y = 50 + 30 = 80 above
                // the center, or -80 below.
                pos.y += instance.GetComponent<RectTransform> ().rect.height / 2;
                pos.y += t.GetComponent<RectTransform> ().rect.height / 2;
            }
            else
            {
                pos.y -= instance.GetComponent<RectTransform> ().rect.height / 2;
                pos.y -= t.GetComponent<RectTransform> ().rect.height / 2;
            }
            t.GetComponent<RectTransform> ().localPosition = pos;
            // The ping-pong tween bobs the label between its position and 50 units further out,
            // for example between 80 and 130 when isTop.
            iTween.MoveFrom ( t.gameObject, iTween.Hash (
                "time", 1.0f,
                "loopType", iTween.LoopType.pingPong,
                "y", pos.y + ( isTop ? 50 : -50 ),
                "islocal", true ) );
        }
    }

    /// <summary>
    /// With an object, it removes and destroys it, even if the object was not in the list. Clearing
    /// the last entry hides the spotlight canvas, and the camera too unless the boy canvas is still
    /// active. With null, every entry is reset.
    /// </summary>
    public static void ResetSpotlightUI ( GameObject lightingObject = null )
    {
        if ( lightingObject != null )
        {
            spotLightObjects.Remove ( lightingObject );
            DestroyObject ( lightingObject );

            if ( spotLightObjects.Count == 0 )
            {
                if ( !_instance.boyCanvas.gameObject.activeSelf )
                {
                    _instance.cameraSpotlight.gameObject.SetActive ( false );
                }
                _instance.spotlightCanvas.gameObject.SetActive ( false );
            }
        }
        else
        {
            // Iterates a copy because each recursive call removes from spotLightObjects, and
            // changing a List during ForEach throws InvalidOperationException.
            new List<GameObject> ( spotLightObjects ).ForEach ( ( spotlightObject ) => { ResetSpotlightUI ( spotlightObject ); } );
        }
    }

    #endregion

    #region AppReview

    /// <summary>
    /// Yes leads to a reward dialog whose Yes opens the review page, thanks the user, adds one Dia,
    /// refreshes the header and sets PrefKey.Reviewed. No leads to an improvement dialog whose Yes
    /// sends mail. Nothing in this method reads PrefKey.Reviewed.
    /// </summary>
    public static void ShowAppReviewDialog ()
    {
        string message = Google2uStringLocalize.GetLocalize ( Google2u.Languages.rowIds.ReviewQuestion );
        var dialog = DefaultDialog.Instantiate ( DialogStyle.YesNo, message );
        string yes = Google2uStringLocalize.GetLocalize ( Google2u.Languages.rowIds.Yes );
        dialog.SetButtonYes ( yes, () =>
              {
                  string reward = Google2uStringLocalize.GetLocalize ( Google2u.Languages.rowIds.ReviewReward );
                  var rewardDialog = DefaultDialog.Instantiate ( DialogStyle.YesNo, reward );
                  string yes2 = Google2uStringLocalize.GetLocalize ( Google2u.Languages.rowIds.Yes );

                  rewardDialog.SetButtonYes ( yes2, () =>
                            {
                                Application.OpenURL ( "https://reviews.example/html/review_1.html" );

                                var thanksDiag = DefaultDialog.Instantiate ( DialogStyle.OK, Google2uStringLocalize.GetLocalize ( Google2u.Languages.rowIds.ReviewThanks ) );
                                thanksDiag.Show ();

                                // Adds exactly one Dia each time the reward dialog is confirmed,
                                // and the header is refreshed right after so the new count shows.
                                SystemManager.SaveData.Dia ++;
                                GameLogic.Instance ().header.UpdateState ();

                                PlayerPrefs.SetInt ( "PrefKey.Reviewed", 1 );
                            } );

                  rewardDialog.Show ();
              } );
        string no = Google2uStringLocalize.GetLocalize ( Google2u.Languages.rowIds.No );
        dialog.SetButtonNo ( no, () =>
              {
                  // メール送信
                  string text = Google2uStringLocalize.GetLocalize ( Google2u.Languages.rowIds.AppImprove );
                  var mailDialog = DefaultDialog.Instantiate ( DialogStyle.YesNo, text );
                  string yes2 = Google2uStringLocalize.GetLocalize ( Google2u.Languages.rowIds.Yes );

                  mailDialog.SetButtonYes ( yes2, () =>
                            {
                                SystemManager.SendMail ();
                            } );

                  mailDialog.Show ();
              } );

        dialog.Show ();
    }
    #endregion
}
