/*
 * Drives the settings popup: on each ShowMenu it fills the version label, name field and both
 * sound toggles from SoundManager and the save data, then fetches a JSON app list and adds one
 * AppsItem per entry under contentsParent. The toggle handlers flip SoundManager state and repaint
 * their button with the same rule ShowMenu uses, so both places must stay in step. The other
 * handlers play a sound effect and hand off to SystemManager, DefaultUI or the browser. ShowMenu
 * ends by attaching the share panel's completion callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using AssetBundles;
using Utilities;
using Google2u;


public class Settings : PopupMenuBase
{

	public Text txtVersion;
	public InputField inputName;

	public Button btnSE;
	public Button btnBGM;
	public Button btnContactUs;

	public ShareItems shareItems;

	public WebViewPanel WebViewPanelPrefab;
	public AppsItem AppsItemPrefab;

	protected override void ShowMenu ()
	{
		base.ShowMenu ();

		txtVersion.text = Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.Version ) + " 1.4.0";
		inputName.text = SystemManager.SaveData.UserName;
		// White with ON when enabled, gray with OFF when disabled; OnClickSE and OnClickBGM
		// repaint with the same rule after toggling.
		btnSE.GetComponent<Image> ().color = SoundManager.IsSoundOn () ? Color.white : Color.gray;
		btnSE.GetComponentInChildren<Text> ().text = SoundManager.IsSoundOn () ? "ON" : "OFF";

		btnBGM.GetComponent<Image> ().color = SoundManager.IsBGMOn () ? Color.white : Color.gray;
		btnBGM.GetComponentInChildren<Text> ().text = SoundManager.IsBGMOn () ? "ON" : "OFF";

		// Takes one success callback and three failure callbacks; each failure path shows the same
		// network error dialog with an empty message and a no-op close action.
		SystemManager.NetworkConnection( "https://catalog.example/json/apps.json",
			// success.
			(www) =>
			{
				Debug.Log( www.text );
						var jsonData = MiniJSON.Json.Deserialize( www.text ) as IDictionary;
						IList data;
						// The JSON root is an object keyed by platform: Android reads the
						// "Android" list, and every other platform, the editor included, reads
						// "iOS".
						switch( Application.platform )
						{
							case RuntimePlatform.Android:
								data = jsonData[ "Android" ] as IList;
								break;
							case RuntimePlatform.IPhonePlayer:
							default:
								data = jsonData[ "iOS" ] as IList;
								break;
						}
				foreach( IDictionary obj in data )
				{
					// Entries whose title equals this fixed string are skipped; each other entry
					// becomes one AppsItem holding its whole dictionary.
					if( obj[ "title" ] as string != "キャバ嬢" )
					{
						var appItem = Instantiate( AppsItemPrefab );
						appItem.appData = obj;
						appItem.GetComponent<RectTransform>().SetParent( contentsParent.transform );
						// SetParent keeps world position by default, which rescales the item under
						// a scaled parent; resetting to one undoes that.
						appItem.transform.localScale = Vector3.one;
					}
				}
			},
		// fail
			() =>
			{
				SystemManager.ShowNetWorkErrorDialog ( string.Empty, () => { } );
			},
		// fail
			( fail ) =>
			{
				SystemManager.ShowNetWorkErrorDialog ( string.Empty, () => { } );
			},
		// fail
			() =>
			{
				SystemManager.ShowNetWorkErrorDialog ( string.Empty, () => { } );
			}
		);

		WWWKit.WWWClient client = new WWWKit.WWWClient( this, "https://catalog.example/json/apps.json" );
		client.Timeout = 120f;
		client.OnDone = www =>
		{
		};

		client.Request();

		shareItems.ShareCompletion = ShareCompletion;
	}

	void ShareCompletion( bool isSucceeded, ShareType type )
	{
	}

	// ツイッター.
	public void OnClickTweet ()
	{
		SoundManager.PlaySE( "system_ok" );
		SystemManager.CheckTwitterInstalled ();
	}

	// ホームページ.
	public void OnClickWhatsNew ()
	{
		SoundManager.PlaySE( "system_ok" );
		DefaultUI.ShowInformation( false );
	}

	// ユーザー名.
	public void OnClickInputDone ()
	{
		SoundManager.PlaySE( "system_ok" );
		// Only a truly empty field is rejected and restored from the save data; a name made of
		// spaces is saved as is.
		if ( inputName.text != string.Empty )
		{
			SystemManager.SaveData.UserName = inputName.text;
		    DefaultDialog.Instantiate( DialogStyle.OK, Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.NameChanged ) ).Show();
		}
		else
			inputName.text = SystemManager.SaveData.UserName;
	}

	// SE の切り替え.
	public void OnClickSE ()
	{
		SoundManager.SwitchSound();
		SoundManager.PlaySE( SoundManager.IsSoundOn () ? "system_ok" : "system_cancel" );
		btnSE.GetComponent<Image> ().color = SoundManager.IsSoundOn () ? Color.white : Color.gray;
		btnSE.GetComponentInChildren<Text> ().text = SoundManager.IsSoundOn () ? "ON" : "OFF";
	}

	// BGM の切り替え.
	public void OnClickBGM ()
	{
		SoundManager.SwitchBGM();
		SoundManager.PlaySE( SoundManager.IsBGMOn () ? "system_ok" : "system_cancel" );
		btnBGM.GetComponent<Image> ().color = SoundManager.IsBGMOn () ? Color.white : Color.gray;
		btnBGM.GetComponentInChildren<Text> ().text = SoundManager.IsBGMOn () ? "ON" : "OFF";

		// 再開
		if ( SoundManager.IsBGMOn() )
		{
			// If resuming fails, the "table" track is started fresh instead.
			if ( !SoundManager.ReStartBGM() )
			{
				SoundManager.PlayBGM( "table", 0.9f );
			}
		}
		// 一時停止
		else
			SoundManager.StopBGM();
	}
	// 遊び方.
	public void OnClickHowToUse()
	{
		Application.OpenURL( "https://game.example/play.html" );
	}
	// ご意見.
	public void OnClickContactUs ()
	{
		SoundManager.PlaySE( "system_ok" );
		SystemManager.SendMail();
	}

}
