/*
 * Shows one app entry: setting appData fills the title from "title" and starts loading the icon
 * from "icon", and a click plays a sound and opens the entry's "url" value.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AppsItem : MonoBehaviour
{
	public Image imgAppIcon;
	public Text txtAppTitle;

	System.Collections.IDictionary _appData;
	public System.Collections.IDictionary appData {
		set { 
			_appData = value;
			string AppTitle = _appData ["title"] as string;
			string IconURL = _appData ["icon"] as string;

			txtAppTitle.text = AppTitle;
			// The icon stays hidden and is re-enabled only by the callback passed to
			// LoadingTexture.
			imgAppIcon.enabled = false;
			Utilities.ExtendObject.LoadingTexture(imgAppIcon, IconURL, () => {
				imgAppIcon.enabled = true;
			});
		}
	}

	public void OnClickURL ()
	{
		SoundManager.PlaySE ("system_ok", 0f);
		Application.OpenURL (_appData ["url"] as string);
	}
}
