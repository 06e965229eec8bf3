/*
 * Plays a full-screen reveal of an illustration for one Style, then calls back and destroys
 * itself. Show loads the sprite and either starts the level-up text, rolls the illustration in at
 * once (customer styles), or first scales in an over-message. Tapping that message starts a
 * rolling or flower reveal, depending on style. The reveals end by enabling `btnIllustClose`.
 * Closing slides the frame away, and Completed invokes the callback. Steps are chained through
 * iTween callbacks named by method, and through Spine `Complete` events.
 */
using UnityEngine;
using UnityEngine.UI;
using Utilities;
using AssetBundles;
using Spine.Unity;
using Spine;
using Google2u;

public class ShowIllust: MonoBehaviour
{
	public Text txtOverMessage;

	[Header("Style: TargetAmount")]
	public SkeletonAnimation animeFlower;
	public SkeletonAnimation animeFlowerInOut;

	[Header("Style: Birthday")]
	public SkeletonAnimation animeBirthday;

	[Header("Style: Completion")]
	public SkeletonAnimation animeFlash;
	public SkeletonAnimation animeCardComp;	

	[Header("Style: LevelUP")]
	public Text txtLevelUpMessage;
	public Image imgLevelUpHeart;

	[Header("Illust")]
	public Button btnIllustClose;
	public GameObject illustFrame;
	public Image imgIllust;

	/// <summary>
	/// Except for LevelUp, the numeric values also form the sprite path `ID_&lt;value&gt;.png` of
	/// the illustration shown.
	/// </summary>
	public enum Style
	{
		LevelUp = 0,
		BirthDay  = 16,
		TargetAmount_1 = 21,
		TargetAmount_2 = 22,
		Customer_Host = 17,
		Customer_Hostess = 20,
		Customer_Nice = 18,
		Customer_Rich = 19,
		Complete = 23,
	}

	private System.Action _completed;
	private Style _style;

	public void OnClickIllustClose()
	{
		switch (_style)
		{
			case Style.LevelUp:
				txtLevelUpMessage.gameObject.SetActive(false);
				imgLevelUpHeart.gameObject.SetActive(false);
				break;
			case Style.TargetAmount_1:
			case Style.TargetAmount_2:
                break;
		}
		// Slides the frame up to local y 2000 over 0.75 s, then iTween calls Completed on this
		// object.
		iTween.MoveTo(illustFrame, iTween.Hash("y", 2000, "islocal", true, "time", 0.75f, "easetype", iTween.EaseType.easeInBack, 
			"oncomplete", "Completed", "oncompletetarget", this.gameObject));
	}
	public void OnClickCloseText()
	{
		txtOverMessage.gameObject.SetActive(false);
		switch(_style)
        {
			case Style.BirthDay:
				ShowIllustRollingAnimation();
				break;
			case Style.TargetAmount_1:
			case Style.TargetAmount_2:
				ShowFlowerInAnimation();
                break;
			case Style.Complete:
				ShowIllustRollingAnimation();
				break;
        }
	}

	private void Completed()
	{
		if (_completed != null) _completed();
		// Destroyed 0.5 s after the callback runs.
		DestroyObject(this.gameObject, 0.5f);
	}

	public void Show(Style style, Transform parent, System.Action completed)
	{
        _style = style;
		// The close button stays disabled until a reveal finishes, so the sequence cannot be
		// skipped.
		btnIllustClose.enabled = false;
		illustFrame.SetActive(false);
		_completed = completed;

		GetComponent<RectTransform>().SetParent(parent);
		this.transform.localScale = Vector3.one;
		this.transform.localPosition = Vector3.zero;
		GetComponent<RectTransform>().sizeDelta = Vector2.zero;

		string loadError = string.Empty;
		switch (_style)
        {
            case Style.LevelUp:
				var levelUp = AssetBundleManager.GetLoadedAssetBundle("sprites", out loadError);
				// If the bundle is not loaded or reports an error, `imgIllust` keeps whatever
				// sprite it already had.
				if (levelUp != null && string.IsNullOrEmpty(loadError))
				{
					// LevelUp shows the illustration of the save data's current level, not the
					// Style value.
					imgIllust.sprite = levelUp.m_AssetBundle.LoadAsset<Sprite>("Assets/Hostesses/Resources/Sprites/Illusts/ID_" + SystemManager.SaveData.CurrentLevelIllust()._IllustsID + ".png");
				}
				StartLevelUPTextAnimation();
				return;
			case Style.BirthDay:
				txtOverMessage.text = Google2uStringLocalize.GetLocalize(Languages.rowIds.ThanksBirthDay);
				GetComponent<Image>().color = Color.black;
				animeBirthday.gameObject.SetActive(true);
				break;
			case Style.TargetAmount_1:
				txtOverMessage.text = Google2uStringLocalize.GetLocalize(Languages.rowIds.OneHundredMillion);
				animeFlower.gameObject.SetActive(true);
				break;
			case Style.TargetAmount_2:
				txtOverMessage.text = Google2uStringLocalize.GetLocalize(Languages.rowIds.ThreeHundredMillion);
				animeFlower.gameObject.SetActive(true);
				break;
			case Style.Complete:
				txtOverMessage.text = Google2uStringLocalize.GetLocalize(Languages.rowIds.AllCardCollected);
				GetComponent<Image>().color = Color.black;
				imgIllust.color = Color.black;
				animeCardComp.gameObject.SetActive(true);
				break;
			case Style.Customer_Host:
			case Style.Customer_Nice:
			case Style.Customer_Rich:
			case Style.Customer_Hostess:
				var customer = AssetBundleManager.GetLoadedAssetBundle("sprites", out loadError);
				if (customer != null && string.IsNullOrEmpty(loadError))
				{
					imgIllust.sprite = customer.m_AssetBundle.LoadAsset<Sprite>("Assets/Hostesses/Resources/Sprites/Illusts/ID_" + (int)_style + ".png");
				}
				ShowIllustRollingAnimation();
				return;
		}

		var cells = AssetBundleManager.GetLoadedAssetBundle("sprites", out loadError);
		if (cells != null && string.IsNullOrEmpty(loadError))
		{
			imgIllust.sprite = cells.m_AssetBundle.LoadAsset<Sprite>("Assets/Hostesses/Resources/Sprites/Illusts/ID_" + (int)_style + ".png");
		}
		OverTextAnimation();
	}

