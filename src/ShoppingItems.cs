/*
 * Runs the shop popup, which lists items of the selected tab, shows the player's money and appeal
 * progress, and handles purchases. ShowMenu refreshes the appeal meter and builds the rows for the
 * current `_state`. Tapping a row opens `itemDetail`, whose callbacks call PurchaseItem. After the
 * purchase dialog is confirmed, PurchaseCompletion runs the meter animation. It loops through any
 * level-ups, using `SystemManager.SurplusAppealPoint` as the points still to add. PurchaseFinished
 * then banks the remainder and shows the level-up dialogs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Utilities;
using Google2u;
using AssetBundles;

public class ShoppingItems : PopupMenuBase
{
	[Header("Scroll")]
	public List<ShoppingItemRow> togglePrefabs;
	/// <summary>
	/// The per-tab lists (`togglePrefabs`, on/off images, `toggleGridSize`, `toggleDescriptions`)
	/// are indexed by tab position, so all of them must stay in the same order as `toggleTabs`.
	/// </summary>
	public List<Sprite> toggleOnImages = new List<Sprite>();
	public List<Sprite> toggleOffImages = new List<Sprite>();
	public List<Toggle> toggleTabs = new List<Toggle>();
	public List<Vector2> toggleGridSize = new List<Vector2>();
	/// <summary>
	/// The third entry is empty, so that tab shows no text in `txtDescription`.
	/// </summary>
	private List<string> toggleDescriptions = new List<string>
	{
		Google2uStringLocalize.GetLocalize(Languages.rowIds.CharmLevelUpItem),
		Google2uStringLocalize.GetLocalize(Languages.rowIds.PrivilegeCardItem),
		string.Empty
	};

	[Header("Special")]
	public Image imgHeartBadge;
	public Text txtHeartBadge;
	public Text txtDescriptionSP;

	[Header("Appeal")]
	public Text txtAppealLevel;
	public Text txtAppealMeter;
	public Image imgAppealMeter;

	[Header("Detail")]
	public Text txtMoney;
	public Text txtDescription;

	public ShoppingItemDetail itemDetail;

	/// <summary>
	/// The item category shown. `OnClickChange` stores tab position + 1 here, and it also filters
	/// `Items` rows by `_Type`.
	/// </summary>
	private ItemType _state = ItemType.Free;
	private static Color colorYellow = new Color(1f, 0.9f, 0f);

	/// <summary>
	/// Set when Start selects a tab by code, so the resulting `OnClickChange` skips the
	/// confirmation sound once.
	/// </summary>
	private bool isLevelMaxChanging;

	/// <summary>
	/// The illustration ID unlocked by the last paid purchase; 0 means none. PurchaseFinished
	/// records it and resets it.
	/// </summary>
	private int SpecialEventItemID;

	private void Start()
	{
		// Closing the detail view re-shows this menu. Its two purchase callbacks pay in money and
		// in diamonds respectively.
		itemDetail.Closed = Show;
		itemDetail.Selected = delegate(ItemsRow item)
		{

			PurchaseItem(item);

			if (TutorialManager.GetScene() == TutorialManager.Scene.AppealUping)
            {
				TutorialManager.NextScene();
				DefaultUI.ResetSpotlightUI(null);
				DefaultUI.SetActiveBlack(false);
            }
		};
		itemDetail.DiaSelected = delegate(ItemsRow item)
		{
			PurchaseItem(item, false);
		};

		// At appeal level 10, opens on the second tab instead of the default state.
		if (SystemManager.SaveData.AppealLevel == 10)
        {
			toggleTabs[1].isOn = true;
			isLevelMaxChanging = true;			
		}
	}

	protected override void ShowMenu()
	{
		base.ShowMenu();
		UpdateAppeal();
		ChangeItems();
	}

	/// <summary>
	/// Draws progress within the current level. For example, with a level threshold of 100, a next
	/// threshold of 300 and 250 points, the meter reads 150/200 and the bar's anchorMax.x is 0.75.
	/// </summary>
	public void UpdateAppeal()
	{
		LevelsRow currentLevel = SystemManager.SaveData.CurrentLevel();
		LevelsRow nextLevel = Levels.Instance.Rows.Find(delegate(LevelsRow lv)
		{
			return lv._LevelID == currentLevel._LevelID + 1;
		});

		if (nextLevel != null)
        {
			int currentAppealPoint = SystemManager.SaveData.AppealPoint - currentLevel._AppealPoint;
			int nextAppealPoint = nextLevel._AppealPoint - currentLevel._AppealPoint;

			txtAppealLevel.text = string.Format(Google2uStringLocalize.GetLocalize(Languages.rowIds.StatusCharmLevelMax), currentLevel._LevelID);
			txtAppealMeter.text = string.Format(Google2uStringLocalize.GetLocalize(Languages.rowIds.StatusNextLevel), currentAppealPoint.ToString("#,0"), nextAppealPoint.ToString("#,0"));
			float percent = (float)currentAppealPoint / nextAppealPoint;
			imgAppealMeter.rectTransform.anchorMax = new Vector2(percent, 1f);
			imgAppealMeter.rectTransform.anchoredPosition = Vector2.zero;
		}
		else
        {
			txtAppealLevel.text = string.Format(Google2uStringLocalize.GetLocalize(Languages.rowIds.StatusCharmLevelMax), 10);
			txtAppealMeter.text = string.Format(Google2uStringLocalize.GetLocalize(Languages.rowIds.StatusCharmScore), SystemManager.SaveData.AppealPoint.ToString("#,0"));
			imgAppealMeter.rectTransform.anchorMax = Vector2.one;
			imgAppealMeter.rectTransform.anchoredPosition = Vector2.zero;
		}
	}

	public void OnClickChange(Toggle toggle)
	{
		if (!isLevelMaxChanging)
        {
            SoundManager.PlaySE("system_ok");
		}
		isLevelMaxChanging = false;
		// Tab 0 becomes state 1. ChangeItems reverses this with `(int)_state - 1`.
		int index = toggleTabs.IndexOf(toggle);
		_state = (ItemType)(index + 1);
		Show();
	}

	private void UpdateMoneyText()
	{
		// Only the Free state shows yen; every other state shows the diamond count.
		if (_state == ItemType.Free)
		{
			txtMoney.text = Google2uStringLocalize.GetLocalize(Languages.rowIds.MoneyAtHand) + "  " + SystemManager.SaveData.Money.ToString("#,0") + Google2uStringLocalize.GetLocalize(Languages.rowIds.Yen);
		}
		else
		{
			txtMoney.text = Google2uStringLocalize.GetLocalize(Languages.rowIds.DiamondAtHand) + "  " + SystemManager.SaveData.Dia.ToString("#,0") + Google2uStringLocalize.GetLocalize(Languages.rowIds.Piece);
		}
	}

	/// <summary>
	/// Returns whether the badge should be visible. While the Special state is shown, it clears the
	/// stored count but still returns true, so the badge disappears on the next refresh.
	/// </summary>
	private bool CheckHeartBadgeCount()
	{
		int count = PlayerPrefs.GetInt("PrefKey.SPItemCount", 0);
		if (count > 0)
		{
			txtHeartBadge.text = count.ToString("D");
			if (_state == ItemType.Special)
				PlayerPrefs.SetInt("PrefKey.SPItemCount", 0);
			return true;
		}
		else
			return false;
	}

	private void ChangeItems()
	{
		UpdateMoneyText();
		// The list index for this state, used for the description, tab sprites, grid size and row
		// prefab.
		int index = (int)_state - 1;

		txtDescription.text = toggleDescriptions[index];

		foreach (var tab in toggleTabs)
		{
			tab.GetComponent<Image>().sprite = toggleTabs.IndexOf(tab) == index ? toggleOnImages[toggleTabs.IndexOf(tab)] : toggleOffImages[toggleTabs.IndexOf(tab)];
			tab.GetComponentInChildren<Text>().color = toggleTabs.IndexOf(tab) == index ? colorYellow : Color.white;
		}

		txtDescriptionSP.gameObject.SetActive (_state == ItemType.Special);
		imgHeartBadge.gameObject.SetActive(CheckHeartBadgeCount ());
		contentsParent.GetComponent<GridLayoutGroup>().cellSize = toggleGridSize [index];

		// Each matching item gets a prefab instance parented under `contentsParent`. Tapping a row
		// opens it in `itemDetail`.
		Items.Instance.Rows.FindAll(item => item._Type == (int)_state).ForEach(item =>
        {
			ShoppingItemRow row = Instantiate(togglePrefabs[index]);
			row.Item = item;
			row.name = string.Empty + item._ItemID;
			row.GetComponent<RectTransform>().SetParent(contentsParent.GetComponent<RectTransform>());
			row.transform.localScale = Vector3.one;
			row.transform.localPosition = Vector3.zero;
			row.selected = itemDetail.ShowWithItem;
		});
	}

	/// <summary>
	/// Money purchases also go through `SaveData.PurchaseItem`; diamond purchases only deduct
	/// `_PurchaseMoney`. The appeal points to award are parked in `SurplusAppealPoint` until the
	/// dialog's OK starts PurchaseCompletion.
	/// </summary>
	private void PurchaseItem(ItemsRow item, bool isMoney = true)
	{
		string message = string.Empty;
		// 購入金額の支払い
        if (isMoney)
        {
			SystemManager.SaveData.Money -= item._GameMoney;
			SystemManager.SaveData.PurchaseItem(item);
        }
        else
        {
			SystemManager.SaveData.Dia -= item._PurchaseMoney;
		}

		// Items with a diamond price unlock their linked illustration the first time, and add the
		// album hint to the dialog.
		if (item._PurchaseMoney > 0)
        {
			IllustsRow illust = Illusts.Instance.Rows.Find(row => row._Item == item._ItemID);
			if (illust.State() == IllustState.Locked)
            {
				SystemManager.SaveData.UnlockIllust(illust._IllustsID, IllustState.New);

				message = "\n" + Google2uStringLocalize.GetLocalize(Languages.rowIds.OpenAlbumScreen);
				SpecialEventItemID = illust._IllustsID;
            }
        }

		UpdateMoneyText();

		itemDetail.ShowWithItem(item);

		SystemManager.SurplusAppealPoint = item._AppealPoint;

		DefaultDialog dialog = DefaultDialog.Instantiate(DialogStyle.OK, Google2uStringLocalize.GetLocalize(Languages.rowIds.Purchased) + message);
		dialog.SetButtonYes(string.Empty, delegate				
		{
			PurchaseCompletion();
		});
		dialog.Show();
	}

	/// <summary>
	/// Acts only if PurchaseCompletion flagged a level-up, and clears the flag first. Then it shows
	/// the birthday effect followed by the dialog, or the tutorial, or the dialog alone.
	/// </summary>
	private void CheckLevelUP()
	{
		System.Action showDialog = () =>
		{
			DefaultDialog dialog = DefaultDialog.Instantiate(DialogStyle.OK, "<size=54>" + Google2uStringLocalize.GetLocalize(Languages.rowIds.CharmLevelUp) + "</size><size=48>\n" + Google2uStringLocalize.GetLocalize(Languages.rowIds.OpenChatScreen) + "</size>");
			dialog.SetButtonYes(Google2uStringLocalize.GetLocalize(Languages.rowIds.Yes), delegate {
				DefaultUI.CloseMenus();
				DefaultUI.ShowChat();
			});
			dialog.Show();
		};

		if (SystemManager.IsLevelUP)
		{
			SystemManager.IsLevelUP = false;
			if (!GameLogic.Instance().IsCharacterChangeWait)
				GameLogic.Instance().animeCharacter.state.SetAnimation(0, SystemManager.SaveData.PlayerAnimation (RuiAnimeState.Normal), true);

            if (SystemManager.SpecialEventCheck(SystemManager.SpecialEvent.Birthday) != SystemManager.SpecialEvent.None)
            {
				DefaultUI.ShowSpecialEffect(SystemManager.SpecialEvent.Birthday, null, () =>
                {
					showDialog.Invoke();
				});
			}
			else if (TutorialManager.GetScene() == TutorialManager.Scene.AppealUped)
            {
				GameLogic.Instance().ShowTutorial();
            }
			else
				showDialog.Invoke();
		}
	}

	/// <summary>
	/// Re-entered after each level-up animation. For example, with 150/200 in the level and 120
	/// surplus, it adds 50 and leaves 70 surplus, then runs again. At the new level, 0/300 does not
	/// reach the threshold, so it animates 70 and finishes.
	/// </summary>
	private void PurchaseCompletion()
    {
		LevelsRow currentLevelsRow = SystemManager.SaveData.CurrentLevel();
		LevelsRow nextLevelsRow = Levels.Instance.Rows.Find(delegate(LevelsRow lv)
		{
			return lv._LevelID == currentLevelsRow._LevelID + 1;
		});

		if (nextLevelsRow != null)
		{
			int currentAppealPoint = SystemManager.SaveData.AppealPoint - currentLevelsRow._AppealPoint;
			int nextAppealPoint = nextLevelsRow._AppealPoint - currentLevelsRow._AppealPoint;

			// The surplus reaches the next threshold, so only the remainder of this level is added
			// before levelling up.
			if (nextAppealPoint <= (currentAppealPoint + SystemManager.SurplusAppealPoint))
            {
				int addAppealPoint = nextAppealPoint - currentAppealPoint;
				StartCoroutine(AnimationMeter(addAppealPoint, delegate
				{
					SystemManager.SaveData.AddAppealPoint(addAppealPoint);
					SystemManager.SurplusAppealPoint -= addAppealPoint;
					SystemManager.SaveData.UnlockCurrentLevelIllust();

					UpdateAppeal();
					SystemManager.SaveData.LineData.SetItem("Level", SystemManager.SaveData.CurrentLevel()._LevelID);
					GameLogic.Instance().UpdateLineBadge();

					SystemManager.IsLevelUP = true;
                    SoundManager.PlaySE("level_up");
                    DefaultUI.ShowIllustAnimation(ShowIllust.Style.LevelUp, PurchaseCompletion);
				}));
			}
			else
            {
				StartCoroutine(AnimationMeter(SystemManager.SurplusAppealPoint, PurchaseFinished));
			}
		}
		else
			PurchaseFinished();
	}

	/// <summary>
	/// Must run last: it adds whatever surplus is left, clears it, and triggers the level-up dialog
	/// flagged by PurchaseCompletion.
	/// </summary>
	private void PurchaseFinished()
    {
		SystemManager.SaveData.AddAppealPoint(SystemManager.SurplusAppealPoint);

		SystemManager.SurplusAppealPoint = 0;
		UpdateAppeal();
		CheckLevelUP();
		GameLogic.Instance().header.UpdateState();

		if (SpecialEventItemID != 0)
        {
			// Illustration IDs below 24 are stored under "Items", all others under "Special".
			string specialEventType = SpecialEventItemID < 24 ? "Items" : "Special";
            SystemManager.SaveData.LineData.SetItem(specialEventType, SpecialEventItemID);
			GameLogic.Instance().UpdateLineBadge();
			SpecialEventItemID = 0;
		}
    }


    /// <summary>
    /// Only called where a next level exists, because `nextLevelsRow` is dereferenced. Menu input
    /// is blocked during the roughly one-second fill. The completion callback runs even when
    /// `addPoint` is 0.
    /// </summary>
    private IEnumerator AnimationMeter(int addPoint = 0, VoidDelegate completion = null)
	{
		if (addPoint != 0)
		{
			LevelsRow currentLevelsRow = SystemManager.SaveData.CurrentLevel();
			LevelsRow nextLevelsRow = Levels.Instance.Rows.Find(delegate(LevelsRow lv)
			{
				return lv._LevelID == currentLevelsRow._LevelID + 1;
			});

			int currentAppealPoint = SystemManager.SaveData.AppealPoint - currentLevelsRow._AppealPoint;
			int nextAppealPoint = nextLevelsRow._AppealPoint - currentLevelsRow._AppealPoint;
			float finishPoint = currentAppealPoint + addPoint;

			DefaultUI.MenuCanvas.GetComponent<GraphicRaycaster>().enabled = false;
			float timeCount = 0;
			while (timeCount < 1f)
			{
				timeCount += Time.deltaTime;
				// `timeCount` can pass 1 on the last frame, so the text is set once more to the
				// exact `finishPoint` after the loop.
				float meterPoint = currentAppealPoint + addPoint * timeCount;
				txtAppealMeter.text = string.Format(Google2uStringLocalize.GetLocalize(Languages.rowIds.StatusNextLevel), meterPoint.ToString("#,0"), nextAppealPoint.ToString("#,0"));
				float percent = meterPoint / nextAppealPoint;
				imgAppealMeter.rectTransform.anchorMax = new Vector2(percent, 1f);
				imgAppealMeter.rectTransform.anchoredPosition = Vector2.zero;
				yield return new WaitForEndOfFrame();
			}
			txtAppealMeter.text = string.Format(Google2uStringLocalize.GetLocalize(Languages.rowIds.StatusNextLevel), finishPoint.ToString("#,0"), nextAppealPoint.ToString("#,0"));

			DefaultUI.MenuCanvas.GetComponent<GraphicRaycaster>().enabled = true;
		}
		if (completion != null)
			completion();

		yield return new WaitForEndOfFrame();
	}
}
