/*
 * Renders one shop item row and reports clicks through selected. Setting Item fills name, prices
 * and appeal points and decides the lock state. LockIcon shows the black overlay and disables the
 * row's Button together, and BuyItem reads that overlay to tell a locked row from an open one.
 */
using UnityEngine;
using Utilities;
using UnityEngine.UI;

using AssetBundles;
using Google2u;
using LitJson;

public delegate void ItemDelegate( ItemsRow item );

public class ShoppingItemRow : MonoBehaviour
{
	public Image imgIcon;
	public Text txtName;
	public Image imgBlackOut;
	public Text txtPrice;
	public Text txtDia;
	public Text txtAppealPoint;

	public ItemDelegate selected;
	private ItemsRow item;

	public ItemsRow Item
	{
		get { return item; }
		set
		{
			item = value;

			txtName.text = Google2uStringLocalize.Name( item );
			txtPrice.text = item._GameMoney.ToString( "#,0" ) + Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.Yen );

			// Non-free items show their diamond price and leave the lock state unchanged; free
			// items are locked at appeal level exactly 10, and otherwise only when the save data
			// says the item cannot be shown.
			if( ( ItemType ) item._Type != ItemType.Free )
			{
				txtDia.text = item._PurchaseMoney.ToString( "#,0" ) +  Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.Piece );
			}
			else if( SystemManager.SaveData.AppealLevel == 10 )
			{
				LockIcon();
			}
			else
				LockIcon( !SystemManager.SaveData.CanShowItem( item ) );

			// Special items keep whatever icon the prefab holds.
			if( (ItemType) item._Type != ItemType.Special )
			{
				string error = string.Empty;
				
				LoadedAssetBundle loadedBundle = AssetBundleManager.GetLoadedAssetBundle( "sprites", out error );
		        if ( loadedBundle != null && string.IsNullOrEmpty( error ) )
		        {
		           imgIcon.sprite = loadedBundle.m_AssetBundle.LoadAsset<Sprite>( "assets/hostesses/resources/sprites/items/id_" + item._ItemID + ".png" );
		        }
			}

			txtAppealPoint.text = "+" + item._AppealPoint.ToString ( "#,0" );
		}
	}

	public void LockIcon( bool isLock = true )
	{
		imgBlackOut.enabled = isLock;
		this.GetComponent<Button>().enabled = !isLock;
	}

	public void BuyItem()
	{
		SoundManager.PlaySE( "system_ok" );
		// A locked row shows a not-available dialog instead of reporting the item.
		if( imgBlackOut.enabled )
		{
			var dlg = DefaultDialog.Instantiate( DialogStyle.OK, Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.CurrentlyNotAvailable ) );
			dlg.Show();
		}
		else if( selected != null )
			selected( item );
	}
}
