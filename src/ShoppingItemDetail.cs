/*
 * Shows one shop item with its money price and, unless free, its diamond price, each with a
 * purchase button enabled only when the player holds enough. ShowWithItem stores the item,
 * activates the panel and fills it. The purchase handlers pass the stored item to Selected or
 * DiaSelected, disable their button, and after 0.5 seconds re-enable it from the balance at that
 * moment, so a purchase that drops the balance below the price leaves it off. Closing hides the
 * panel and raises Closed.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

using Utilities;
using Google2u;
using UnityEngine.UI;
using AssetBundles;

public class ShoppingItemDetail : MonoBehaviour
{
	public Button btnClose;

	[Header ("商品")]
	public Image imgItem;
	public Text txtAppealValue;
	public Text txtName;

	[Header ("お金")]
	public Text txtHoldMoneyValue;
	public Text txtPriceMoneyValue;

	public Button btnPurchase;

	[Header ("ダイヤ")]
	public GameObject groupDiaStatus;

	public Text txtHoldDiaValue;
	public Text txtPriceDiaValue;
	public Button btnDiaPurchase;
	public Sprite imgSpecialItem;

	private ItemsRow _item;

	public ItemDelegate Selected;
	public ItemDelegate DiaSelected;
	public System.Action Closed;

	public void ShowWithItem( ItemsRow item )
	{
		_item = item;
        this.gameObject.SetActive( true );

		// 商品名.
		txtName.text = Google2uStringLocalize.Name( _item );
		// アピール値.
		txtAppealValue.text = "+ " + _item._AppealPoint.ToString( "#,0" );
		// 商品画像.
		if( _item._Type != (int)ItemType.Special )
		{
			string error = string.Empty;
			LoadedAssetBundle loadedBundle = AssetBundleManager.GetLoadedAssetBundle( "sprites", out error );
	        if ( loadedBundle != null && string.IsNullOrEmpty( error ) )
	        {
	           imgItem.sprite = loadedBundle.m_AssetBundle.LoadAsset<Sprite>( "assets/hostesses/resources/sprites/items/id_" + item._ItemID + ".png" );
	        }
		}
		else {
			// Special items use the fixed imgSpecialItem sprite instead of a bundle image.
			imgItem.sprite = imgSpecialItem;
		}

		// お金.
		txtHoldMoneyValue.text = SystemManager.SaveData.Money.ToString( "#,0" ) + Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.Yen );
		txtPriceMoneyValue.text = item._GameMoney.ToString( "#,0" ) + Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.Yen );
		// Money 1,500 against a price of 2,000 gives false: the button is disabled and each active
		// graphic under it is grayed.
		bool isEnoughMoney = SystemManager.SaveData.Money >= item._GameMoney;
		btnPurchase.enabled = isEnoughMoney;
		btnPurchase.GetComponentsInChildren<Graphic>().ToList().ForEach (
			graphic => graphic.color = isEnoughMoney ? Color.white : Color.gray
		);

		// Free items hide the whole diamond section, so only the money purchase remains.
		if ( item.IsFree() )
		{
			groupDiaStatus.SetActive( false );
			btnDiaPurchase.gameObject.SetActive( false );
		}
		else
		{
			groupDiaStatus.SetActive( true );
			btnDiaPurchase.gameObject.SetActive( true );

			txtHoldDiaValue.text = SystemManager.SaveData.Dia.ToString( "#,0" ) + Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.Piece );
			txtPriceDiaValue.text = item._PurchaseMoney.ToString( "#,0" ) + Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.Piece );
			bool isEnoughDia = SystemManager.SaveData.Dia >= item._PurchaseMoney;
			btnDiaPurchase.enabled = isEnoughDia;
			btnDiaPurchase.GetComponentsInChildren<Graphic>().ToList().ForEach (
				graphic => graphic.color = isEnoughDia ? Color.white : Color.gray
			);
		}

		// In the appeal tutorial the close button is hidden and the panel is spotlighted.
		if ( TutorialManager.GetScene() == TutorialManager.Scene.AppealUping )
		{
			btnClose.gameObject.SetActive( false );

			DefaultUI.ResetSpotlightUI();
			DefaultUI.SpotlightUI( this.gameObject, string.Empty, true );
		}
	}

	public void OnClickPurchase()
	{
		SoundManager.PlaySE( "system_ok" );
		if( Selected != null )
			Selected( _item );
		// Disabled right after the handler runs, which also blocks a second tap during the wait.
		btnPurchase.enabled = false;

		StartCoroutine( WaitOn() );
	}
	/// <summary>
	/// Runs on this component, so it stops if the panel is deactivated before 0.5 seconds pass;
	/// ShowWithItem sets the button state again on the next open.
	/// </summary>
	IEnumerator WaitOn()
	{
		yield return new WaitForSeconds( 0.5f );
		btnPurchase.enabled = SystemManager.SaveData.Money >= _item._GameMoney;
	}

	public void OnClickDiaPurchase()
	{
		SoundManager.PlaySE( "system_ok" );
		if( DiaSelected != null )
			DiaSelected( _item );
		btnDiaPurchase.enabled = false;

		// Same wait as WaitOn but through CoroutineCommon, checking diamonds against the diamond
		// price.
		CoroutineCommon.CallWaitForSeconds( 0.5f, () => { btnDiaPurchase.enabled = SystemManager.SaveData.Dia >= _item._PurchaseMoney; } );
	}

	public void OnClickClose ()
	{
		SoundManager.PlaySE( "system_cancel" );
		this.gameObject.SetActive( false );
		if( Closed != null )
			Closed();
	}
}
