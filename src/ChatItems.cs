/*
 * Builds the chat log popup. When it is shown, it fills the contents list with one row per saved
 * chat line: rows already read appear at once, and rows of new items are queued and revealed one
 * at a time. In event mode it instead plays back the event lines for the current customer. New
 * lines are queued in contentsStock and shown by SendMessages, which holds each row until the skip
 * button sets isSkip. While that runs, the album and close buttons are disabled, and LineSelected
 * checks this before opening an illustration. Afterwards CheckCompletion may play a completion
 * effect and reopen the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Google2u;


using IgaworksUnityAOS;
using jp.co.CAReward_Ack;

/// <summary>
/// contentsParent and Show are not declared here, so they come from PopupMenuBase.
/// </summary>
public class ChatItems : PopupMenuBase {

	public Text txtTitle;
	public Button btnClose;
	public Button btnSkip;
	public Button btnAlbum;				// アルバム

	public RectTransform ChatItemsSpacePrefab;
	public ChatItemsRow ChatItemsSelfRowPrefab;
	public ChatItemsRow ChatItemsPlayerRowPrefab;

	/// <summary>
	/// Only OnClickSkip sets this, and each playback loop resets it before every row. The
	/// coroutines poll it every frame to release the pending row.
	/// </summary>
	private bool isSkip = false;

	/// <summary>
	/// Gets or sets a value indicating whether this instance is event mode.
	/// </summary>
	public bool IsEventMode = false;

	/// <summary>
	/// The contents stock.
	/// </summary>
	List<LinesRow> contentsStock = new List<LinesRow>();
	/// <summary>
	/// In event mode this is replaced by the event rows whose customer ID matches the saved table's
	/// customer ID.
	/// </summary>
	List<EventLinesRow> eventContentsStock = new List<EventLinesRow>();

	/// <summary>
	/// Only event playback calls this, one second after its last row. Normal playback never calls
	/// it.
	/// </summary>
	public Action Finish;

	/// <summary>
	/// Shows the menu.
	/// </summary>
	protected override void ShowMenu()
	{
		base.ShowMenu();
		if(!IsEventMode)
		{
			// The skip label fades to clear and back in a one-second ping-pong loop, but only if
			// the skip button is already active when the menu opens.
			if(btnSkip.IsActive())
			{
				GameObject skipLabel = btnSkip.GetComponentInChildren<Text>().gameObject;
				iTween.ColorTo(skipLabel, iTween.Hash("time", 1, "color", Color.clear, "looptype", iTween.LoopType.pingPong));
			}

				// Rows of items already read are placed at once, and "Reply" rows use the self
				// prefab. Rows of new items go to contentsStock for animated playback.
				SystemManager.SaveData.LineData.Items.ForEach((LineItem lineItem) => {
					lineItem.GetLinesRows().ForEach((LinesRow row) => {
						if (!lineItem.IsNew)
						{
							ChatItemsRow instanceRow = Instantiate<ChatItemsRow>(row._MessageType == "Reply" ? ChatItemsSelfRowPrefab : ChatItemsPlayerRowPrefab);
							instanceRow.Line = row;
							instanceRow.Selected = LineSelected;
							instanceRow.GetComponent<RectTransform>().SetParent(contentsParent.GetComponent<RectTransform>());
							instanceRow.transform.localScale = Vector3.one;
							instanceRow.transform.localPosition = Vector3.zero;
						}
						else
						{
							contentsStock.Add(row);
						}
					});

					// Read items get a spacer after their rows. New items are marked read here, so
					// they are placed instantly the next time the menu opens.
					if(lineItem.IsNew)
					{
						lineItem.IsNew = false;
					}
					else
					{
						// スペーサー生成
						RectTransform space = Instantiate<RectTransform>(ChatItemsSpacePrefab);
						space.SetParent(contentsParent.GetComponent<RectTransform>());
						space.transform.localScale = Vector3.one;
						space.transform.localPosition = Vector3.zero;
					}				
				});
				foreach(LineItem lineItem in SystemManager.SaveData.LineData.Items)
				{
					lineItem.IsNew = false;
				}

				// The badge is updated after every item is marked read, so it shows the cleared
				// state.
				GameLogic.Instance().UpdateLineBadge();	// badge

				if(contentsStock.Count > 0)
				{
					// With nothing placed yet, the pivot goes to the top edge so queued rows fill
					// from the top. Otherwise the pivot goes to the bottom edge.
					if(contentsParent.childCount == 0)
					{
						contentsParent.GetComponent<RectTransform>().pivot = Vector2.up;

					}
					else
					{
						contentsParent.GetComponent<RectTransform>().pivot = Vector2.zero;
					}

					StartCoroutine(SendMessages());
				}
				else
				{
					contentsParent.GetComponent<RectTransform>().pivot = Vector2.zero;
					// With nothing new to play, completion is checked right away.
					CheckCompletion();
				}
		}
		else
		{
			// Event mode ignores saved lines and always starts with the pivot at the top.
			eventContentsStock = EventLines.Instance.Rows.FindAll(el => el._CustomerID == SystemManager.SaveData.TableData.CustomerID);
			contentsParent.GetComponent<RectTransform>().pivot = Vector2.up;
			StartCoroutine(SendEventMessages());
		}
	}

	/// <summary>
	/// Sends the messages.
	/// </summary>
	/// <returns>The messages.</returns>
	IEnumerator SendMessages()
	{
		// Album and close stay disabled and grey until every queued row is shown, so the popup
		// can't be closed and no illustration can be opened during playback.
		btnAlbum.enabled = false;
		btnAlbum.GetComponent<Image>().color = Color.gray;
		btnClose.enabled = false;
		btnClose.GetComponentsInChildren<Graphic>().ToList().ForEach(graphic => graphic.color = Color.gray);

		RectTransform _contentsParent = contentsParent.GetComponent<RectTransform>();
		// The chapter key joins the event type and value. For example, type "Story" with value 3
		// gives "Story3". Starting from the first row's key means no spacer comes before it.
		string chapter = contentsStock.First()._EventType + contentsStock.First()._EventValue.ToString("D");

		foreach(LinesRow row in contentsStock)
		{
			btnSkip.gameObject.SetActive(true);
			isSkip = false; // skip flag reset

			bool isPlayer = row._MessageType == "Reply";

			// chapter監視
			string chapterKey = row._EventType + row._EventValue.ToString("D");
			// When the key changes between rows, a spacer is added and playback pauses one second
			// before the next row.
			if(chapter != chapterKey)
			{
				// オープニングスペーサー生成
				RectTransform space = Instantiate<RectTransform>(ChatItemsSpacePrefab);
				space.SetParent(contentsParent.GetComponent<RectTransform>());
				space.transform.localScale = Vector3.one;
				space.transform.localPosition = Vector3.zero;

				yield return new WaitForSeconds(1);
			}

			// The row is created here but joins the list only after skip is pressed.
			ChatItemsRow item = Instantiate<ChatItemsRow>(isPlayer ? ChatItemsSelfRowPrefab : ChatItemsPlayerRowPrefab);
			item.Line = row;
			item.Selected = LineSelected;

			// Every row needs its own skip press. There is no timeout here, unlike event playback.
			while(!isSkip)	// スキップされるまでお待ちしております
			{
				yield return null;
			}

			item.GetComponent<RectTransform>().SetParent(contentsParent.GetComponent<RectTransform>());
			item.transform.localScale = Vector3.one;
			item.transform.localPosition = Vector3.zero;
			SoundManager.PlaySE("chat_message");

			chapter = chapterKey;
			// Waiting one frame lets the contents size include the new row. A negative height then
			// moves the pivot to the top; otherwise it goes to the bottom.
			yield return null;

			_contentsParent.pivot = _contentsParent.sizeDelta.y < 0 ? Vector2.up : Vector2.zero;
		}

		btnSkip.gameObject.SetActive(false);

		// In the chat tutorial, the buttons come back after an extra second and then the tutorial
		// is shown.
		if(TutorialManager.GetScene() == TutorialManager.Scene.Chat)
		{
			yield return new WaitForSeconds(1);
			btnAlbum.enabled = true;
			btnAlbum.GetComponent<Image>().color = Color.white;
			btnClose.enabled = true;
			btnClose.GetComponentsInChildren<Graphic>().ToList().ForEach(graphic => graphic.color = Color.white);
			GameLogic.Instance().ShowTutorial();
		}
		else
		{
			btnAlbum.enabled = true;
			btnAlbum.GetComponent<Image>().color = Color.white;
			btnClose.enabled = true;
			btnClose.GetComponentsInChildren<Graphic>().ToList().ForEach(graphic => graphic.color = Color.white);
		}
		CheckCompletion();
	}

	/// <summary>
	/// Sends the event messages.
	/// </summary>
	/// <returns>The event messages.</returns>
	IEnumerator SendEventMessages()
	{
		RectTransform _contentsParent = contentsParent.GetComponent<RectTransform>();

		foreach(EventLinesRow row in eventContentsStock)
		{
			btnSkip.gameObject.SetActive(true);
			isSkip = false; // skip flag reset

			// "Send" rows use the self prefab and all other rows use the player prefab. Event rows
			// get no Selected callback.
			bool isCustomer = row._Type == "Send";

			ChatItemsRow item = Instantiate<ChatItemsRow>(isCustomer ? ChatItemsSelfRowPrefab : ChatItemsPlayerRowPrefab);
			item.EventLine = row;

			// Each event row appears after two seconds or on skip, whichever comes first. At 60
			// fps that is about 120 frames.
			float timeCount = 2;

			while(!isSkip && timeCount > 0)	// スキップされるまでの数秒
			{
				timeCount -= Time.deltaTime;
				yield return null;
			}

			item.GetComponent<RectTransform>().SetParent(contentsParent.GetComponent<RectTransform>());
			item.transform.localScale = Vector3.one;
			item.transform.localPosition = Vector3.zero;

			yield return null;

			_contentsParent.pivot = _contentsParent.sizeDelta.y < 0 ? Vector2.up : Vector2.zero;
		}

		btnSkip.gameObject.SetActive(false);

		yield return new WaitForSeconds(1);
		if(Finish != null) Finish();
	}

	/// <summary>
	/// Lines the selected.
	/// </summary>
	/// <param name="row">Row.</param>
	public void LineSelected(LinesRow row)
	{
		// Taps are ignored while playback has the album button disabled.
		if(btnAlbum.enabled == true)
		{
			SoundManager.PlaySE("system_ok");
			
			// The message value is read as an illustration ID. If no row matches, nothing opens,
			// but the sound has already played.
			IllustsRow illustsRow = Illusts.Instance.Rows.Find(i => i._IllustsID == int.Parse(row._MessageValue));

			if(illustsRow != null)
			{
				DefaultUI.ShowAlbum(illustsRow);
			}
		}
		
	}

	/// <summary>
	/// Raises the click skip event.
	/// </summary>
	public void OnClickSkip()
	{
		// Hiding the button means one press releases one row. The playback loop shows it again for
		// the next row.
		isSkip = true;
		btnSkip.gameObject.SetActive(false);
	}

	/// <summary>
	/// Raises the click album event.
	/// </summary>
	public void OnClickAlbum()
	{
		SoundManager.PlaySE("system_ok");
		DefaultUI.ShowAlbum(null);
	}
	
	/// <summary>
	/// Checks the completion.
	/// </summary>
	private void CheckCompletion()
	{
		// When the completion event is due, close is disabled and the queue is emptied. After one
		// second the effect plays and the popup is shown again.
		btnSkip.gameObject.SetActive(false);
		if(SystemManager.SpecialEventCheck(SystemManager.SpecialEvent.Complete) != SystemManager.SpecialEvent.None)
		{
			btnClose.enabled = false;
			btnClose.GetComponentsInChildren<Graphic>().ToList().ForEach(graphic => graphic.color = Color.gray);
			contentsStock.Clear();

			CoroutineCommon.CallWaitForSeconds(1, () => {
				DefaultUI.ShowSpecialEffect(SystemManager.SpecialEvent.Complete, null, () => {
					Show();
				});
			});
		}
	}
}
