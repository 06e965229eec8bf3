/*
 * A reusable popup dialog built from a prefab. Instantiate creates it and calls SetStyle, which
 * localizes the Yes and No labels and shows the button set for the chosen style. Callers add
 * handlers with SetButtonYes, SetButtonNo or SetButtonEvent before calling Show. Show hands the
 * object to DialogManager and scales the frame in. Dismiss scales it out, and when the animation
 * ends ShowFinished asks DialogManager to remove it unless Show was called again in the meantime.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class DefaultDialog : MonoBehaviour
{
    [Header("Commons")]
    public DialogStyle dialogStyle;
    public Image imgBackground;
    public GameObject dialogFrame;
    public Text txtTitle;

    [Header("Type: Buttons")]
    public GameObject YesNoButton;

    public Button btnYes;
    public Text txtYes;

    public Button btnNo;
    public Text txtNo;

    [Header("Type: Share")]
    public ShareItems shareItems;
    /// <summary>
    /// The setter wraps the caller's handler so the dialog dismisses itself after a share. The
    /// getter returns that wrapper, not the delegate passed in.
    /// </summary>
    public ShareDelegate ShareCompletion
    {
        get
        {
            return shareItems.ShareCompletion;
        }
        set
        {
            shareItems.ShareCompletion = (isSucceeded, type) =>
            {
                value(isSucceeded, type);
                Dismiss();
            };
        }
    }

    [Header("Type: Event")]
    public Button btnEvents;

    public static DefaultDialog Instantiate(DialogStyle style = DialogStyle.YesNo, string title = "")
    {
        // The argument is a GameObject, so this resolves to Object.Instantiate rather than calling
        // this method again.
        var dialogObj = Instantiate(DialogManager.DefaultDialogPrefab());
        var defaultDialog = dialogObj.GetComponent<DefaultDialog>();
        defaultDialog.SetStyle(style);
        defaultDialog.txtTitle.text = title;

        return defaultDialog;
    }

    public void SetStyle(DialogStyle style)
    {
        dialogStyle = style;

        txtYes.text = Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.Yes);
        // These sound listeners are registered before any caller handlers, so a tap plays the
        // sound and then runs the caller's action.
        btnYes.onClick.AddListener(() => SoundManager.PlaySE("system_ok"));

        txtNo.text = Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.No);
        btnNo.onClick.AddListener(() => SoundManager.PlaySE("system_cancel"));

        switch (style)
        {
            case DialogStyle.YesNo:
                YesNoButton.SetActive(true);
                shareItems.gameObject.SetActive(false);
                btnEvents.gameObject.SetActive(false);
                break;
            // OK and Share use the Yes button alone, and Share relabels it Close. Events does not
            // hide No and adds the event button.
            case DialogStyle.OK:
                YesNoButton.SetActive(true);
                btnNo.gameObject.SetActive(false);
                shareItems.gameObject.SetActive(false);
                btnEvents.gameObject.SetActive(false);
                break;
            case DialogStyle.Share:
                YesNoButton.SetActive(true);
                btnNo.gameObject.SetActive(false);
                shareItems.gameObject.SetActive(true);
                btnEvents.gameObject.SetActive(false);
                txtYes.text = Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.Close);
                break;
            case DialogStyle.Events:
                YesNoButton.SetActive(true);
                shareItems.gameObject.SetActive(false);
                btnEvents.gameObject.SetActive(true);
                btnEvents.onClick.AddListener(() => SoundManager.PlaySE("system_ok"));
                break;
        }
    }

    public DefaultDialog SetButtonYes(string text = "", UnityEngine.Events.UnityAction click = null)
    {
        // An empty string keeps the current label, so a caller can pass only a click handler.
        // Returning this allows chaining, but SetButtonNo returns nothing and must come last.
        if (text != string.Empty)
            txtYes.text = text;
        if (click != null)
            btnYes.onClick.AddListener(click);
        return this;
    }

    public void SetButtonNo(string text = "", UnityEngine.Events.UnityAction click = null)
    {
        if (text != string.Empty)
            txtNo.text = text;
        if (click != null)
            btnNo.onClick.AddListener(click);
    }

    public void SetButtonEvent(UnityAction click = null)
    {
        if (click != null)
            btnEvents.onClick.AddListener(click);
    }

    bool isFinishShown = false;
    public void Show()
    {
        // The flag marks the dialog as wanted. ShowFinished checks it so that a shrink animation
        // finishing after a later Show does not remove the dialog.
        isFinishShown = true;
        DialogManager.Show(gameObject);
        // The frame starts at zero scale and grows to full size over half a second with an
        // overshoot.
        dialogFrame.transform.localScale = Vector3.zero;
        iTween.ScaleTo(dialogFrame, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }

    public void Dismiss()
    {
        // The Yes and No buttons are disabled so they ignore further taps while the frame shrinks.
        btnYes.enabled = false;
        btnNo.enabled = false;
        isFinishShown = false;
        // Any iTween still on the frame, such as the show animation, is disabled before the shrink
        // starts.
        if (dialogFrame.GetComponent<iTween>())
        {
            dialogFrame.GetComponent<iTween>().enabled = false;
        }
        iTween.ScaleTo(dialogFrame, iTween.Hash(
                "scale", Vector3.zero,
                "time", 0.4f,
                "easetype", iTween.EaseType.easeInQuint,
                "oncomplete", "ShowFinished",
                "oncompletetarget", gameObject
                ));
    }

    /// <summary>
    /// iTween calls this by the name given as "oncomplete" on gameObject, so it must keep this name
    /// and stay public.
    /// </summary>
    public void ShowFinished()
    {
        if (!isFinishShown)
        {
            DialogManager.Dismiss(gameObject);
        }
    }
}
