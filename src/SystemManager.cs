/*
 * Keeps one app-wide component alive across scenes. It loads, backs up and saves the encrypted
 * save file, keeps one-time and once-per-day flags in PlayerPrefs, and offers static helpers for
 * ads, analytics sessions, screenshots, sharing, mail and network requests. On Start it loads the
 * save and registers a fresh user when none could be read. It then runs the one-time update action
 * and prepares interstitial ads, and only after that raises InitHandler, so subscribers can rely
 * on SaveData. Saving first folds any pending SurplusAppealPoint into the save, then encrypts and
 * writes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;

public class SystemManager : SingletonMonoBehaviour<SystemManager>
{
    #region Enum
    /// <summary>
    /// The numeric values 16 to 23 double as illustration IDs: SpecialEventCheck looks up
    /// UnlockIllusts by (int) of the event. Noting and None are the same value 0.
    /// </summary>
    public enum SpecialEvent
    {
        Noting = 0,
        None = 0,

        Birthday = 16,

        Customer_Host = 17,
        Customer_Nice = 18,
        Customer_Rich = 19,
        Customer_Hostess = 20,

        TargetAmount_100000000 = 21,
        TargetAmount_300000000 = 22,
        Complete = 23
    }

    /// <summary>
    /// Each member has an explicit number, so reordering the members does not change their values.
    /// </summary>
    public enum SupportLanguages
    {
        Japanase = 22,
        English = 10,
        ChineseTraditional = 41,
        ChineseSimplified = 40
    }
    #endregion

    #region Variable
    private SaveData mSaveData;

    /// <summary>
    /// Appeal points waiting to be added to the save. CheckSurplusAppealPoint spends them level by
    /// level each time SetSaveData runs, and then resets this to 0.
    /// </summary>
    public static int SurplusAppealPoint = 0;
    public static bool IsLevelUP = false;

    [Header("System Settings")]
    [SerializeField]
    private SupportLanguages _language;

    [Header("AD: Adfurikun")]
    public AdfurikunUtility _adfrikun;

    public AdfurikunMovieRewardUtility _adfrikunMovie;

    /// <summary>
    /// Per-platform interstitial slot IDs, used in Start to register and load ads and in
    /// AMoAd_ShowInterstitialAd to show them.
    /// </summary>
    private static string AMoAdSID_Android = "YOUR_AMOAD_SID_ANDROID";
    private static string AMoAdSID_iOS = "YOUR_AMOAD_SID_IOS";
    private static string AMoAdImageName = "amoad_panel";

    /// <summary>
    /// Set while the quit dialog is open, so repeated back presses do not stack dialogs. Either
    /// dialog button clears it.
    /// </summary>
    private static bool isShown = false;

    public delegate void InitializeDelegate();
    /// <summary>
    /// Starts with an empty delegate, so Start can invoke it even when nothing has subscribed.
    /// </summary>
    public static event InitializeDelegate InitHandler = delegate { };

    public delegate void ADFMovieDelegate(AdfurikunMovieRewardUtility.ADF_MovieStatus status);
    /// <summary>
    /// Holds the callback of the most recent AdfurikunMovieAdStart. MovieRewardCallback forwards
    /// the plugin's status to it.
    /// </summary>
    public static ADFMovieDelegate ADFMovieCompletion;
    #endregion

    #region Property
    public static SaveData SaveData { get { return instance.mSaveData; } }
    public static SystemManager.SupportLanguages Language
    {
        // Falls back to Japanase when no instance exists yet. The setter has no such check and
        // needs the instance.
        get { return instance == null ? SupportLanguages.Japanase : instance._language; }
        set
        {
            instance._language = value;
        }
    }
    public static AdfurikunUtility ADF
    {
        get
        {
            return Instance._adfrikun;
        }
    }
    public static AdfurikunMovieRewardUtility ADFMovie
    {
        get
        {
            return Instance._adfrikunMovie;
        }
    }
    #endregion

    #region EventHandler
    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
        // Only the two Chinese variants and English are mapped. Any other system language,
        // Japanese included, falls to the default.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.ChineseSimplified:
                Language = SupportLanguages.ChineseSimplified;
                break;

            case SystemLanguage.ChineseTraditional:
                Language = SupportLanguages.ChineseTraditional;
                break;

            case SystemLanguage.English:
                Language = SupportLanguages.English;
                break;

            default:
                Language = SupportLanguages.Japanase;
                break;
        }

        // Starts the analytics plugin during Awake, before Start opens its first session.
        IgaworksUnityAOS.IgaworksUnityPluginAOS.InitPlugin();
        IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startApplication();
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        // Ends the analytics session when the app goes to the background and starts a new one when
        // it returns.
        if (pauseStatus)
        {
            Debug.Log("go to Background");
            IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.endSession();
        }
        else
        {
            Debug.Log("go to Foreground");
            IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startSession();
        }
    }

    /// <summary>
    /// Adds one to the special item counter in PlayerPrefs. A missing key counts from 0.
    /// </summary>
    private void AddSPItemCount()
    {
        int spItemCount = PlayerPrefs.GetInt("PrefKey.SPItemCount", 0);
        spItemCount += 1;
        PlayerPrefs.SetInt("PrefKey.SPItemCount", spItemCount);
    }

    private void Start()
    {
        // The load must run before IsRegisteredUser, because a missing or unreadable save leaves
        // SaveData null and triggers registration.
        LoadingSaveData();
        if (!IsRegisteredUser())
        {
            // Registration calls PlayerPrefs.DeleteAll, which also clears the one-time update
            // flag. So new users get the update action below as well.
            RegisterUserData();
        }
        // 全体アップデート
        FirstUpdateAction(() =>
        {
            AddSPItemCount();
        });

        // Points the movie reward plugin at this GameObject so that MovieRewardCallback receives
        // its results.
        _adfrikunMovie.setMovieRewardSrcObject(this.gameObject);

        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                AMoAdUnityPlugin.RegisterInterstitialAd(AMoAdSID_Android);
                AMoAdUnityPlugin.SetInterstitialPortraitPanel(AMoAdSID_Android, AMoAdImageName);
                AMoAdUnityPlugin.SetInterstitialDialogShown(AMoAdSID_Android, false);
                AMoAdUnityPlugin.LoadInterstitialAd(AMoAdSID_Android);
                break;

            case RuntimePlatform.IPhonePlayer:
                AMoAdUnityPlugin.RegisterInterstitialAd(AMoAdSID_iOS);
                AMoAdUnityPlugin.SetInterstitialPortraitPanel(AMoAdSID_iOS, AMoAdImageName);
                AMoAdUnityPlugin.SetInterstitialDialogShown(AMoAdSID_iOS, false);
                AMoAdUnityPlugin.LoadInterstitialAd(AMoAdSID_iOS);
                break;
        }

        // Raised only after the save has been loaded or created, so handlers can read SaveData.
        InitHandler();

        IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startSession();
    }

    private void OnDisable()
    {
        Debug.Log("C#: Disabling and removing AdPopcorn Events");
    }

    public void HandleOnRewardRequestResult(string rewardRequestResult)
    {
        // Splits the reward result on '&'. The reward key is the text after '=' in the seventh
        // field. It is only logged here.
        string[] split = rewardRequestResult.Split('&');
        Debug.Log("IgaworksSample : OnRewardRequestResult : " + split[0] + ", " + split[1] + ", " + split[2] + ", " + split[3] + ", " + split[4] + ", " + split[5] + ", " + split[6] + ", " + split[7]);
        string[] conversion = split[6].Split('=');
        string rewardKey = conversion[1];
        Debug.Log("IgaworksSample : OnRewardRequestResult : rewardKey : " + rewardKey);
    }

    public void HandleOnRewardCompleteResult(string rewardCompleteResult)
    {
        string[] split = rewardCompleteResult.Split('&');
        Debug.Log("IgaworksSample : OnRewardCompleteResult " + split[0] + ", " + split[1] + ", " + split[2] + ", " + split[3]);
        //リワード結果値確認!
    }

    public void HandleDidSaveConversionKey(string conversionInfo)
    {
        // The conversion info is comma-separated. Only the first two fields are logged.
        string[] split = conversionInfo.Split(',');
        Debug.Log("IgaworksSample : HandleDidSaveConversionKey " + split[0] + ", " + split[1]);
        //DeepLink 결과값 확인!
    }

    public void HandleDidReceiveDeeplink(string deepLink)
    {
        Debug.Log("IgaworksSample : HandleDidReceiveDeeplink " + deepLink);
        //DeepLink 결과값 확인!
    }
    #endregion

    #region Exit
    public static void ShowQuitMessage()
    {
        // Ends the analytics session while the prompt is shown. No restarts it, and Yes quits the
        // application.
        if (!isShown)
        {
            isShown = true;
            IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.endSession();
            DefaultDialog d;
            string message = Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.AppQuitMessage);
            d = DefaultDialog.Instantiate(DialogStyle.YesNo, message);
            d.SetButtonYes(string.Empty, () =>
            {
                isShown = false;
                Application.Quit();
            });
            d.SetButtonNo(string.Empty, () =>
            {
                IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startSession();
                isShown = false;
            });

            d.Show();
        }
    }
    #endregion

    #region Method
    public static void CheckTwitterInstalled()
    {
        Application.OpenURL("https://twitter.com/example_app");
    }


    private void Update()
    {
        // Handles the Android back key. Once the tutorial is finished, an open menu is closed
        // first. During the tutorial the back key always asks to quit.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
        {
            if (TutorialManager.IsFinished())
            {
                if (!DefaultUI.IsOpenMenus)
                {
                    SystemManager.ShowQuitMessage();
                }
                else
                {
                    DefaultUI.CloseMenus();
                }
            }
            else
            {
                SystemManager.ShowQuitMessage();
            }
        }
    }

    /// <summary>
    /// Builds the key as "PrefKey" plus the version, so "1.4.0" reads "PrefKey1.4.0". Only a stored
    /// 1 counts as updated, and a missing key reads as 0.
    /// </summary>
    public static bool IsUpdatedWithVersion(string version)
    {
        string prefKey = "PrefKey" + version;
        return PlayerPrefs.GetInt(prefKey, 0) == 1;
    }

    /// <summary>
    /// Runs method at most once per PlayerPrefs store. The flag is set even when method is null,
    /// and PlayerPrefs.DeleteAll re-arms it.
    /// </summary>
    public static void FirstUpdateAction(Action method)
    {
        string prefKey = "PrefKey1.4.0";
        if (!IsUpdatedWithVersion("1.4.0"))
        {
            if (method != null)
            {
                method();
            }
            PlayerPrefs.SetInt(prefKey, 1);
        }
    }

    /// <summary>
    /// スクリーンショットのパスを取得
    /// </summary>
    public static string GetScreenShotPath(string name)
    {
        // Mobile builds resolve the path under persistentDataPath and other platforms under
        // dataPath. In both cases it is the "datas/" folder that TakeCapture writes into.
        string writePath = string.Empty;
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                writePath = Application.persistentDataPath + "/datas/" + name;
                break;
            case RuntimePlatform.IPhonePlayer:
                writePath = Application.persistentDataPath + "/datas/" + name;
                break;
            default:
                writePath = Application.dataPath + "/datas/" + name;
                break;
        }
        return writePath;
    }

    /// <summary>
    /// スクリーンショットを取る
    /// </summary>
    public static void TakeCapture(string name, [Optional]Rect captureRect, Action before = null, Action after = null)
    {
        // before処理
        if (before != null)
        {
            before();
        }

        // The capture waits one frame so anything changed by before is drawn first. after runs one
        // more frame later.
        CoroutineCommon.CallWaitForOneFrame(() =>
        {
            Application.CaptureScreenshot("datas/" + name);
            CoroutineCommon.CallWaitForOneFrame
            (
                () =>
                {
                    if (after != null)
                    {
                        after();
                    }
                }
            );
        });
    }

    public static void TakeCapture(string name, Action<Texture2D> after)
    {
        // Waits one frame, captures, waits another frame, then loads the file back as a texture
        // through LoadingCapture.
        CoroutineCommon.CallWaitForOneFrame(() =>
        {
            Application.CaptureScreenshot("datas/" + name);
            CoroutineCommon.CallWaitForOneFrame
            (
                () =>
                {
                    Instance.StartCoroutine(Instance.LoadingCapture(name, after));
                }
            );
        });
    }

    IEnumerator LoadingCapture(string name, Action<Texture2D> Completion)
    {
        WWW www = new WWW("file://" + GetScreenShotPath(name));
        Debug.Log(www.url);

        //ロードが完了するまで待つ
        while (!www.isDone)
            yield return null;

        //読み込んだテクスチャを割り当てる
        Completion(www.texture);
    }

    public static void TakeShare(string imageName = "", Action completion = null)
    {
        // imageName is appended to persistentDataPath with no separator added.
        string imagePath = Application.persistentDataPath + imageName;
        SocialConnector.Share(Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.AppNameLong), "https://hostess-game.example/DL.html", imagePath, completion);
    }

    public static void AMoAd_ShowInterstitialAd()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                // Shows the ad only if the plugin reports it loaded. On other platforms nothing
                // happens.
                if (AMoAdUnityPlugin.IsLoadedInterstitialAd(AMoAdSID_Android))
                {
                    AMoAdUnityPlugin.ShowInterstitialAd(AMoAdSID_Android);
                }
                break;

            case RuntimePlatform.IPhonePlayer:
                if (AMoAdUnityPlugin.IsLoadedInterstitialAd(AMoAdSID_iOS))
                {
                    AMoAdUnityPlugin.ShowInterstitialAd(AMoAdSID_iOS);
                }
                break;
        }
    }

    public static void AMoAd_ShowInterstitialAd(int RandomMax)
    {
        // Random.Range with ints excludes the upper bound. For RandomMax 5 the roll is 0 to 4 and
        // shows the ad only on 1, one time in five. A RandomMax of 1 or less never shows it.
        if (UnityEngine.Random.Range(0, RandomMax) == 1)
            AMoAd_ShowInterstitialAd();
    }

    private static string GetBasePath()
    {
        return Application.persistentDataPath;
    }

    public static string GetSaveDataPath()
    {
        // Creates the "datas" folder on every call, so any caller can write the save path straight
        // away.
        System.IO.Directory.CreateDirectory(GetBasePath() + "/datas");
        return GetBasePath() + "/datas/savedata.bin";
    }

    public static void SetInformation(bool isLock)
    {
        if (isLock)
        {
            // Stores today's short date string. CanShowInformation then returns false until the
            // date string changes. Unlocking deletes the key, and a missing key reads as empty and
            // so allows showing.
            PlayerPrefs.SetString("PrefKey.Informations", DateTime.Now.ToShortDateString());
        }
        else
        {
            PlayerPrefs.DeleteKey("PrefKey.Informations");
        }
    }

    public static bool CanShowInformation()
    {
        Debug.Log(PlayerPrefs.GetString("PrefKey.Informations") + " : " + DateTime.Now.ToShortDateString());
        return (PlayerPrefs.GetString("PrefKey.Informations") != DateTime.Now.ToShortDateString());
    }

    public static void SetTipsCheck(bool isLock)
    {
        if (isLock)
        {
            // Same once-per-day pattern as SetInformation, under the tips key.
            PlayerPrefs.SetString("PrefKey.Tips", DateTime.Now.ToShortDateString());
        }
        else
        {
            PlayerPrefs.DeleteKey("PrefKey.Tips");
        }
    }

    public static bool CanShowTips()
    {
        Debug.Log(PlayerPrefs.GetString("PrefKey.Tips") + " : " + DateTime.Now.ToShortDateString());
        return (PlayerPrefs.GetString("PrefKey.Tips") != DateTime.Now.ToShortDateString());
    }

    public static void LoadingSaveData()
    {
        SaveData saveData = null;

        try
        {
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(GetSaveDataPath());
            if (fileInfo.Exists)
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(fileInfo.OpenRead());

                string json = string.Empty;
                // Joins every line with "\n" before decrypting. The decrypted JSON is then mapped
                // onto SaveData.
                while (sr.Peek() != -1)
                {
                    json += sr.ReadLine() + "\n";
                }
                sr.Close();
                json = Utilities.SQ.Encryption.AES.Decrypt(json);
                saveData = LitJson.JsonMapper.ToObject<SaveData>(json);

                // リストテーブル再開
                saveData.ResumeTableItems();

                // Updateログ更新
                saveData.UpdateLastDateTime();
            }
        }
        catch (Exception e)
        {
            // 読み込めないセーブデータは新規登録で上書きされる前に退避する
            Debug.LogError("Failed To Load SaveData: " + e.Message);
            // Any failure copies the unreadable file to ".bak", overwriting an earlier one.
            // mSaveData is left null, so Start registers a new user, whose save then replaces the
            // original file.
            if (System.IO.File.Exists(GetSaveDataPath()))
            {
                System.IO.File.Copy(GetSaveDataPath(), GetSaveDataPath() + ".bak", true);
            }
        }

        // データをセット
        Instance.mSaveData = saveData;
    }

    /// <summary>
    /// Returns true only if the write completed. Any exception, including a null SaveData, is
    /// swallowed and gives false.
    /// </summary>
    public static bool SetSaveData()
    {
        bool result = false;

        try
        {
            // Pending appeal points are folded in first, so the serialized data includes them.
            CheckSurplusAppealPoint();
            SaveData.UpdateLastDateTime();
            string json = LitJson.JsonMapper.ToJson(SaveData);
            json = Utilities.SQ.Encryption.AES.Encrypt(json);
            System.IO.File.WriteAllText(GetSaveDataPath(), json);
            result = true;
        }
        catch (Exception)
        {
        }

        return result;
    }

    public static bool IsRegisteredUser()
    {
        return SaveData != null;
    }

    public static void RegisterUserData()
    {
        // Wipes every PlayerPrefs key: tutorial progress, the daily flags, the one-time update
        // flag and the item counter. It then puts the tutorial at FirstIntro and writes a new save
        // straight away.
        PlayerPrefs.DeleteAll();
        TutorialManager.SetScene(TutorialManager.Scene.FirstIntro);
        Instance.mSaveData = new SaveData();
        SetSaveData();
    }

    public static int GetPer(int numerator, int denominator)
    {
        int rate = 0;
        if (numerator > 0)
        {
            // Percent rounded down and capped at 100. For example, 3 of 4 gives 75, 5 of 4 gives
            // 125 and then 100, and a numerator of 0 or less gives 0.
            rate = (int)(((float)numerator / denominator) * 100.0f);
            if (rate > 100)
            {
                rate = 100;
            }
        }
        return rate;
    }

    private static void CheckSurplusAppealPoint()
    {
        if (SurplusAppealPoint > 0)
        {
            var currentLevelsRow = SaveData.CurrentLevel();
            // Looks for the row whose LevelID is one above the current level. Without such a row,
            // all the surplus is added at once.
            var nextLevel = Google2u.Levels.Instance.Rows.Find((Google2u.LevelsRow lv) => { return lv._LevelID == currentLevelsRow._LevelID + 1; });
            if (nextLevel != null)
            {
                int currentAppealPoint = SaveData.AppealPoint - currentLevelsRow._AppealPoint;
                int nextAppealPoint = nextLevel._AppealPoint - currentLevelsRow._AppealPoint;
                // Example: the current level needs 100, the next needs 250, the player has 180 and
                // the surplus is 100. Progress is then 80, the step is 150, and 80 + 100 reaches
                // 150. So 70 is spent, the illustration is unlocked, the surplus becomes 30, and
                // the call repeats against the following level.
                if (nextAppealPoint <= (currentAppealPoint + SurplusAppealPoint))
                {
                    // 超えた時
                    int spendAppealPoint = nextAppealPoint - currentAppealPoint;
                    SaveData.AddAppealPoint(spendAppealPoint);
                    SaveData.UnlockCurrentLevelIllust();
                    SaveData.LineData.SetItem("Level", SaveData.CurrentLevel()._LevelID);
                    SurplusAppealPoint = SurplusAppealPoint - spendAppealPoint;
                    CheckSurplusAppealPoint();
                }
                else
                {
                    SaveData.AddAppealPoint(SurplusAppealPoint);
                    SurplusAppealPoint = 0;
                }
            }
            else
            {
                SaveData.AddAppealPoint(SurplusAppealPoint);
                SurplusAppealPoint = 0;
            }
        }
    }
    public static Google2u.DiasRow GetPurchaseItem(string Identifier)
    {
        return Google2u.Dias.Instance.Rows.Find((Google2u.DiasRow dia) => { return dia._Identifier.Equals(Identifier); });
    }

    public static string GetIdentifier(string Identifier, bool reverse = false)
    {
        if (!reverse)
        {
            // Rewrites the identifier between its two spellings: the package prefix and the
            // singular and plural "product" segment. reverse applies the opposite replacements.
            Identifier = Identifier.Replace("jp.calnoTor.game.Hostesses", "jp.calnotor.game.hostesses");
            Identifier = Identifier.Replace("product.001", "products.001");
            Identifier = Identifier.Replace("product.002", "products.002");
        }
        else
        {
            Identifier = Identifier.Replace("jp.calnotor.game.hostesses", "jp.calnoTor.game.Hostesses");
            Identifier = Identifier.Replace("products.001", "product.001");
            Identifier = Identifier.Replace("products.002", "product.002");
        }
        return Identifier;
    }

    /// <summary>
    /// 特殊エベント発生のチェック
    /// </summary>
    public static SpecialEvent SpecialEventCheck(SpecialEvent checkSpecialEvent)
    {
        // An event whose numeric value is already an unlocked IllustID never fires again.
        var unlockIllust = SaveData.UnlockIllusts.Find((UnlockIllust obj) => { return obj.IllustID == (int)checkSpecialEvent; });

        if (unlockIllust != null)
        {
            return SpecialEvent.Noting;
        }

        switch (checkSpecialEvent)
        {
            case SpecialEvent.Birthday:         // 誕生日
                // Birthday needs the last level, the last shop, as many product levels as product
                // rows, and every customer except ID 9 switched on per IsCustomerOn.
                if (SaveData.AppealLevel == Google2u.Levels.Instance.Rows.Last()._LevelID 
                    && SaveData.ShopID == Google2u.Shops.Instance.Rows.Last()._ShopID 
                    && SaveData.ProductLevels.Count == Google2u.Products.Instance.Rows.Count
                    && Google2u.Customers.Instance.Rows.Find((Google2u.CustomersRow customer) => 
                    { return customer._CustomerID != 9 && !Utilities.ExtendObject.IsCustomerOn(customer); }) == null)
                {
                    return checkSpecialEvent;
                }
                break;

            case SpecialEvent.Customer_Host:    // 記念日: カードが未取得なら発生可
            case SpecialEvent.Customer_Nice:
            case SpecialEvent.Customer_Rich:
            case SpecialEvent.Customer_Hostess:
                return checkSpecialEvent;

            case SpecialEvent.TargetAmount_100000000:
                if (100000000 <= SaveData.Money && 10 <= SaveData.AppealLevel)
                {
                    return checkSpecialEvent;
                }
                break;

            case SpecialEvent.TargetAmount_300000000:
                if (300000000 <= SaveData.Money && 10 <= SaveData.AppealLevel)
                {
                    return checkSpecialEvent;
                }
                break;
            case SpecialEvent.Complete:
                // The target is the number of illustrations whose names do not start with "SP_",
                // minus one. Only unlocked IDs up to 22 count toward it, and 22 is
                // TargetAmount_300000000's value.
                int count = Google2u.Illusts.Instance.Rows.FindAll((Google2u.IllustsRow row) =>
                {
                    return !row._Name.StartsWith("SP_");
                }).Count - 1;
                int unlock = SaveData.UnlockIllusts.FindAll((UnlockIllust row) =>
                {
                    return row.IllustID <= 22;
                }).Count;
                if (unlock >= count)
                {
                    return checkSpecialEvent;
                }
                break;
        }
        return SpecialEvent.Noting;
    }

    public static void ShowNetWorkErrorDialog(string title = "", Action Retry = null, Action Cancel = null)
    {
        DefaultDialog d;
        // Without Cancel, the dialog is OK-style with a single Retry button. An empty title falls
        // back to the localized network error message.
        d = DefaultDialog.Instantiate(Cancel == null ? DialogStyle.OK : DialogStyle.YesNo, title == string.Empty ? Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.NetworkErrorMessage) : title);
        d.SetButtonYes(Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.Retry), () =>
        {
            if (Retry != null)
            {
                Retry();
            }
        });
        if (Cancel != null)
        {
            d.SetButtonNo(Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.Cancel), () =>
            {
                Cancel();
            });
        }
        d.Show();
    }

    /// <summary>
    /// A single-button variant that runs OK when pressed. The callers that pass only Retry bind to
    /// the overload above.
    /// </summary>
    public static void ShowNetWorkErrorDialog(string title = "", Action OK = null)
    {
        DefaultDialog d;
        d = DefaultDialog.Instantiate(DialogStyle.OK, title == string.Empty ? Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.NetworkErrorMessage) : title);
        d.SetButtonYes(string.Empty, () =>
        {
            if (OK != null)
            {
                OK();
            }
        });
        d.Show();
    }

    public static void NetworkConnection(string url, Action<WWW> Done, Action ConnectError = null, Action<WWW> Fail = null, Action Disposed = null)
    {
        // ネットワーク接続不能の場合
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // 接続エラー時デリゲートがあれば実行
            if (ConnectError != null)
            {
                ConnectError();
            }
            else
            {
                ShowNetWorkErrorDialog(Retry: () =>
                {
                    NetworkConnection(url, Done, ConnectError, Fail, Disposed);
                });
            }
        }
        else
        {
            Utilities.DebugEx.EditorCode(() =>
            {
                Debug.Log("Network Connection: [" + url + "]");
            });

            // Requests run on the singleton instance with a 120-second timeout. Fail and Disposed
            // fall back to the same retry dialog when not supplied.
            WWWKit.WWWClient client = new WWWKit.WWWClient(instance, url);
            client.Timeout = 120.0f;
            client.OnDone = (WWW www) =>
            {
                if (Done != null)
                {
                    Done(www);
                }
            };
            client.OnFail = (WWW www) =>
            {
                if (Fail != null)
                {
                    Fail(www);
                }
                else
                {
                    ShowNetWorkErrorDialog(Retry: () =>
                    {
                        NetworkConnection(url, Done, ConnectError, Fail, Disposed);
                    });
                }
            };
            client.OnDisposed = () =>
            {
                if (Disposed != null)
                {
                    Disposed();
                }
                else
                {
                    ShowNetWorkErrorDialog(Retry: () =>
                    {
                        NetworkConnection(url, Done, ConnectError, Fail, Disposed);
                    });
                }
            };
            client.Request();
        }
    }

    public static void SendMail()
    {
        string CRLF = "\n";
        string messageBorder = "---------" + Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.ContactUsUnderMessage) + "---------" + CRLF;
        string title = Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.AppNameLong);
        string device = SystemInfo.deviceModel;
        string body = CRLF + CRLF + messageBorder + CRLF;
        body += "Device   : " + device + CRLF;
        body += "OS       : " + SystemInfo.operatingSystem + CRLF;
        body += "Ver      : 1.4.0" + CRLF;
        body += "Language : " + Application.systemLanguage + CRLF;

        // The body and subject are percent-escaped, so the line breaks and spaces survive in the
        // mailto URL.
        body = System.Uri.EscapeDataString(body);
        title = System.Uri.EscapeDataString(title);
        Application.OpenURL("mailto:support@hostess-game.example?subject=" + title + "&body=" + body);
    }

    public static void AdfurikunMovieAdStart(SystemManager.ADFMovieDelegate completion)
    {
        // Stores the completion only when a movie is ready to play. Otherwise the completion is
        // called at once with FailedPlaying.
        if (SystemManager.ADFMovie.isPreparedMovieReward())
        {
            SystemManager.ADFMovie.playMovieReward();
            ADFMovieCompletion = completion;
        }
        else
        {
            completion(AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying);
        }
    }

    private void MovieRewardCallback(ArrayList vars)
    {
        // The plugin's first argument holds the status as an int.
        AdfurikunMovieRewardUtility.ADF_MovieStatus status = (AdfurikunMovieRewardUtility.ADF_MovieStatus)(int)vars[0];
        if (ADFMovieCompletion != null)
        {
            ADFMovieCompletion(status);
        }
    }
    #endregion
}
