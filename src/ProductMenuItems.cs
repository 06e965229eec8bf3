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
		menuDetail.Closed = () => {
			Show ();
		};
	}

	protected override void ShowMenu ()
	{
		base.ShowMenu ();

		txtMoney.text = Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.MoneyAtHand) + "  " + SystemManager.SaveData.Money.ToString ("#,0") + Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.Yen);

		Products.Instance.Rows.ForEach (product => {
			ProductMenuItemsRow effectItem = Instantiate (ProductMenuItemsRowPrefab);
			effectItem.Product = product;
			effectItem.Selected = (item) => ProductMenuSelected (item);
			effectItem.GetComponent<RectTransform> ().SetParent (contentsParent.GetComponent<RectTransform> ());
			effectItem.transform.localScale = Vector3.one;
			effectItem.transform.localPosition = Vector3.zero;
		});
	}

	void ProductMenuSelected (ProductsRow product)
	{
		ShowPoductMenuDetail (product);
	}

	void ShowPoductMenuDetail (ProductsRow product)
	{
		menuDetail.ShowWhisProduct (product);
	}
}
