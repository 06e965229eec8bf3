/*
 * Shows one product's detail panel: its image, rank, selling and purchase prices, and a purchase
 * button enabled only when both money and shop level suffice. Buying levels the product up and
 * marks the panel updated, so closing it raises Closed. The panel is then redrawn through
 * ShowWithProduct after a short wait or after a birthday effect. ShowWithProduct also drives the
 * menu and product-upgrade tutorial steps. Otherwise it compares the active customers against a
 * snapshot from its previous call and announces the ones that are new.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using Google2u;
using Utilities;

public class ProductMenuDetail : MonoBehaviour
{
	public Button btnClose;

	[Header ("商品画像")]
	public Image imgDrinkProduct;
	public Image imgDrinkProductShadow;
	public Image imgFoodProduct;
	public Image imgFoodProductShadow;
	public Text txtStatus;

	[Header ("ステータス")]
	public Text txtShopLevel;
	public Text txtRank;
	public Text txtMaxRankMessage;
	public VerticalLayoutGroup vLayoutGroup;
	public Text txtSellingRank;
	public Text txtSellingPriceValue;
	public Text txtMoneyValue;
	public Text txtPurchasePriceValue;
	public Button btnPurchase;
	public Transform animationStars;

	/// <summary>
	/// Set by a purchase and never cleared here, so once anything has been bought, every later
	/// close raises Closed.
	/// </summary>
	bool isUpdated = false;

	Google2u.ProductsRow _product;
	public System.Action Closed;

	/// <summary>
	/// Holds the customers that were active at the previous CheckReleaseCustomers call; it is empty
	/// before the first call, so that call announces nothing.
	/// </summary>
	List<CustomersRow> releasedCustomers = new List<CustomersRow> ();

	public void ShowWithProduct (ProductsRow product)
	{
		_product = product;
		gameObject.SetActive (true);
		animationStars.gameObject.SetActive (false);

		bool isOwned = product.GetCurrentLevel () > 0;
		// Level 30 is treated as the top rank: the price rows are replaced by the top-rank message
		// and no purchase is offered.
		bool isMaxLevel = product.GetCurrentLevel () == 30;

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

		txtShopLevel.gameObject.SetActive (!isOwned);
		txtShopLevel.text = !isOwned ? string.Format (Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.RequiredShopLevel) + " : {0}", _product._ShopLevel) : string.Empty;
		txtStatus.gameObject.SetActive (!isOwned);
		txtStatus.text = Google2uStringLocalize.GetLocalize (!isOwned ? Google2u.Languages.rowIds.ToSell : Google2u.Languages.rowIds.Check);
		// The selling-price row shows only for owned products below the top rank.
		txtSellingPriceValue.transform.parent.gameObject.SetActive (isMaxLevel ? false : isOwned);
		txtRank.gameObject.SetActive (isMaxLevel);
		txtMaxRankMessage.gameObject.SetActive (isMaxLevel);
		vLayoutGroup.gameObject.SetActive (!isMaxLevel);

		if (isMaxLevel) {
			txtMaxRankMessage.text = string.Format (Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.TheTopRank), product.GetCurrentSellingPrice ().ToString ("#,0"));
			txtRank.text = string.Format ("Rank {0}", product.GetCurrentLevel ());

		} else {
			txtSellingRank.text = string.Format ("Rank {0}", product.GetCurrentLevel ());
			txtSellingPriceValue.text = product.GetCurrentSellingPrice ().ToString ("#,0") + Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.Yen);
			txtMoneyValue.text = SystemManager.SaveData.Money.ToString ("#,0") + Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.Yen);
			txtPurchasePriceValue.text = product.GetCurrentPurchasePrice ().ToString ("#,0") + Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.Yen);
			bool isEnoughMoney = SystemManager.SaveData.Money >= product.GetCurrentPurchasePrice ();
			// ShopID is compared against the product's required shop level, so a product needing
			// level 3 stays locked while ShopID is 2.
			bool isMustShopLevel = SystemManager.SaveData.ShopID >= _product._ShopLevel;
			btnPurchase.enabled = isEnoughMoney && isMustShopLevel;

			// The tint uses the same two checks as enabled, so gray always matches a blocked
			// purchase.
			btnPurchase.GetComponentsInChildren<Graphic> ().ToList ().ForEach (graphic => {
				graphic.color = !isEnoughMoney || !isMustShopLevel ? Color.gray : Color.white;
			});

			if (btnPurchase.enabled) {
				// For level 3 with the purchase allowed, this reads Rank 3 ▶ Rank 4, with the
				// current rank at rich-text size 34.
				txtRank.text = string.Format ("<size=34>Rank {0}</size> ▶ Rank {1}", product.GetCurrentLevel (), product.GetCurrentLevel () + 1);
			} else {
				txtRank.text = string.Format ("Rank {0}", product.GetCurrentLevel ());
			}
			vLayoutGroup.spacing = 20.0f;
		}

		// During the Menu tutorial step the close button stays hidden. Once at least four product
		// level entries exist, the list is reopened, the tutorial advances, and the next tutorial
		// message shows half a second later. Until then, this panel is spotlighted.
		if (TutorialManager.GetScene () == TutorialManager.Scene.Menu) {
			btnClose.gameObject.SetActive (false);
			if (SystemManager.SaveData.ProductLevels.Count >= 4) {
				FindObjectOfType<ProductMenuItems> ().Show ();
				DefaultUI.ResetSpotlightUI ();
				TutorialManager.NextScene ();
				CoroutineCommon.CallWaitForSeconds (0.5f, () => {
					DefaultUI.SetActiveBlack (false);
					GameLogic.Instance ().ShowTutorial ();
				});
			} else {
				DefaultUI.ResetSpotlightUI ();
				DefaultUI.SpotlightUI (gameObject, string.Empty, true, false);
			}
		} else if (TutorialManager.GetScene () == TutorialManager.Scene.ProductUpgrade) {
			// The upgrade tutorial step keeps the spotlight here until a saved entry shows product
			// 1 at level 2, then advances the same way as the menu step.
			if (SystemManager.SaveData.ProductLevels.Find (p => p.ProductID == 1 && p.Level == 2) == null) {
				btnClose.gameObject.SetActive (false);
				DefaultUI.ResetSpotlightUI ();
				DefaultUI.SpotlightUI (gameObject, string.Empty, true, false);
			} else {
				FindObjectOfType<ProductMenuItems> ().Show ();
				DefaultUI.ResetSpotlightUI ();
				TutorialManager.NextScene ();
				CoroutineCommon.CallWaitForSeconds (0.5f, () => {
					DefaultUI.SetActiveBlack (false);
					GameLogic.Instance ().ShowTutorial ();
				});
			}
		} else {
			// Customer announcements run only outside these two tutorial steps.
			CheckReleaseCustomers ();
		}
	}

	public void OnClickClose ()
	{
		SoundManager.PlaySE ("system_cancel", 0f);
		gameObject.SetActive (false);
		if (isUpdated) {
			if (Closed != null) {
				Closed ();
			}
		}
	}

	void Start ()
	{
		foreach (Transform child in animationStars) {
			iTween.RotateBy (child.gameObject, iTween.Hash (
				"y", 360, 
				"time", 2.0f,
				"islocal", true,
				"looptype", iTween.LoopType.loop));
		}
	}

	public void OnClickPurchars ()
	{
		SoundManager.PlaySE ("system_ok", 0f);
		SoundManager.PlaySE ("level_up", 0f);

		// Level 0 means unowned, so a first purchase also reveals the image by hiding its shadow
		// and shows the goods-arriving status.
		if (_product.GetCurrentLevel () == 0) {
			txtStatus.text = Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.GoodsArriving);
			if (_product._Type == (int)ProductsRow.Type.Drink) {
				imgDrinkProductShadow.gameObject.SetActive (false);
			} else {
				imgFoodProductShadow.gameObject.SetActive (false);
			}
		}

		animationStars.gameObject.SetActive (true);
		txtStatus.gameObject.SetActive (true);
		txtShopLevel.gameObject.SetActive (false);
		// The button is disabled at once, so repeated taps can't level up again before the redraw
		// re-evaluates it.
		btnPurchase.enabled = false;
		btnPurchase.GetComponentsInChildren<Graphic> ().ToList ().ForEach (graphic => {
			graphic.color = Color.gray;
		});
		_product.LevelUp ();
		isUpdated = true;
		txtSellingPriceValue.transform.parent.gameObject.SetActive (false);
		txtRank.gameObject.SetActive (true);
		txtRank.text = string.Format ("Rank {0}", _product.GetCurrentLevel ());
		GameLogic.Instance ().header.UpdateState ();

		// Redrawing through ShowWithProduct refreshes prices and the button for the new level and
		// reruns the tutorial and customer checks. If the birthday event is active, the redraw
		// waits for that effect to end instead of half a second.
		if (SystemManager.SpecialEventCheck (SystemManager.SpecialEvent.Birthday) != SystemManager.SpecialEvent.None) {
			DefaultUI.ShowSpecialEffect (SystemManager.SpecialEvent.Birthday, null, () => {
				ShowWithProduct (_product);
				DefaultUI.IsActiveAMoAdHeader (true, false);
			});
		} else {
			CoroutineCommon.CallWaitForSeconds (0.5f, () => {
				ShowWithProduct (_product);
			});
		}
	}

	void CheckReleaseCustomers ()
	{
		if (TutorialManager.IsFinished ()) {
			var onCustomers = Customers.Instance.Rows.FindAll (row => {
				return row._CustomerID != 9 && row.IsCustomerOn ();
			});

			// Both lists exclude customer 9. Once a baseline exists, more active customers than in
			// the snapshot means at least one is new, so the joined name text is not empty when
			// its last character is removed.
			if (releasedCustomers.Count > 0 && onCustomers.Count > releasedCustomers.Count) {
				string customerName = string.Empty;
				string customerHeart = string.Empty;
				bool isCheckHeart = false;
				onCustomers.Except (releasedCustomers).ToList ().ForEach (row => {
					customerName += string.Format (Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.Mr), Google2uStringLocalize.Name (row));
					// Of the new customers, those in these four cases also go into a second
					// message shown after the arrival message.
					switch ((Customer)row._CustomerID) {
					case Customer.HappyKitchen:
					case Customer.Chestnut:
					case Customer.Floor:
					case Customer.EssenceKitchen:
						isCheckHeart = true;
						customerHeart += string.Format (Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.Mr), Google2uStringLocalize.Name (row));
						break;
					}
				});

				customerName = customerName.Remove (customerName.Length - 1, 1);
				customerName += Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.ComeToTheStore);

				DefaultUI.MessageText (customerName, () => {
					if (isCheckHeart) {
						customerHeart = customerHeart.Remove (customerHeart.Length - 1, 1);
						customerHeart += Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.GoodFloatingHeart);
						DefaultUI.MessageText (customerHeart, () => {
							DefaultUI.CloseTutorial ();
						});
					} else {
						DefaultUI.CloseTutorial ();
					}
				});
			}
		}

		// The snapshot is refreshed on every call, even while the tutorial is unfinished, so
		// customers already active at that call join the baseline instead of being announced.
		releasedCustomers = Customers.Instance.Rows.FindAll (row => {
			return row._CustomerID != 9 && row.IsCustomerOn ();
		});
	}
}