	private void StartLevelUPTextAnimation()
    {
		txtLevelUpMessage.gameObject.SetActive (true);
		imgLevelUpHeart.gameObject.SetActive (true);

		txtLevelUpMessage.transform.localScale = Vector3.zero;
		// The text pops in after 1 s over 2 s, then the illustration rolls in.
		iTween.ScaleTo (txtLevelUpMessage.gameObject, iTween.Hash (
			"scale", Vector3.one,
			"delay", 1f,
			"time", 2f,
			"easetype", iTween.EaseType.easeOutElastic,
			"oncomplete", "ShowIllustRollingAnimation",
			"oncompletetarget", this.gameObject));

		iTween.ShakeScale (imgLevelUpHeart.gameObject, Vector3.one * 0.95f, 1);
	}

	/// <summary>
	/// The message's Button stays disabled until the 2 s delay plus 2 s scale finish, so
	/// OnClickCloseText cannot fire early.
	/// </summary>
	private void OverTextAnimation()
    {
		txtOverMessage.gameObject.SetActive(true);
		txtOverMessage.GetComponent<Button>().enabled = false;

		txtOverMessage.transform.localScale = Vector3.zero;
		iTween.ScaleTo(txtOverMessage.gameObject, iTween.Hash(
			"scale", Vector3.one,
			"delay", 2f,
			"time", 2f,
			"easetype", iTween.EaseType.easeOutElastic,
			"oncomplete", "OverTextDisplayed",
			"oncompletetarget", this.gameObject));
	}

	private void ShowFlowerInAnimation()
    {
		// Both handlers listen to the same `Complete` event, so each checks its track. When "in"
		// on track 1 ends, the frame appears and "out" plays on track 2. When track 2 ends,
		// closing is enabled.
		Spine.AnimationState.CompleteDelegate complete1Action = delegate (Spine.AnimationState state, int trackIndex, int loopCount)
		{
			if (trackIndex == 1)
            {
				illustFrame.SetActive(true);
				illustFrame.transform.localRotation = Quaternion.identity;
				illustFrame.transform.localScale = Vector3.one;
				animeFlowerInOut.state.SetAnimation(2, "out", false);
			}
		};
		Spine.AnimationState.CompleteDelegate complete2Action = delegate (Spine.AnimationState state, int trackIndex, int loopCount)
		{
			if (trackIndex == 2)
            {
				btnIllustClose.enabled = true;
			}
		};
		animeFlowerInOut.gameObject.SetActive(true);
		animeFlowerInOut.state.SetAnimation(1, "in", false);
		animeFlowerInOut.state.Complete += complete1Action;
		animeFlowerInOut.state.Complete += complete2Action;
	}

	private void ShowFlashInAnimation()
    {
		animeFlash.gameObject.SetActive(true);
		imgIllust.color = Color.white;
		animeFlash.state.SetAnimation(1, "animation", false);
		animeFlash.state.Complete += delegate (Spine.AnimationState state, int trackIndex, int loopCount)
		{
			btnIllustClose.enabled = true;
		};
	}

	private void OverTextDisplayed()
    {
		txtOverMessage.GetComponent<Button>().enabled = true;
	}

	private void ShowIllustRollingAnimation()
	{
		illustFrame.SetActive(true);
		illustFrame.transform.localScale = Vector3.zero;
		iTween.ValueTo(illustFrame, iTween.Hash(
			"from", 0, "to", 1, "time", 1.5f,
			"onupdate", "IllustUpdate", "onupdatetarget", this.gameObject,
			"easetype", iTween.EaseType.easeInOutExpo,
			"oncomplete", "IllustDisplayed",
			"oncompletetarget", this.gameObject));
	}

	/// <summary>
	/// Driven from 0 to 1: scales the frame up while spinning it 1080 degrees (three turns) about
	/// y.
	/// </summary>
	private void IllustUpdate(float value)
	{
		illustFrame.transform.localScale = Vector3.one * value;
		illustFrame.transform.localRotation = Quaternion.Euler(0, 1080f * value, 0);
	}

	private void IllustDisplayed()
	{
		switch(_style)
        {
			// Complete adds a flash whose end enables closing. Other styles snap to the final pose
			// and enable closing now.
			case Style.Complete:
				ShowFlashInAnimation();
				break;
			default:
				illustFrame.transform.localRotation = Quaternion.identity;
				illustFrame.transform.localScale = Vector3.one;

				btnIllustClose.enabled = true;
				break;
		}
    }
}
