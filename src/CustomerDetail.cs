/*
 * Opens the detail panel for one customer. It enables the customer camera and clears the previous
 * product slots. It then shows either the unlocked customer's name, description, Resources prefab
 * and share controls, or a hidden "？？？" state, followed by nine product slots. Every call rebuilds
 * the panel, so it can be shown for another customer without closing first. During the Customers
 * tutorial step it also hides the close button and advances the tutorial.
 */
using UnityEngine;
using UnityEngine.UI;
using Utilities;

public class CustomerDetail : MonoBehaviour
{
    public Button btnClose;
    public Text txtName;
    public Text txtDescription;
    public Text txtMenuDescription;
    public GameObject customerParent;
    public GameObject contentsParent;
    public ProductMenuItemsRow ProductMenuItemsRowPrefab;
    public ShareItems shareItems;

    public void ShowWithCustomer(Google2u.CustomersRow customer)
    {
        gameObject.SetActive(true);
        // The camera is found by name on each call and only enabled here; nothing in this class
        // disables it again.
        var customerCamera = GameObject.Find("CustomerCamera");
        if (customerCamera != null)
        {
            customerCamera.GetComponent<Camera>().enabled = true;
        }

        // Old product slots are destroyed before new ones are added, so reopening the panel does
        // not stack slots.
        if (contentsParent.transform.childCount > 0)
        {
            foreach (Transform child in contentsParent.transform)
            {
                GameObject.DestroyObject(child.gameObject);
            }
        }

        var isCustomerOn = customer.IsCustomerOn();

        if (isCustomerOn)
        {
            txtName.text = customer.Name();
            txtDescription.gameObject.SetActive(true);
            txtDescription.text = customer.Description();
            txtMenuDescription.text = Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.LikeMenu);
            if (customerParent.transform.childCount > 0)
            {
                // Only the first child of customerParent is destroyed before the new prefab is
                // added under it.
                GameObject.DestroyObject(customerParent.transform.GetChild(0).gameObject);
            }
            customerParent.SetActive(true);
            var prefab = Resources.Load<GameObject>("Customers/" + customer._Object);
            var illustObj = Instantiate<GameObject>(prefab);
            illustObj.transform.SetParent(customerParent.transform);
            // The prefab is scaled up 100 times and placed 230 units below the parent's origin.
            illustObj.transform.localScale = Vector3.one * 100;
            illustObj.transform.localPosition = Vector3.down * 230;

            shareItems.gameObject.SetActive(true);
            // Share results go to ShareCompletion, which ignores them, and the capture is named
            // characters.png.
            shareItems.ShareCompletion = ShareCompletion;
            shareItems.TakeCaptureName = "characters.png";
        }
        else
        {
            txtName.text = "？？？";
            txtDescription.gameObject.SetActive(false);
            txtMenuDescription.text = Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.Shippingstatus);
            customerParent.SetActive(false);
            shareItems.gameObject.SetActive(false);
        }

        {
            ProductMenuItemsRow item;
            // There are always nine slots. The first _MustProducts.Count slots show required
            // products and the rest are tinted filler; with three products, slots 0 to 2 are
            // filled and 3 to 8 are filler. Products past the ninth are not shown.
            for (int i = 0; i < 9; i++)
            {
                item = Instantiate(ProductMenuItemsRowPrefab);
                if (i < customer._MustProducts.Count)
                {
                    item.Product = Google2u.Products.Instance.Rows.Find(p => p._ProductID == customer._MustProducts[i]);
                    // Products at level 0 are greyed out. For a hidden customer, products the
                    // player owns show their stock text instead.
                    if (item.Product.GetCurrentLevel() == 0)
                    {
                        item.ShadowLightGray();
                    }
                    else if (!isCustomerOn)
                    {
                        item.ShowTextStock();
                    }
                }
                else
                {
                    // Gray (0.5, 0.5, 0.5) times Unity's yellow (1, 0.92, 0.016) gives a dark
                    // olive tint of about (0.5, 0.46, 0.008), which marks an empty slot.
                    item.GetComponent<RawImage>().color = Color.gray * Color.yellow;
                    item.IllustOFF();
                }
                item.GetComponent<RectTransform>().SetParent(contentsParent.GetComponent<RectTransform>());
                item.transform.localScale = Vector3.one;
                item.transform.localPosition = Vector3.zero;
            }

            // In the Customers tutorial step the panel cannot be closed. The spotlight and dark
            // overlay are cleared before the tutorial moves to its next scene.
            if (TutorialManager.GetScene() == TutorialManager.Scene.Customers)
            {
                btnClose.gameObject.SetActive(false);
                DefaultUI.ResetSpotlightUI();
                DefaultUI.SetActiveBlack(false);
                TutorialManager.NextScene();
                GameLogic.Instance().ShowTutorial();
            }
        }
    }

    public void OnClickClose()
    {
        SoundManager.PlaySE("system_cancel");
        gameObject.SetActive(false);
    }

    void ShareCompletion(bool isSucceeded, Utilities.ShareType type)
    {
    }
}
