/*
 * Handles in-app purchases through one singleton. init subscribes the Android billing events once
 * and loads the store; buyItem shows a please-wait dialog and starts a purchase. The handlers
 * close that dialog and pass the bought product ID to the delegate given to init. On Android a
 * successful purchase is consumed first, and only a successful consume reaches the delegate; on
 * iOS the receipt is verified, and a verified status of 0 does. Product details from either store
 * are copied into ProductList, keyed by product ID, and the dialog lives in a static field that
 * all handlers share.
 */
using UnityEngine;
using Utilities;
using System.Collections.Generic;
using IgaworksUnityAOS;
using Google2u;

namespace Utilities.SQ
{
	/// <summary>
	/// Purchase manager.
	/// </summary>
	public class PurchaseManager : SingletonMonoBehaviour<PurchaseManager>
	{
		public Dictionary<string, ProductItem> ProductList = new Dictionary<string, ProductItem>();
		
		private static DefaultDialog loadingDialog;
		
		private bool IsInitialized = false;
		
		private StringDelegate PurchaseDelegate;
		
		public void init(StringDelegate SetPurchaseDelegate = null)
		{
			// The flag stops repeated init calls from subscribing the handlers again, which would
			// run each handler more than once per event. The delegate is still replaced on every
			// call.
			if (!IsInitialized)
			{
				// Subscribe for products events
				AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchasedAndroid;
				AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumeAndroid;
				AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnectedAndroid;
				IsInitialized = true;
			}
			
			PurchaseDelegate = SetPurchaseDelegate;

            SA_Singleton<AndroidInAppPurchaseManager>.Instance.LoadStore();

		}
		
		public static void buyItem(string productId)
		{
			loadingDialog = DefaultDialog.Instantiate(DialogStyle.OK, Google2uStringLocalize.GetLocalize(Languages.rowIds.PleaseWait));
			
			// Hides the parent of the OK button, so the user cannot close the dialog and it stays
			// until a handler calls Dismiss.
			loadingDialog.btnYes.transform.parent.gameObject.SetActive(false);
			loadingDialog.Show();
			
			SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase(productId);
		}
		
		public static void PurchaseLog(string Platform, string ProductId, string State, string Description)
		{
			
		}


		#region iOS Methods
		
		private void OnTransactionComplete(IOSStoreKitResult response)
		{
			switch(response.State)
			{
			case InAppPurchaseState.Purchased:
				// Debug builds verify the receipt at the sandbox endpoint and other builds at the
				// production one.
				if(Debug.isDebugBuild) {
					ISN_Singleton<IOSInAppPurchaseManager>.Instance.VerifyLastPurchase("https://sandbox.itunes.apple.com/verifyReceipt");
				} else {
					ISN_Singleton<IOSInAppPurchaseManager>.Instance.VerifyLastPurchase("https://buy.itunes.apple.com/verifyReceipt");
				}
				break;
			case InAppPurchaseState.Restored:
				// 구매복원
				if(PurchaseDelegate != null) {
					if(loadingDialog != null) {
						loadingDialog.Dismiss();
					}
					PurchaseDelegate(response.ProductIdentifier);
				}
				PurchaseLog("iOS", "" + response.ProductIdentifier, "" + response.State.ToString(), "Restored");
				break;
			case InAppPurchaseState.Deferred:
				if(loadingDialog != null) {
					loadingDialog.Dismiss();
				}
				break;
			case InAppPurchaseState.Failed:
				if(loadingDialog != null) {
					loadingDialog.Dismiss();
				}
				// 구매실패
				PurchaseLog("iOS", "" + response.ProductIdentifier, "" + response.Error.Code, "" + response.Error.Description);
				break;
			}
		}
		
		private static void OnRestoreComplete(IOSStoreKitRestoreResult res) {
			if(res.IsSucceeded) {
				
			}
		}
		
		private  void OnVerificationComplete(IOSStoreKitVerificationResponse response) {
			switch (response.status) {
				
			// Status 0 counts as verified. The dialog closes, the delegate gets the product ID,
			// and the purchase is reported to the Adbrix plugin and logged.
			case 0:
				// 검증성공
				if(loadingDialog != null) {
					loadingDialog.Dismiss();
				}
				if(PurchaseDelegate != null) {
					PurchaseDelegate(response.productIdentifier);
				}
                AdBrixPluginIOS.Buy(response.productIdentifier);
				PurchaseLog("iOS", response.productIdentifier, "" + response.status, "" + response.receipt);
				break;
				
			// For this status the last purchase is sent again to the sandbox endpoint, and the
			// dialog is left open.
			case 21007:
				// 영수증 검증실패
				ISN_Singleton<IOSInAppPurchaseManager>.Instance.VerifyLastPurchase("https://sandbox.itunes.apple.com/verifyReceipt");
				break;
				
			// Any other status closes the dialog and logs an error without calling the delegate.
			default:
				if(loadingDialog != null) {
					loadingDialog.Dismiss();
				}
				// 검증실패
				PurchaseLog("iOS", response.productIdentifier, "" + response.status, "Error");
				break;
			}
		}
		
