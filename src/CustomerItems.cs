/*
 * Popup list of customers. ShowMenu adds one row for each customer returned by EnableCustomers
 * into the inherited contentsParent. Tapping a row opens that customer in the shared
 * CustomerDetail panel.
 */
using UnityEngine;

public class CustomerItems : PopupMenuBase
{
    public CustomerItemsRow CustomerItemsRowPrefab;
    public CustomerDetail customerDetail;

    protected override void ShowMenu()
    {
        base.ShowMenu();

        SystemManager.SaveData.EnableCustomers().ForEach(customer =>
        {
            var item = Instantiate(CustomerItemsRowPrefab);
            item.Customer = customer;
            // Rows report taps back here, which routes them to customerDetail.
            item.Selected = CustomerSelected;
            item.GetComponent<RectTransform>().SetParent(contentsParent.GetComponent<RectTransform>());
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
        });
    }

    void CustomerSelected(Google2u.CustomersRow customer)
    {
        ShowCustomerDetail(customer);
    }

    void ShowCustomerDetail(Google2u.CustomersRow customer)
    {
        customerDetail.ShowWithCustomer(customer);
    }
}
