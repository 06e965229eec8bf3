/*
 * Shares a fixed text, with an optional image, to one of three targets and then reports through
 * ShareCompletion. The image comes from ShareTexture, from a download started by setting
 * ShareTextureURL, or, for the two handlers that check TakeCaptureName, from a screen capture
 * taken just before sharing. Share stores the chosen type and dispatches: two targets go through
 * AndroidSocialGate, the third opens a URL.
 */
using UnityEngine;

using Utilities;
using UnityEngine.UI;
using Google2u;
using AssetBundles;

public delegate void ShareDelegate( bool isSucceeded , ShareType type );

public class ShareItems : MonoBehaviour
{
	public Button btnTwitter;
	public Button btnFacebook;
	public Button btnLINE;

	public ShareDelegate ShareCompletion;
	private Texture2D shareTexture;

	private ShareType type;

	public string TakeCaptureName = string.Empty;

	/// <summary>
	/// Built from two localized lines joined by a newline when the component instance is created.
	/// </summary>
	private string shareText = Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.TutorialRuiMessage1 ) + "\n" +
			Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.TutorialRuiMessage2 );
	public string ShareText
	{
		get { return shareText; }
		set { shareText = value; }
	}

	private string shareURL = "https://game.example/DL.html";
	public string ShareURL
	{
		get { return shareURL; }
		set { shareURL = value; }
	}

	public Texture2D ShareTexture
	{
		get { return shareTexture; }
		set { shareTexture = value; }
	}

	/// <summary>
	/// Set-only: starts a download and assigns the texture only when it finishes, so a share before
	/// then uses whatever shareTexture already held.
	/// </summary>
	public string ShareTextureURL
	{
		set
		{
			WWWKit.WWWClient client = new WWWKit.WWWClient( this, value );
			client.Timeout = 120f;
			client.OnDone = www =>
			{
				shareTexture = www.texture;
			};

			client.Request();
		}
	}

	public void OnClickShareTwitter ()
	{
		SoundManager.PlaySE( "system_ok" );
		// A non-empty capture name replaces shareTexture with a fresh capture and shares from
		// inside the callback; otherwise the current texture is used.
		if ( TakeCaptureName != string.Empty )
		{
			SystemManager.TakeCapture( TakeCaptureName, (tex) =>
			{
				shareTexture = tex;
				Share ( ShareType.Twitter );
			} );
		}
		else
		{
			Share ( ShareType.Twitter );
		}
	}

	public void OnClickShareFacebook ()
	{
		SoundManager.PlaySE( "system_ok" );
		if ( TakeCaptureName != string.Empty )
		{
			SystemManager.TakeCapture( TakeCaptureName, (tex) =>
			{
				shareTexture = tex;
				Share ( ShareType.Facebook );
			} );
		}
		else
		{
			Share ( ShareType.Facebook );
		}
	}
	public void OnClickShareLine()
	{
		SoundManager.PlaySE( "system_ok" );
		// This target never captures and never sends the texture.
		Share ( ShareType.LINE );
	}

	private void Share( ShareType type )
	{
		var appName = Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.AppNameLong );

		this.type = type;
		switch( type )
		{
			case ShareType.Twitter:
				// A null texture falls back to the text-only overload.
				if ( shareTexture != null )
					AndroidSocialGate.StartShareIntent( appName, shareText, shareTexture, "twi" );
				else
					AndroidSocialGate.StartShareIntent( appName, shareText, "twi" );
				break;
			case ShareType.Facebook:
				if ( shareTexture != null )
					AndroidSocialGate.StartShareIntent( appName, shareText, shareTexture, "facebook.katana" );
				else
					AndroidSocialGate.StartShareIntent( appName, shareText, "facebook.katana" );
				break;
			case ShareType.LINE:
				// Text and download URL are joined by a newline and escaped into one query string.
				var url = "http://line.me/R/msg/text/?" + WWW.EscapeURL( shareText + "\n" + shareURL );
				Application.OpenURL( url );
				break;
		}

		// Every path through Share reports true with the stored type.
		if ( ShareCompletion != null )
			ShareCompletion( true, this.type );
	}
}
