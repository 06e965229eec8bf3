/*
 * One customer entry in the list. Assigning Customer builds nine product slots and then shows
 * either the customer's name and sprite or a question-mark placeholder. OnClickCustomer passes the
 * stored customer to the Selected delegate.
 */
using UnityEngine;
using UnityEngine.UI;
using Utilities;

public class CustomerItemsRow : MonoBehaviour
{
    public Image imgQuestion;
    public Image imgCharacter;
    public Text txtName;
    public GameObject contentsParent;
    public ProductMenuItemsRow ProductMenuItemsRowPrefab;

    Google2u.CustomersRow customer = null;
    public Google2u.CustomersRow Customer
    {
        get
        {
            return customer;
        }
        set
        {
            customer = value;
            {
                ProductMenuItemsRow item;
                // Same slot layout as the detail panel: required products first, then dark-tinted
                // filler slots. Level-0 products are greyed, but no stock text is shown here.
                for (int i = 0; i < 9; i++)
                {
                    item = Instantiate(ProductMenuItemsRowPrefab);
                    if (i < customer._MustProducts.Count)
                    {
                        item.Product = Google2u.Products.Instance.Rows.Find(p => p._ProductID == customer._MustProducts[i]);
                        if (item.Product.GetCurrentLevel() == 0)
                        {
                            item.ShadowLightGray();
                        }
                    }
                    else
                    {
                        item.GetComponent<RawImage>().color = Color.gray * Color.yellow;
                        item.IllustOFF();
                    }
                    item.GetComponent<RectTransform>().SetParent(contentsParent.GetComponent<RectTransform>());
                    item.transform.localScale = Vector3.one;
                    item.transform.localPosition = Vector3.zero;
                }
            }

            // Customer returns the field just assigned, so this is the same object as customer.
            if (Customer.IsCustomerOn())
            {
                imgQuestion.gameObject.SetActive(false);
                imgCharacter.gameObject.SetActive(true);
                txtName.text = customer.Name();

                string error;
                var loadedAssetBundle = AssetBundles.AssetBundleManager.GetLoadedAssetBundle("sprites", out error);
                // Without the loaded bundle, the character image stays visible with whatever
                // sprite it already had.
                if (loadedAssetBundle != null && string.IsNullOrEmpty(error))
                {
                    imgCharacter.sprite = loadedAssetBundle.m_AssetBundle.LoadAsset<Sprite>("assets/hostesses/resources/sprites/customers/" + customer._Object + ".png");
                }
            }
            else
            {
                imgQuestion.gameObject.SetActive(true);
                imgCharacter.gameObject.SetActive(false);
                txtName.text = "？？？";
            }
        }
    }

    /// <summary>
    /// Receives this row's customer on tap; CustomerItems sets it to open the detail panel.
    /// </summary>
    public CustomerDelegate Selected;

    public void OnClickCustomer()
    {
        SoundManager.PlaySE("system_ok");
        if (Selected != null)
        {
            Selected(customer);
        }
    }
}
