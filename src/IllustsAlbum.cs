/*
 * Builds a card album with two grids, normal cards and special ones (_UnlockType 5), plus a
 * carousel detail view of every held card. ListUpdate rebuilds both grids and refills albumIllusts
 * with held cards in table order, normal cards first and then special ones; carousel cover i shows
 * albumIllusts[i]. DetailShow creates an EasyFlow carousel, marks a new card as seen, and fills
 * one cover per held card. While the carousel exists, Update marks the card on the front cover as
 * seen every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Google2u;
using Utilities;
using System;
using System.Collections.Generic;
using AssetBundles;
using NAsoft_EasyFlow;
using System.Linq;

public class IllustsAlbum : PopupMenuBase
{
    /// <summary>
    /// Its order must match the cover order, because covers and Update both index into it by
    /// position.
    /// </summary>
    private List<IllustsRow> albumIllusts = new List<IllustsRow>();

	[Header ("Normal Contens")]
	public Text txtHoldCount;
	public IllustsItemRow IllustsItemRowPrefab;


	[Header ("Special Contens")]
	public Transform contentsSpecialParent;
	public Text txtSpecialHoldCount;
	public IllustsItemRow IllustsSpecialItemRowPrefab;

	[Header ("Illust Detail")]
	public GameObject illustDetail;
	public IllustAlbumDetailItemRow IllustAlbumDetailItemRowPrefab;
	public EasyFlow_UGUI EasyFlowPrefab;
	public EasyFlow_UGUI m_easyFlow;
	private int selectedCoverIndex;


	public void ShowWithIllust(IllustsRow row){
		Show ();
		DetailShow (row);
	}

	protected override void ShowMenu ()
	{
		base.ShowMenu ();
		ListUpdate ();
	}

	private void Update(){
		if (m_easyFlow != null) {
			// The front cover is the one at depth 0, and its position in coverList selects the
			// card in albumIllusts.
			Cover cover = m_easyFlow.coverList.Find (cover2 => {
				return cover2.depth == 0;
			});
			if (cover != null) {
				selectedCoverIndex = m_easyFlow.coverList.IndexOf (cover);
				IllustsRow row = albumIllusts [selectedCoverIndex];
                // This runs every frame while a front cover exists, and it saves the Normal state
                // even when the card is already Normal.
                SystemManager.SaveData.UnlockIllust(row._IllustsID, IllustState.Normal);
			}
		}
	}

	public void ListUpdate ()
	{
		// Destroy takes effect at the end of the frame, so old rows are still children while the
		// new ones are added.
		foreach (Transform transform in contentsParent.transform) {
			DestroyObject (transform.gameObject);
		}

		// The list is cleared here and refilled across this method and SpecialListUpdate, which
		// puts normal cards before special ones.
		albumIllusts.Clear ();
		List<IllustsRow> unlockIllusts = new List<IllustsRow> ();
		
		List<IllustsRow> illusts = Illusts.Instance.Rows.FindAll ((illust => {
			return illust._UnlockType != 5;
		}));
		illusts.ForEach (
			(illust) => {
				IllustsItemRow row = Instantiate (IllustsItemRowPrefab);
				row.illust = illust;
				row.GetComponent<RectTransform>().SetParent (contentsParent.GetComponent<RectTransform>());
				row.transform.localScale = Vector3.one;
				row.transform.localPosition = Vector3.zero;
				row.Selected = DetailShow;
				// Every card gets a grid cell, but only held cards (state not None) are counted
				// and added to the carousel list.
				if (illust.State() != IllustState.None) {
					unlockIllusts.Add (illust);
					albumIllusts.Add(illust);
				}
			});
		// Shows held cards over total cards, for example the localized label followed by "12 /
		// 40".
		txtHoldCount.text = string.Format (Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.NormalCardsAmount) + "{0} / {1}",
            unlockIllusts.Count, illusts.Count);

		SpecialListUpdate();
	}

	private void SpecialListUpdate(){
		foreach (Transform transform in contentsSpecialParent.transform) {
			DestroyObject (transform.gameObject);
		}

		List<IllustsRow> unlockIllusts = new List<IllustsRow> ();
		List<IllustsRow> illusts = Illusts.Instance.Rows.FindAll ((illust => {
			return illust._UnlockType == 5;
		}));
		illusts.ForEach (
			(illust) => {
				IllustsItemRow row = Instantiate (IllustsSpecialItemRowPrefab);
				row.illust = illust;
				row.GetComponent<RectTransform>().SetParent (contentsSpecialParent.GetComponent<RectTransform>());
				row.transform.localScale = Vector3.one;
				row.transform.localPosition = Vector3.zero;
				row.Selected = DetailShow;
				if (illust.State() != IllustState.None) {
					unlockIllusts.Add (illust);
					albumIllusts.Add(illust);
					}
			});
		// Unlike the normal grid, the special header shows only the localized label and no held
		// count.
		txtSpecialHoldCount.text = Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.SpecialCards);
	}

	private void DetailShow (IllustsRow showIllusts)
	{
		illustDetail.SetActive (true);
		m_easyFlow = Instantiate (EasyFlowPrefab);
		m_easyFlow.transform.localScale = Vector3.one * 0.5f;

		// A New card is saved as Normal and both grids are rebuilt to clear its badge.
		// albumIllusts is refilled in the same order, so the IndexOf below still finds the card.
		if (showIllusts.State () == IllustState.New) {
			SystemManager.SaveData.UnlockIllust (showIllusts._IllustsID, IllustState.Normal);
			ListUpdate ();
		}

		// A card that is not held gives -1 here, and that value is used as the starting index.
		UpdateEasyFlow (albumIllusts.IndexOf (showIllusts));
	}
	/// <summary>
	/// Sets the starting cover, resizes the carousel to one cover per held card, and replaces each
	/// cover's children with a detail row for the card at the same index. With 3 held cards and
	/// selectedIndex 1, covers 0 to 2 show cards 0 to 2 and cover 1 starts in front.
	/// </summary>
	public void UpdateEasyFlow (int selectedIndex)
	{
		m_easyFlow.saveData.beginFlowIndex = selectedIndex;
		m_easyFlow.ChangeCoverCount (albumIllusts.Count);
		m_easyFlow.easyflowCamera.enabled = true;
        List<Cover> covers = m_easyFlow.coverList;
		covers.ForEach (
			(cover) => {
				cover.gameObject.layer = LayerMask.NameToLayer("Pickup");
				foreach (Transform transform in cover.transform) {
					DestroyObject (transform.gameObject);
				}
				IllustAlbumDetailItemRow row = Instantiate (IllustAlbumDetailItemRowPrefab);
				row.GetComponent<RectTransform>().SetParent (cover.transform);
				row.illust = albumIllusts [covers.IndexOf (cover)];
				row.transform.localScale = Vector3.one;
				row.transform.localPosition = Vector3.zero;

			});
		m_easyFlow.OnMouseUp ();
	}

	public void OnClickDetailClose ()
	{
		SoundManager.PlaySE ("system_cancel");
		illustDetail.SetActive (false);
		// The grids are rebuilt so their badges reflect cards marked as seen while the carousel
		// was open. The carousel object is destroyed afterwards.
		ListUpdate ();
		DestroyObject (m_easyFlow.gameObject);
	}
}
