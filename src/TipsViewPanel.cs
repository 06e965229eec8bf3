/*
 * Shows one tip per opening, cycling through the tips table via a stored index, and offers a
 * checkbox whose state goes to `SystemManager.SetTipsCheck`.
 */
using UnityEngine;
using UnityEngine.UI;


public class TipsViewPanel : MonoBehaviour
{
	public Text txtValue;

	public Image imgCheckbox;
	public Text txtCheckbox;

	public System.Action Close;

	private bool isOnCheck = false;
	/// <summary>
	/// Yellow when checked, mid grey when not; used for both the checkbox text and image.
	/// </summary>
	private Color ColorOn = new Color(255.0f / 255.0f, 232.0f / 255.0f, 0.0f / 255.0f, 255.0f / 255.0f);
	private Color ColorOff = new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f, 255.0f / 255.0f);

	public void Show()
	{
		GetComponent<RectTransform>().SetParent(DefaultUI.MenuCanvas.gameObject.transform);
		this.transform.localScale = Vector3.one;
		this.transform.localPosition = Vector3.zero;
		GetComponent<RectTransform>().sizeDelta = Vector2.zero;

		// The stored index must be below the table's row count. It is advanced after display and
		// wraps to 0 after the last tip.
		int index = PlayerPrefs.GetInt("PrefKey.TipsIndex", 0);
		Google2u.TipsRow tips = Google2u.Tips.Instance.Rows[index];
		txtValue.text = Google2uStringLocalize.Value(tips);

		if (index < Google2u.Tips.Instance.Rows.Count - 1)
			PlayerPrefs.SetInt("PrefKey.TipsIndex", index + 1);
		else
			PlayerPrefs.SetInt("PrefKey.TipsIndex", 0);
	}

	public void OnClickClose()
	{
        SoundManager.PlaySE("system_cancel");
        // The callback runs before the panel is destroyed.
        if (Close != null) Close();
		DestroyObject(this.gameObject);
	}

	public void OnClickCheckBox()
	{
		isOnCheck = !isOnCheck;
        SoundManager.PlaySE(isOnCheck ? "system_ok" : "system_cancel");
		txtCheckbox.color = isOnCheck ? ColorOn : ColorOff;
		imgCheckbox.color = isOnCheck ? ColorOn : ColorOff;
		SystemManager.SetTipsCheck(isOnCheck);
	}
}
