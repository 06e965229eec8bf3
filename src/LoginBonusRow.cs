/*
 * Displays one day of a login bonus list. Assigning Data fills in the day label, the bonus icon
 * and text, and the claimed marker. PlayGetAnimation then pops the claimed marker on the current
 * day's row, and the tween's completion handler runs the stored callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginBonusRow : MonoBehaviour
{
	[SerializeField]
	Text txtDay;
	[SerializeField]
	Image imgEventTicket;
	[SerializeField]
	Image imgDiamond;
	[SerializeField]
	Text txtBonusType;
	[SerializeField]
	Text txtGet;

	LoginBonusData data;
	public LoginBonusData Data {
		get {
			return data;
		}
		set {
			data = value;

			// The localized Days text is a format template, and Data.day fills its {0} slot.
			txtDay.text = string.Format (Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.Days), Data.day);
			switch (value.type) {
			case LoginBonusData.Type.EventTicket:
				imgEventTicket.gameObject.SetActive (true);
				imgDiamond.gameObject.SetActive (false);
				txtBonusType.text = Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.EventTicket) + "\n×1";
				break;
			case LoginBonusData.Type.Diamond:
				imgEventTicket.gameObject.SetActive (false);
				imgDiamond.gameObject.SetActive (true);
				txtBonusType.text = Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.Diamond) + "\n×1";
				break;
			// For any other type both icons are hidden and txtBonusType keeps whatever text it had
			// before.
			default:
				imgEventTicket.gameObject.SetActive (false);
				imgDiamond.gameObject.SetActive (false);
				break;
			}
			txtGet.text = Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.Get);
			txtGet.gameObject.SetActive (Data.isGet);
		}
	}

	System.Action OnComplete;
	public void PlayGetAnimation (System.Action onComplete)
	{
		// Only the current day's row animates; for any other row onComplete is never called.
		if (Data.isCurrent) {
			OnComplete = onComplete;
			txtGet.gameObject.SetActive (true);
			txtGet.transform.localScale = Vector3.zero;
			iTween.ScaleTo (txtGet.gameObject, iTween.Hash (
				"scale", Vector3.one, 
				"islocal", true, 
				"delay", 1.0f, 
				"time", 1.0f, 
				"onstart", "OnStartAnimation",
				"onstarttarget", gameObject,
				"oncomplete", "OnCompleteAnimation",
				"oncompletetarget", gameObject,
				"easeType", iTween.EaseType.easeOutElastic));
		}
	}

	void OnStartAnimation ()
	{
		txtGet.transform.localScale = Vector3.one * 3;
	}

	void OnCompleteAnimation ()
	{
		txtGet.transform.localScale = Vector3.one;
		if (OnComplete != null) {
			OnComplete ();
		}
	}
}
