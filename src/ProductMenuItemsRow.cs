/*
 * One entry in the product list. Setting Product picks the drink or food image and keeps an
 * unowned product hidden behind a shadow and question marks. Once the product is owned, the row
 * shows its rank and selling price. A tap forwards the product through Selected, and the remaining
 * methods are display changes that callers apply on their own.
 */
using UnityEngine;
using UnityEngine.UI;
using Google2u;
using Utilities;

public class ProductMenuItemsRow : MonoBehaviour
{
	public Image imgDrinkProduct;
	public Image imgDrinkProductShadow;
	public Image imgFoodProduct;
	public Image imgFoodProductShadow;
	public Text txtName;
	public Text txtLevel;
	public Text txtPrice;
	public Text txtStatus;

	ProductsRow product;
	public ProductDelegate Selected;

	public ProductsRow Product {
		get {
			return product;
		}
		set {
			product = value;
			// A level above 0 counts as owned, so at level 0 the row shows ??? for name and price
			// and hides the rank.
			bool isOwned = product.GetCurrentLevel () > 0;

			if (product._Type == (int)ProductsRow.Type.Drink) {
				imgDrinkProduct.gameObject.SetActive (true);
				imgFoodProduct.gameObject.SetActive (false);
				imgDrinkProductShadow.gameObject.SetActive (!isOwned);
				imgDrinkProduct.sprite = ProductItem.GetImage (product);
			} else {
				imgDrinkProduct.gameObject.SetActive (false);
				imgFoodProduct.gameObject.SetActive (true);
				imgFoodProductShadow.gameObject.SetActive (!isOwned);
				imgFoodProduct.sprite = ProductItem.GetImage (product);
			}

			// Each text is optional, so prefabs without a name, rank or price label still work.
			if (txtName != null) {
				txtName.text = !isOwned ? "???" : product._Name;
			}
			if (txtLevel != null) {
				txtLevel.gameObject.SetActive (isOwned);
				txtLevel.text = "Rank " + product.GetCurrentLevel ().ToString ("D");
			}
			if (txtPrice != null) {
				txtPrice.text = !isOwned ? "？？？" : product.GetCurrentSellingPrice ().ToString ("#,0") + Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.Yen);
			}
		}
	}

	public void OnClickProductMenu ()
	{
		SoundManager.PlaySE ("system_ok", 0f);
		if (Selected != null) {
			Selected (product);
		}
	}

	public void IllustOFF ()
	{
		imgDrinkProduct.gameObject.SetActive (false);
		imgFoodProduct.gameObject.SetActive (false);
	}

	public void ShowTextStock ()
	{
		txtStatus.text = Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.GoodsArrived);
		txtStatus.gameObject.SetActive (true);
	}

	public void ShadowLightGray() {
		// Dims the row background to 60% gray and sets both shadows to 80% gray.
		GetComponent<RawImage> ().color = new Color(0.6f, 0.6f, 0.6f);
		imgDrinkProductShadow.color = new Color (0.8f, 0.8f, 0.8f);
		imgFoodProductShadow.color = new Color (0.8f, 0.8f, 0.8f);
	}
}
