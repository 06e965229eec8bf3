/*
 * Fills the popup with one row per gem pack from the Dias table, shows the gem count on hand, and
 * starts a store purchase when a row is tapped. Start warns and closes the menus when the store
 * returned no products; the rows would then show only table prices.
 */
using UnityEngine;
using UnityEngine.UI;
using Utilities.SQ;
using Google2u;

public class DiaItems : PopupMenuBase
{
    public Text txtDiaValue;
    public DiaItemRow diaItemRowPrefab;
    public System.Action canceled;

    private void Start()
    {
        if (PurchaseManager.Instance.ProductList.Count == 0)
        {
            DefaultDialog dialog = DefaultDialog.Instantiate(DialogStyle.OK, "商品リストが正しく取得されていません。\n端末にアカウント情報が紐付いていない\n場合があります。設定->アカウントで\n確認後再度アプリを起動してください。");
            dialog.SetButtonYes(string.Empty, () => DefaultUI.CloseMenus());
            dialog.Show();
        }
    }

    protected override void ShowMenu()
    {
        base.ShowMenu();
        UpdateDia();
        Dias.Instance.Rows.ForEach(
            dia =>
            {
                DiaItemRow row = Instantiate(diaItemRowPrefab);
                row.dia = dia;
                row.selected = Selected;
                // SetParent keeps the world position by default, so scale and position are reset
                // afterwards to place each row at unit size inside the layout parent.
                row.GetComponent<RectTransform>().SetParent(contentsParent.GetComponent<RectTransform>());
                row.transform.localScale = Vector3.one;
                row.transform.localPosition = Vector3.zero;
            });
    }

    void Selected(DiasRow row)
    {
        // The identifier goes through the same GetIdentifier mapping that the row used to look up
        // its store price.
        PurchaseManager.buyItem(SystemManager.GetIdentifier(row._Identifier));
    }

    /// <summary>
    /// The localized AtHand text is a format string whose {0} receives the gem count with
    /// separators, for example 1234 becomes "1,234".
    /// </summary>
    public void UpdateDia()
    {
        txtDiaValue.text = string.Format(Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.AtHand), SystemManager.SaveData.Dia.ToString("#,0"));
    }
}
