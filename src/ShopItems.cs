/*
 * Lists every shop and performs the upgrade. Start wires the detail panel's Selected to
 * ShopSelected; ShowMenu instantiates one ShopItemRow per Shops entry and routes row clicks to
 * ShopRowSelected, which opens the detail panel. ShopSelected changes the saved shop and money at
 * once, while the follow-up work (tutorial step, stage and header refresh, reshowing the menu and
 * any special messages) runs only when the player confirms the dialog.
 */
using UnityEngine;

using Utilities;
using Google2u;
using LitJson;
using AssetBundles;


public class ShopItems : PopupMenuBase
{
	public ShopItemRow shopItemRowPrefab;
	public ShopItemDetail shopItemDetail;

	void Start ()
	{
		shopItemDetail.Selected = ShopSelected;
		shopItemDetail.Closed = () =>
		{
		};
	}

	protected override void ShowMenu ()
	{
		base.ShowMenu ();

			Google2u.Shops.Instance.Rows.ForEach ( shop =>
			{
				ShopItemRow row = Instantiate( shopItemRowPrefab );
				// Assigning shop runs the row's setter, which fills its labels and decides whether
				// it is clickable.
				row.shop = shop;
				row.selected = ShopRowSelected;

				row.GetComponent<RectTransform> ().SetParent ( contentsParent.GetComponent<RectTransform>() );
				row.transform.localScale = Vector3.one;
				row.transform.localPosition = Vector3.zero;
	        });
	}

	void ShopRowSelected( ShopsRow shop )
	{
		shopItemDetail.ShowWithShop( shop );
	}

	void ShopSelected( ShopsRow shop )
	{
		// Only the unlock level is checked here; the money condition is enforced by the detail
		// panel disabling its upgrade button.
		if ( shop._UnlockLevel <= SystemManager.SaveData.AppealLevel )
		{
			if ( TutorialManager.GetScene() == TutorialManager.Scene.ShopUpgrade )
			{
				DefaultUI.ResetSpotlightUI();
			}

			SoundManager.PlaySE( "level_up" );

			// ShopID and money change before the dialog is shown; the dialog only controls what
			// follows.
			SystemManager.SaveData.ShopID = shop._ShopID;

			// 改装にかかった金額を減算する.
			SystemManager.SaveData.Money -= shop._Cost;

			var dlg = DefaultDialog.Instantiate( DialogStyle.OK, Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.MessageShopRemodeled ) );
			dlg.SetButtonYes(
				string.Empty,
				()=>
				{
					if ( TutorialManager.GetScene() == TutorialManager.Scene.ShopUpgrade )
					{
						TutorialManager.NextScene ();
						GameLogic.Instance ().ShowTutorial ();
					}
					else
						shopItemDetail.gameObject.SetActive ( false );

					// Stage and header are refreshed from the updated save data before the menu is
					// shown again.
					GameLogic.Instance ().UpdateShopStage (); 
					GameLogic.Instance().header.UpdateState();
					Show ();
		
					if( SystemManager.SpecialEventCheck( SystemManager.SpecialEvent.Birthday ) != SystemManager.SpecialEvent.None )
					{
						System.Action callBack = () =>
						{
							DefaultUI.IsActiveAMoAdHeader ( true, false );
						};
					DefaultUI.ShowSpecialEffect( SystemManager.SpecialEvent.Birthday,  null, callBack );
					}

					// Reaching shop 3 plays a two-part message: IsOpenMenus is set false, the
					// first message closes into a 0.5 second black screen, and closing the second
					// message sets IsOpenMenus back to true.
					if( SystemManager.SaveData.ShopID == 3 )
					{
						DefaultUI.IsOpenMenus = false;
						DefaultUI.MessageText( 
							Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.MessageWaiterToBoss1 ) + 
							Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.MessageWaiterToBoss2 ) + 
							Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.MessageWaiterToBoss3 ), 
							() =>
							{
								DefaultUI.CloseTutorial();

								DefaultUI.SetActiveBlack( true );
								CoroutineCommon.CallWaitForSeconds( 0.5f,
									() =>
									{
										DefaultUI.SetActiveBlack( false );
										DefaultUI.MessageText( 
											Google2uStringLocalize.GetLocalize( Google2u.Languages.rowIds.MessageBossToWaiter1 ), 
											() =>
											{
												DefaultUI.CloseTutorial();
												DefaultUI.IsOpenMenus = true;
											},
											false
										);
									}
								);
							},
						true );
					}
				}
			);
			dlg.Show();
		}
	}
}
