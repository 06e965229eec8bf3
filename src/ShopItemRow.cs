/*
 * Renders one shop row and reports clicks through the selected delegate. Setting shop fills image
 * and labels, then compares the row's ShopID with the saved ShopID to choose its look and whether
 * the row's Button stays enabled. GetImage is static so other code can load the same sprite by
 * shop ID from the "sprites" bundle.
 */
using UnityEngine;

using UnityEngine.UI;
using AssetBundles;
using Google2u;
using LitJson;


public delegate void ShopItemDelegate( ShopsRow shop );

public class ShopItemRow : MonoBehaviour
{
	public Image imgShop;
	public Image imgShopShadow;
	public Text txtOpen;
	public Text txtRank;
	public Text txtTableCount;
	public Text txtAppealLevel;
	public Text txtUpgradeCost;
	public Image imgQuestion;
	public Image imgBlack;
	public Image imgFullBlack;

	public ShopItemDelegate selected;

	private ShopsRow _shop;
	public ShopsRow shop
	{
		get { return _shop; }
		set
		{
			_shop = value;

			imgShop.sprite = GetImage( _shop );

			txtRank.text = _shop._Name;
			txtTableCount.text = string.Format( Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.AmountOfMerchandise ), _shop._TableSize );
			txtAppealLevel.text = string.Format( Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.RequiredChameLevel ), _shop._UnlockLevel );
			txtUpgradeCost.text = string.Format( Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.RequiredCharge ), _shop._Cost.ToString( "#,0" ) );

			// The row with ShopID 1 shows no appeal level or cost.
			if( _shop._ShopID == 1 )
			{
				txtAppealLevel.text = string.Empty;
				txtUpgradeCost.text = string.Empty;
			}

			// With saved ShopID 2: row 2 shows the open label and is not clickable, row 3 keeps
			// its default look and stays clickable, row 1 is fully blacked out, and rows 4 and up
			// are blacked with a question mark and "???" values.
			if( _shop._ShopID == SystemManager.SaveData.ShopID )
			{
				txtOpen.gameObject.SetActive( true );
				imgShopShadow.enabled = false;

				this.GetComponent<Button>().enabled = false;
			}
			else if( _shop._ShopID == SystemManager.SaveData.ShopID + 1 )
			{
				// アイコン、数値表示、ボタンを有効にする以外は、「現在の店舗よりも下には」行かないようにしてある.
			}
			else if( _shop._ShopID < SystemManager.SaveData.ShopID )
			{
				imgFullBlack.gameObject.SetActive( true );
				imgShopShadow.enabled = false;

				this.GetComponent<Button>().enabled = false;
			}
			else
			{
				imgBlack.gameObject.SetActive( true );

				imgQuestion.gameObject.SetActive( true );

				txtTableCount.text = "???";
				txtAppealLevel.text = "???";
				txtUpgradeCost.text = "???";

				this.GetComponent<Button>().enabled = false;
			}
		}
	}

	public void ClickShop()
	{
		SoundManager.PlaySE( "system_ok" );
		if( selected != null )
			selected( _shop );
	}

	public static Sprite GetImage( ShopsRow shop )
	{
		string error = string.Empty;
        LoadedAssetBundle loadedBundle = AssetBundleManager.GetLoadedAssetBundle( "sprites", out error );
        if ( loadedBundle != null && string.IsNullOrEmpty( error ) )
        {
           return loadedBundle.m_AssetBundle.LoadAsset<Sprite>( "assets/hostesses/resources/sprites/shops/id_" + shop._ShopID + ".png" );
		}

		// Returns null when the bundle is not loaded or reported an error, so callers get no
		// sprite.
		return null;
	}
}
