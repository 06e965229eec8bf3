/*
 * Shows one gem pack as a list row. Assigning dia fills in the count label and the price, and a
 * tap forwards the pack to the selected callback that the list wires up.
 */
using UnityEngine;
using UnityEngine.UI;
using Google2u;
using Utilities.SQ;

public class DiaItemRow : MonoBehaviour
{
    public Text txtName;
    public Text txtPriceValue;
    public DiaItemDelegate selected;
    private DiasRow _dia;

    public DiasRow dia
    {
        get
        {
            return _dia;
        }
        set
        {
            _dia = value;
            // The GameObject takes the pack id as its name, for example id 3 becomes "3".
            name = _dia._DiaID.ToString("D");
            txtName.text = _dia._Count.ToString("#,0") + Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.Piece);
            try
            {
                // The price text is cleared first, so if the store lookup below throws (empty
                // product list or no product for the key), the check after the catch finds it
                // empty and shows the table price with a yen sign instead.
                txtPriceValue.text = string.Empty;
                txtPriceValue.text = PurchaseManager.Instance.ProductList[SystemManager.GetIdentifier(_dia._Identifier)].localizedPrice;
            }
            catch
            {
            }
            if (txtPriceValue.text == string.Empty)
            {
                txtPriceValue.text = "¥" + _dia._Price.ToString("#,0");
            }
        }
    }

    public void OnClickDone()
    {
        SoundManager.PlaySE("system_ok");
        if (selected != null)
            selected(_dia);
    }
}
