/*
 * Shows one album grid cell. Assigning illust sets the number label, shows either the card image
 * or an empty placeholder, and enables the button only for held cards; a tap passes the card to
 * Selected.
 */
using UnityEngine;
using UnityEngine.UI;
using Google2u;
using System;
using Utilities;

public class IllustsItemRow : MonoBehaviour
{
	private IllustsRow _illust;
    public Text txtNo;
    public Text txtNew;
    public Image imgIllust;
    public Image imgEmptyIllust;
    
	public IllustSelectedDelegate Selected;

	public IllustsRow illust {
		get {
			return _illust;
		}
		set {
			// Normal cards show the id padded to two digits, so 7 becomes "No. 07". Special cards
			// show their name without the "SP_" prefix, so "SP_3" becomes "No. 3".
			_illust = value;

			// Text
			if (_illust._UnlockType != 5) {
                //Normal
                txtNo.text = "No. " + _illust._IllustsID.ToString().PadLeft(2, '0');
			} else {
                //特別枠はNo表記を変更する
                txtNo.text = "No. " + _illust._Name.Replace("SP_",string.Empty);
			}
			if (illust.State () == Utilities.IllustState.None) {
				// 見つかってない
				imgIllust.gameObject.SetActive (false);
				imgEmptyIllust.gameObject.SetActive (true);
				// With the button disabled, unheld cards can't be tapped, so Selected never
				// receives a card whose state is None.
				GetComponent<UnityEngine.UI.Button> ().enabled = false;
			} else {
				GetComponent<Button> ().enabled = true;
				imgIllust.gameObject.SetActive (true);
				imgEmptyIllust.gameObject.SetActive (false);

                string error = string.Empty;
                // The sprite is replaced only when the sprites bundle is loaded and no error
                // comes back. Otherwise the image keeps its current sprite.
                AssetBundles.LoadedAssetBundle loadedAssetBundle = AssetBundles.AssetBundleManager.GetLoadedAssetBundle("sprites", out error);

                if( loadedAssetBundle != null && string.IsNullOrEmpty(error) ){
                    imgIllust.sprite = loadedAssetBundle.m_AssetBundle.LoadAsset<Sprite>("assets/hostesses/resources/sprites/illusts/id_" + illust._IllustsID + ".png");
                }

                // The New badge follows the card's state. IllustsAlbum changes New to Normal when
                // a card is opened or brought to the front of the carousel.
                txtNew.enabled = illust.State() == Utilities.IllustState.New;
			}
		}
	}

	public void OnClickIllust ()
	{
        SoundManager.PlaySE("system_ok");
		if (Selected != null)
			Selected (_illust);
	}
}
