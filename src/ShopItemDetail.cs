/*
 * Shows one shop's details in a panel and gates its upgrade button. ShowWithShop activates the
 * panel, stores the row, fills image and labels, then enables or grays the button from the
 * player's appeal level and money. OnClickUpgrade passes the stored row to Selected, and
 * OnClickClose hides the panel and raises Closed. During the shop-upgrade tutorial the close
 * button is hidden and the panel is spotlighted.
 */
using UnityEngine;
using System.Linq;

using AssetBundles;
using Google2u;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class ShopItemDetail : MonoBehaviour
{
	public Button btnClose;

	[Header ("店舗")]
	public Image imgShop;
	public Image imgShopShadow;
	public Text txtName;
	public Text txtTableCount;
	public Text txtAppealLevel;

	[Header ("お金")]
	public Text txtHoldMoneyValue;
	public Text txtUpgradeCostValue;

	public Button btnUpgrade;

	private ShopsRow _shop;

	public System.Action Closed;
	public ShopItemDelegate Selected;

	public void ShowWithShop( ShopsRow shop )
	{
        this.gameObject.SetActive( true );

		_shop = shop;

		string error = string.Empty;
        LoadedAssetBundle loadedBundle = AssetBundleManager.GetLoadedAssetBundle( "sprites", out error );
        // The image is replaced only when the bundle is loaded without error; otherwise the
        // previous shop's sprite stays.
        if ( loadedBundle != null && string.IsNullOrEmpty( error ) )
        {
           imgShop.sprite = loadedBundle.m_AssetBundle.LoadAsset<Sprite>( "assets/hostesses/resources/sprites/shops/id_" + _shop._ShopID + ".png" );
        }

		txtName.text = _shop._Name;
		txtTableCount.text = string.Format( Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.AmountOfMerchandise ), _shop._TableSize );
		txtAppealLevel.text = string.Format( Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.RequiredChameLevel ), _shop._UnlockLevel );

		// "#,0" groups thousands, so 1234567 shows as 1,234,567 followed by the localized currency
		// word.
		txtHoldMoneyValue.text = SystemManager.SaveData.Money.ToString( "#,0" ) + Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.Yen );
		txtUpgradeCostValue.text = shop._Cost.ToString( "#,0" ) + Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.Yen );

		// Both conditions must hold to upgrade: with appeal level 3 against unlock level 5, or
		// money 900 against cost 1,000, the button is disabled and each active graphic under it
		// turns gray.
		if ( SystemManager.SaveData.AppealLevel < _shop._UnlockLevel || SystemManager.SaveData.Money < shop._Cost )
		{
			btnUpgrade.enabled = false;
			btnUpgrade.GetComponentsInChildren<Graphic>().ToList().ForEach (
				g => g.color = Color.gray
			);
		}
		else
		{
			btnUpgrade.enabled = true;
			btnUpgrade.GetComponentsInChildren<Graphic>().ToList().ForEach (
				g => g.color = Color.white
			);
		}

		if ( TutorialManager.GetScene() == TutorialManager.Scene.ShopUpgrade )
		{
			btnClose.gameObject.SetActive( false );

			DefaultUI.ResetSpotlightUI();
			DefaultUI.SpotlightUI( this.gameObject, string.Empty, true );
		}
	}

	public void OnClickClose ()
	{
		SoundManager.PlaySE( "system_cancel" );
		this.gameObject.SetActive( false );
		if( Closed != null )
			Closed();
	}

	public void OnClickUpgrade()
	{
		SoundManager.PlaySE( "system_ok" );
		if( Selected != null )
			Selected( _shop );
	}
}