		private static void OnStoreKitInitComplete(ISN_Result result) {
			if(result.IsSucceeded) {
                // Copies each iOS product into ProductList, turning the price and the localized
                // price into strings. Assigning by key overwrites an entry with the same ID
                // instead of throwing.
                for (int i = 0; i < ISN_Singleton<IOSInAppPurchaseManager>.Instance.Products.Count; i++)
                {
                    ProductItem product = new ProductItem();
                    product.id = ISN_Singleton<IOSInAppPurchaseManager>.Instance.Products[i].Id;
                    product.title = ISN_Singleton<IOSInAppPurchaseManager>.Instance.Products[i].DisplayName;
                    product.description = ISN_Singleton<IOSInAppPurchaseManager>.Instance.Products[i].Description;
                    product.price = "" + ISN_Singleton<IOSInAppPurchaseManager>.Instance.Products[i].Price;
                    product.localizedPrice = "" + ISN_Singleton<IOSInAppPurchaseManager>.Instance.Products[i].LocalizedPrice;
                    product.currencyCode = ISN_Singleton<IOSInAppPurchaseManager>.Instance.Products[i].CurrencyCode;

                    PurchaseManager.Instance.ProductList[product.id] = product;
                }
			}
		}
		
		#endregion
		
		#region Android Methods
		// Billing
		
		private static void OnBillingConnectedAndroid (BillingResult result)
		{		
			// Each of these handlers unsubscribes itself on its first call, so it runs once per
			// subscription. Product details are requested only after a successful connection.
			AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnectedAndroid;
			
			if (result.isSuccess) {
				SA_Singleton<AndroidInAppPurchaseManager>.Instance.RetrieveProducDetails ();
				AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetriveProductsFinisedAndroid;
			}
		}
		
		private static void OnRetriveProductsFinisedAndroid(BillingResult result) {
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetriveProductsFinisedAndroid;
			
			if (result.isSuccess) {
                for (int i = 0; i < SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.Products.Count; i++)
                {
                    ProductItem product = new ProductItem();
                    product.id = SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.Products[i].SKU;
                    product.title = SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.Products[i].Title;
                    // Everything from the first " (" onward is cut from the title, so "Gems (My
                    // Game)" becomes "Gems".
                    int position = product.title.IndexOf(" (", 0);
                    if (position != -1)
                    {
                        product.title = product.title.Substring(0, position);
                    }
                    product.description = SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.Products[i].Description;
                    product.price = SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.Products[i].Price;
                    // The same price text fills both price and localizedPrice.
                    product.localizedPrice = product.price;
                    product.currencyCode = SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.Products[i].priceCurrencyCode;

                    PurchaseManager.Instance.ProductList[product.id] = product;
                }
			}
		}
		
		private static void OnProductPurchasedAndroid(BillingResult result) {
			
			// The dialog is closed on any purchase result. A successful purchase then opens a new
			// one while the item is consumed.
			if(loadingDialog != null) {
				loadingDialog.Dismiss();
			}
			
			if (result.isSuccess) {
				OnProcessingPurchasedProductAndroid(result.purchase);
			}
			else {
				PurchaseLog("android", result.purchase.SKU, result.response.ToString(), result.message);
			}
		}
		
		private static void OnProcessingPurchasedProductAndroid(GooglePurchaseTemplate purchase) {
			
			// The consume result, not the purchase result, decides whether the delegate is called
			// and Adbrix is told, in OnProcessingConsumeProductAndroid.
			SA_Singleton<AndroidInAppPurchaseManager>.Instance.Consume(purchase.SKU);
			
			loadingDialog = DefaultDialog.Instantiate(DialogStyle.OK, Google2uStringLocalize.GetLocalize(Languages.rowIds.PleaseWait));
			
			loadingDialog.btnYes.transform.parent.gameObject.SetActive(false);
			loadingDialog.Show();
		}
		
		
		
		private static void OnProductConsumeAndroid(BillingResult result) {
			
			if(loadingDialog != null) {
				loadingDialog.Dismiss();
			}
			
			// A failed consume closes the dialog and logs the failure, but the delegate is never
			// called.
			if (result.isSuccess) {
				OnProcessingConsumeProductAndroid(result.purchase);
				
			} else {
				PurchaseLog("android", result.purchase.SKU, result.response.ToString(), result.message);
			}
		}
		
		private static void OnProcessingConsumeProductAndroid(GooglePurchaseTemplate purchase) {
			if (PurchaseManager.Instance.PurchaseDelegate != null) {
				PurchaseManager.Instance.PurchaseDelegate(purchase.SKU);
			}
			
			IgaworksUnityPluginAOS.Adbrix.buy(purchase.SKU);
			
			PurchaseLog("android", purchase.SKU, purchase.orderId, purchase.originalJson);
		}
		
		#endregion
	}
}
