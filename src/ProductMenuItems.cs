/*
 * Product list popup: ShowMenu shows the current money and fills contentsParent with one row per
 * product, and selecting a row opens the shared detail panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Google2u;

public class ProductMenuItems : PopupMenuBase
{
	public Text txtMoney;
	public ProductMenuItemsRow ProductMenuItemsRowPrefab;
	public ProductMenuDetail menuDetail;


	void Start ()
	{
		// When the detail panel closes after a purchase, Show runs again, clearing and rebuilding
		// every row so ranks and prices reflect the new level.
		menuDetail.Closed = () => {
			Show ();
		};
	}

	protected override void ShowMenu ()
	{
		base.ShowMenu ();

		txtMoney.text = Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.MoneyAtHand) + "  " + SystemManager.SaveData.Money.ToString ("#,0") + Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.Yen);

		Products.Instance.Rows.ForEach (product => {
			ProductMenuItemsRow row = Instantiate (ProductMenuItemsRowPrefab);
			row.Product = product;
			row.Selected = (item) => ProductMenuSelected (item);
			row.GetComponent<RectTransform> ().SetParent (contentsParent.GetComponent<RectTransform> ());
			row.transform.localScale = Vector3.one;
			row.transform.localPosition = Vector3.zero;
		});
	}

	void ProductMenuSelected (ProductsRow product)
	{
		ShowProductMenuDetail (product);
	}

	void ShowProductMenuDetail (ProductsRow product)
	{
		menuDetail.ShowWithProduct (product);
	}
}
