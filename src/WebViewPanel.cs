/*
 * Shows a web page in a UniWebView inside the menu canvas, with an optional close button and
 * checkbox. ShowWeb reparents and resets the panel, registers load and message handlers, and
 * starts loading. OnLoadComplete then reveals the view and, if requested, the checkbox. The close
 * button, the Android back key, the app pausing and an open_url message each end in
 * OnClickWebClose, which hides the view, runs the caller's callback and destroys the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WebViewPanel : MonoBehaviour
{
    public UniWebView _webView;

    public Image imgCheckbox;

    public Text txtCheckbox;

    public Button btnClose;

    public GameObject Toggle;

    public Color CheckboxOn;

    public Color CheckboxOff;

    private System.Action _closed;

    /// <summary>
    /// Hex byte channels are scaled to the 0–1 range Color expects, e.g. 0xe8/255 ≈ 0.91.
    /// </summary>
    private Color ColorOn = new Color(0xff / 255f, 0xe8 / 255f, 0x00 / 255f, 1f);

    private Color ColorOff = new Color(0x80 / 255f, 0x80 / 255f, 0x80 / 255f, 1f);

    private RectTransform myRectTransform;

    private bool isOnCheck;

    private bool _isShowCheckBox = true;

    /// <summary>
    /// Holds the URL given to ShowWeb so OnLoadBegin can tell the first load from later
    /// navigations.
    /// </summary>
    private string defaultURL = string.Empty;

    /// <summary>
    /// WEBブラウザ表示
    /// </summary>
    /// <param name="url"></param>
    public void ShowWeb(string url, bool isShowClose = true, bool isShowCheckBox = true, bool isNextOpenBrowser =false, System.Action closed = null)
    {
		// Scale one, zero local position and zero sizeDelta make the rect match its anchor area in
		// the new parent.
		GetComponent<RectTransform > ().SetParent (DefaultUI.MenuCanvas.gameObject.transform);
        transform.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;
		GetComponent<RectTransform> ().sizeDelta = Vector2.zero;
        // オフライン時は表示しない

        if( Application.internetReachability != NetworkReachability.NotReachable)
        {
            this.myRectTransform = this.GetComponent<RectTransform>();

            if (_webView)
            {
                _isShowCheckBox = isShowCheckBox;
                _closed = closed;
                if (isNextOpenBrowser && Application.platform == RuntimePlatform.Android)
                {
                    _webView.OnLoadBegin += OnLoadBegin;
                }
                // ページ読出し完了時通知関数を登録
                _webView.OnLoadComplete += this.OnLoadComplete;
                // JSON形式のURLイベントを受け取るインスタンス関数を登録(言語設定で使用)
                _webView.OnReceivedMessage += OnReceivedMessage;

                // 画面左下の戻るボタンを隠す
                _webView.backButtonEnable = false;
            }

            // URL設定して読み出し開始
            defaultURL = url;
            _webView.url = url;
            this._webView.Load();

            this._webView.SetBackgroundColor(Color.clear);
            this.btnClose.gameObject.SetActive(isShowClose);
            // インフォメーション表示時は表示しないI
            this.Toggle.SetActive(false);
        }
    }

    /// <summary>
    /// Any load whose URL differs from the one given to ShowWeb goes to the device browser and is
    /// stopped in the view; a redirect of the first page also differs and takes this path.
    /// </summary>
    void OnLoadBegin(UniWebView webView, string loadingUrl)
    {
        if( defaultURL != loadingUrl)
        {
            Application.OpenURL(loadingUrl);
            webView.Stop();
        }
    }

    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The Escape key code is how Unity reports the Android back button.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnClickWebClose();
                return;
            }
        }
    }

    void OnApplicationPause(bool pause)
    {
        // Going to the background closes the panel, so it is gone on resume.
        if(pause && this.gameObject != null)
        {
            OnClickWebClose();
        }
    }

    void OnLoadComplete(UniWebView webView, bool success, string errorMessage)
    {

        if (success)
        {
            // Sucessfully loaded. You can show the WebView now.
            webView.Show(false, UniWebViewTransitionEdge.None, 0.4f, null);

            if(_isShowCheckBox)
                this.Toggle.SetActive(true);
        }
        else
        {
            Debug.Log("Something wrong in webview loading: " + errorMessage);
        }
    }

    UniWebViewEdgeInsets InsetsForScreenOreitation(UniWebView webView, UniWebViewOrientation orientation)
    {
        float horizonScreenPaddingRate = 0.125f;
        float verticalScreenPaddingRate = 0.125f;

        float VtopPaddingRate = 0.3125f;
        float VbottomPaddingRate = 0.21875f;

        // Example on a 1080×1920 screen: top 1920×0.3125 = 600, bottom 1920×0.21875 = 420, each
        // side 1080×0.125 = 135.
        int VtopPadding = (int)(UniWebViewHelper.screenHeight * VtopPaddingRate);
        int VsidePadding = (int)(UniWebViewHelper.screenWidth * horizonScreenPaddingRate);
        int VbottomPadding = (int)(UniWebViewHelper.screenHeight * VbottomPaddingRate);

        int HsidePadding = (int)(UniWebViewHelper.screenWidth * verticalScreenPaddingRate);

        // After these four assignments both offsets are (0,0): the first pair zeroes y, and the
        // second copies that zero into x.
        myRectTransform.offsetMin = new Vector2(myRectTransform.offsetMin.x, 0);
        myRectTransform.offsetMax = new Vector2(myRectTransform.offsetMax.x, 0);

        myRectTransform.offsetMin = new Vector2(myRectTransform.offsetMin.y, 0);
        myRectTransform.offsetMax = new Vector2(myRectTransform.offsetMax.y, 0);

        return new UniWebViewEdgeInsets(
                VtopPadding,
                VsidePadding,
                VbottomPadding,
                HsidePadding
            );
    }

    public void OnClickWebClose()
    {
        SoundManager.PlaySE("system_cancel", 0f); 

        this._webView.Hide(false, UniWebViewTransitionEdge.None, 0.4f, null);
        
        // The callback runs before destruction, which is deferred 0.01 s, so the caller still sees
        // the panel.
        if (_closed != null)
        {
            _closed();
        }

        DestroyObject(this.gameObject, 0.01f);
    }
    public void OnClickCheckbox()
    {
        // isOnCheck starts false, so the first click turns the checkbox on.
        this.isOnCheck = !this.isOnCheck;

        SoundManager.PlaySE(this.isOnCheck ? "system_ok" : "system_cancel", 0f); 

        this.txtCheckbox.color = (this.isOnCheck) ? ColorOn : this.ColorOff;
        this.imgCheckbox.color = (this.isOnCheck) ? ColorOn : this.ColorOff;

        // 設定に反映
        SystemManager.SetInformation(this.isOnCheck);
    }

    void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
    {
        // Other message paths are ignored.
        if(message.path == "open_url")
        { 
            if (this.gameObject != null)
            {
                OnClickWebClose();
            }

            // Concatenating with "" turns the argument value into a string; the panel is closed
            // before the browser opens.
            Application.OpenURL(""+message.args["url"]);

            return;
        }
    }
}
