/*
 * Shows one card image on a carousel cover. Assigning illust first loads the sprite from
 * Resources, then swaps in the bundle sprite when the sprites bundle is loaded with no subPath.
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

            string subPath = string.Empty;
            AssetBundles.LoadedAssetBundle loadiedAssetBundle = AssetBundles.AssetBundleManager.GetLoadedAssetBundle("sprites", out subPath);

            // When the bundle isn't loaded, or subPath is non-empty, the Resources sprite stays as
            // the image.
            if (loadiedAssetBundle != null && string.IsNullOrEmpty(subPath))
            {
                Sprite sp = loadiedAssetBundle.m_AssetBundle.LoadAsset<Sprite>("assets/hostesses/resources/sprites/illusts/id_" + illust._IllustsID + ".png");
                imgDetailIllust.sprite = sp;
            }
		}
	}
}
