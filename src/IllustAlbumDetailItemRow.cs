/*
 * Shows one card image on a carousel cover. Assigning illust first loads the sprite from
 * Resources, then swaps in the bundle sprite when the sprites bundle is loaded with no error.
 */
using UnityEngine;
using UnityEngine.UI;
using Google2u;

public class IllustAlbumDetailItemRow : MonoBehaviour
{
	private IllustsRow _illust;
	public Image imgDetailIllust;

	public IllustsRow illust {
		get {
			return _illust;
		}
		set {
			_illust = value;
			imgDetailIllust.sprite = Resources.Load<Sprite> ("Sprites/Illusts/ID_" + illust._IllustsID);

            string error = string.Empty;
            AssetBundles.LoadedAssetBundle loadedAssetBundle = AssetBundles.AssetBundleManager.GetLoadedAssetBundle("sprites", out error);

            // When the bundle isn't loaded, or error is non-empty, the Resources sprite stays as
            // the image.
            if (loadedAssetBundle != null && string.IsNullOrEmpty(error))
            {
                imgDetailIllust.sprite = loadedAssetBundle.m_AssetBundle.LoadAsset<Sprite>("assets/hostesses/resources/sprites/illusts/id_" + illust._IllustsID + ".png");
            }
		}
	}
}
