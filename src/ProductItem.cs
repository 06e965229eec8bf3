/*
 * A product icon that reacts when the pointer leaves it. It reports its area and product through
 * the selected delegate, shrinks back from 1.25 times scale, swaps to a rising price label, and
 * then destroys itself. GetImage is a shared helper that loads a product's sprite from the loaded
 * sprites asset bundle.
 */
using UnityEngine;
using UnityEngine.UI;
using Utilities;

public class ProductItem : MonoBehaviour
{
	public Image imgDrinkProduct;
	public Image imgFoodProduct;
	public Text txtPopupPrice;
	public int areaIndex;

	Google2u.ProductsRow _product;
	public Google2u.ProductsRow product {
		get {
			return _product;
		}
		set {
			_product = value;

			if (_product._Type == (int)Google2u.ProductsRow.Type.Drink) {
				imgDrinkProduct.sprite = GetImage (_product);
				imgFoodProduct.gameObject.SetActive (false);
			} else {
				imgDrinkProduct.gameObject.SetActive (false);
				imgFoodProduct.sprite = GetImage (_product);
			}
		}
	}

	public ProductItemDelegate selected;

	public void PointerExitProduct ()
	{
		// The exit is ignored while a menu is open or an event wait is active, so the item stays
		// in place.
		if (DefaultUI.IsOpenMenus) {
			return;
		}

		if (GameLogic.Instance ().IsEventModeWait) {
			return;
		}

		if (selected != null) {
			selected (areaIndex, product);
		}
		// Removing the event trigger keeps a second pointer exit from notifying again during the
		// animation.
		DestroyObject (GetComponentInChildren<UnityEngine.EventSystems.EventTrigger> ());
		iTween.ScaleFrom (gameObject, iTween.Hash (
			"scale", Vector3.one * 1.25f, 
			"islocal", true, 
			"time", 0.25f, 
			"easetype", iTween.EaseType.easeInQuint, 
			"oncomplete", "ScaleFinished"));
	}

	public static Sprite GetImage (Google2u.ProductsRow product)
	{
		var error = string.Empty;
		var loadedBundle = AssetBundles.AssetBundleManager.GetLoadedAssetBundle ("sprites", out error);
		// Returns null when the bundle isn't loaded or reported an error; for example, a product
		// id of 12 resolves to the id_12.png sprite.
		if (loadedBundle != null && string.IsNullOrEmpty (error)) {
			return loadedBundle.m_AssetBundle.LoadAsset<Sprite> ("assets/hostesses/resources/sprites/products/id_" + product._ProductID + ".png");
		}

		return null;
	}

	void ScaleFinished ()
	{
		if (_product._Type == (int)Google2u.ProductsRow.Type.Drink) {
			imgDrinkProduct.gameObject.SetActive (false);
		} else {
			imgFoodProduct.gameObject.SetActive (false);
		}
		txtPopupPrice.enabled = true;
		txtPopupPrice.text = "+ " + this.product.GetCurrentSellingPrice ().ToString ("#,0") + Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.Yen);
		iTween.MoveTo (txtPopupPrice.gameObject, iTween.Hash (
			"y", 224, 
			"islocal", true, 
			"easetype", iTween.EaseType.easeOutCubic, 
			"time", 0.75f, 
			"oncomplete", "Finished", 
			"oncompletetarget", gameObject));
	}

	void Finished ()
	{
		Destroy (gameObject);
	}
}
