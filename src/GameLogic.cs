/*
 * Runs the main table scene as a singleton MonoBehaviour. Each frame it counts down two timers
 * kept in the save data: one swaps the current customer, and the other places products on free
 * table areas, which the player taps to earn money. A customer change is a chain of curtain
 * transitions, a loading coroutine and Spine animation-complete callbacks, during which
 * IsCharacterChangeWait and IsEventModeWait gate Update, taps and product choice. Event customers
 * arrive by ticket, diamond or timer, and the tutorial drives these same methods through
 * ShowTutorial and FinishTutorial. Pausing stores a timestamp so that resume can fast-forward both
 * timers.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;
using System.Collections.Generic;
using Utilities;
using UnityEngine.UI;
using Utilities.SQ;
using Google2u;
using Spine.Unity;
using Spine;
using MiniJSON;
using LitJson;
using IgaworksUnityAOS;
using Adbrix = IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix;

/// <summary>
/// ゲーム進行
/// </summary>
public class GameLogic : MonoBehaviour {
	#region State

	/// <summary>
	/// 接客モード
	/// </summary>
	private enum CustomerMode {
		/// <summary>
		/// Normal is the only mode for which IsEventMode is false; the three event modes differ
		/// only in what ChangeCustomerStaging spends: a ticket, a diamond, or the timed
		/// special-event record.
		/// </summary>
		Normal,
		Event_Ticket,
		Event_Dia,
		Event_Timer,
	}

	/// <summary>
	/// Footerメニューのボタンインデックス
	/// </summary>
	private enum ButtonIndex {
		/// <summary>
		/// Each value is used as an index into uiButtons, so the inspector order of uiButtons has
		/// to follow this enum order.
		/// </summary>
		Settings,
		Dia,
		Chat,
		Phone,
		Sales,
		Movie,
	}
	#endregion

	[Header("Debug")]
	public GameObject debugPanel;

	[Header("BackGround")]
	public List<Transform> adventAreas = new List<Transform>();
	public Image imgSofa;

	[Header("Characters")]
	public GameObject charactersArea;
	public GameObject customerArea;

	/// <summary>
	/// Player skeleton; completion of its track 1 (exit) and track 2 (entry) animations advances
	/// the customer-change sequence through OnCompletePlayerAnimation.
	/// </summary>
	public SkeletonAnimation animeCharacter;

	/// <summary>
	/// Current customer row; ChangeCustomer replaces it before the new prefab is loaded, and
	/// IsEventCustomer compares it with the ID_9 row.
	/// </summary>
	Google2u.CustomersRow playCustomer;
	/// <summary>
	/// Reassigned each time SetCustomerCharacter instantiates a customer prefab, so it is only
	/// valid after that coroutine has loaded one.
	/// </summary>
	SkeletonAnimation animeCustomer;

	[Header("Effects")]
	public SkeletonAnimation animeEventEffect;
	public GameObject eventEffectFrame;

	[Header("UI")]
	public Header header;
	public Text txtCheer;
	public GameObject lineBadgeFrame;
	public Text txtLineBadgeValue;
	public GameObject ticketBadgeFrame;
	public Text txtTicketBadgeValue;
	/// <summary>
	/// Indexed with ButtonIndex casts throughout the class.
	/// </summary>
	public List<Button> uiButtons;
	[SerializeField]
	private GameObject prAppsParent;
	[SerializeField]
	private AppsItem prAppPrefab;

	[Header("Table")]
	public ProductItem ProductItemPrefab;

	/// <summary>
	/// Maps each table area index to true when the area is free and false when it holds a product;
	/// SetProductItem sets false and GetProduct sets true. Keys are 0 to the shop's _TableSize
	/// minus one.
	/// </summary>
	Dictionary<int, bool> areaIndexNode = new Dictionary<int, bool>();

	/// <summary>
	/// 携帯ブルブル演出中？
	/// </summary>
	bool isMovieAdVibeMode = false;

	/// <summary>
	/// レジューム完了？
	/// </summary>
	bool isResumeFinished = false;

	/// <summary>
	/// イベントモード中&イベントモード演出中？
	/// </summary>
	public bool IsEventModeWait = false;

	/// <summary>
	/// 接客モード
	/// </summary>
	CustomerMode customerMode = CustomerMode.Normal;

	/// <summary>
	/// キャラクター変更演出中？
	/// </summary>
	public bool IsCharacterChangeWait = false;

	/// <summary>
	/// 一時停止日時
	/// </summary>
	DateTime pausingDateTime = DateTime.MinValue;

	/// <summary>
	/// イベントモード中？
	/// </summary>
	bool IsEventMode {
		get {
			// Any of the three event modes counts, even before the event customer has finished
			// appearing.
			return customerMode != CustomerMode.Normal;
		}
	}

	bool IsEventCustomer {
		get {
			// True while the current customer is the ID_9 row, which ChangeCustomer assigns for
			// every event mode.
			return playCustomer.Equals (Customers.Instance.GetRow (Customers.rowIds.ID_9));
		}
	}

	/// <summary>
	/// GameLogicのインスタンスを返却
	/// </summary>
	/// <returns>GameLogicのインスタンス</returns>
	public static GameLogic Instance() {
		// Returns null until some GameLogic has run Awake, because the static field starts at its
		// default.
		return instance;
	}

	static GameLogic instance;

	#region Main

	/// <summary>
	/// インスタンス化
	/// </summary>
	void Awake() {

		// Assigned in Awake so that other components can reach this object through Instance() from
		// their own Start methods.
		instance = this;
	}

	/// <summary>
	/// 開始処理
	/// </summary>
	void Start() {

		//PurchaseManager init
		PurchaseManager.Instance.init((productId) => {
			// Purchase callback: maps the store product id to a purchase item, shows a message
			// containing its count, adds that many diamonds to the save, and refreshes the header
			// and any open DiaItems panel.
			var item = SystemManager.GetPurchaseItem(SystemManager.GetIdentifier(productId));
			var message = string.Format(Google2uStringLocalize.GetLocalize(Languages.rowIds.AddDiamond), item._Count);
			DefaultDialog.Instantiate (DialogStyle.OK, message).Show ();
			SystemManager.SaveData.AddDia(item._Count);
			header.UpdateState();
			var diaItems = FindObjectOfType<DiaItems> ();
			if (diaItems != null) {
				diaItems.UpdateDia ();
			}
		});

		DefaultUI.SetActiveFooter (true);
		// When the footer heart meter fills, the highest-priced product is placed up to three
		// times; heart taps go to HeartTap.
		DefaultUI.Footer.HeartMeterMaxEvent = HighPriceProductCall;
		DefaultUI.Footer.HeartTap = HeartTap;

		// Subscribed before the first animation starts so that exit and entry completions reach
		// the handler; track 0 loops the normal pose.
		animeCharacter.state.Complete += OnCompletePlayerAnimation;
		animeCharacter.state.SetAnimation (0, SystemManager.SaveData.PlayerAnimation(RuiAnimeState.Normal), true);

		// チュートリアル未了
		if (!TutorialManager.IsFinished ()) {
			// During the tutorial the Sales button stays visible so the Sales step can spotlight
			// it, while the other buttons stay disabled until the ShopUpgraded or Outro step
			// enables them again.
			uiButtons [(int)ButtonIndex.Sales].gameObject.SetActive (true);

			// チュートリアル開始
			ShowTutorial ();

			// 各種ボタン無効化
			EnableButtons (false);
			DefaultUI.Footer.EnableButtons (false);
		} else {
			// After the tutorial, the Sales button is shown only while a share bonus can still be
			// taken.
			uiButtons [(int)ButtonIndex.Sales].gameObject.SetActive (SystemManager.SaveData.IsShareBonus());

			ShowPRApps();

			// ログインボーナスチェック
			CheckLoginBonus ();
		}

		// バナー広告非表示
		SystemManager.ADF.hideBannerAd (1);

		// お店ステージ更新
		UpdateShopStage ();

		// ラインバッジ更新
		UpdateLineBadge ();

		// 急カメチケットバッジ更新
		UpdateEventTicketBadge ();

		// レジューム
		ResumeGameData ();

		// Runs last so the movie-event button appears after the resume sequence has started.
		CheckMovieEvent ();

		header.UpdateState();
	}

	void ShowPRApps()
	{
		// A timestamp is appended so every request URL differs. The panel is shown only when the
		// top-level is_show is "1"; each of the three failure callbacks hides it.
		SystemManager.NetworkConnection("https://apps.example/json/app_pr.json?ts=" + DateTime.Now.ToString("yyMMddhhmmss"), (www) => {
			Debug.Log(www.text);
			var json = Json.Deserialize(www.text) as IDictionary;
			if (json["is_show"] as string == "1") {
				prAppsParent.SetActive(true);
				// Old entries are destroyed before repopulating, so repeated calls do not stack
				// items.
				foreach (Transform child in prAppsParent.transform) {
					Destroy(child.gameObject);
				}
				// Uses the "Android" list only on Android and the "iOS" list on every other
				// platform, the editor included.
				var apps = json[Application.platform != RuntimePlatform.Android ? "iOS" : "Android"] as IList;
				foreach (IDictionary app in apps) {
					// An entry gets an item only if its own is_show is "1" and its title differs
					// from the fixed string.
					if (app["is_show"] as string == "1" && app["title"] as string != "キャバ嬢") {
						var prApp = Instantiate(prAppPrefab);
						prApp.appData = app;
						prApp.GetComponent<RectTransform>().SetParent(prAppsParent.transform);
						prApp.transform.localScale = Vector3.one;
						prApp.transform.localPosition = Vector3.zero;
					}
				}
			} else {
				prAppsParent.SetActive(false);
			}
		}, () => {
			prAppsParent.SetActive(false);
		}, (www) => {
			prAppsParent.SetActive(false);
		}, () => {
			prAppsParent.SetActive(false);
		});
	}

	/// <summary>
	/// 更新処理
	/// </summary>
	void Update() {

		// While a customer change or the login bonus is running, both timers freeze: no products
		// appear and the change timer cannot fire again mid-sequence.
		if (IsCharacterChangeWait)
			return;

		// チュートリアル
		if (TutorialManager.IsFinished ()) {
			// Normal play after the tutorial: both timers tick every frame.
			CustomerCall ();
			ProductsCall ();
		} else if (TutorialManager.IsGameTutorials () && TutorialManager.GetScene () == TutorialManager.Scene.MafieEvent && IsEventCustomer) {
			// While money is below 30000, the change timer is held at 0.5 and never reaches zero,
			// so the event customer stays. Example: the timer is at 0.49, is raised to 0.5, then
			// CustomerCall subtracts about 0.016 and leaves about 0.484.
			if (SystemManager.SaveData.Money < 30000 && SystemManager.SaveData.TableData.CustomerChangeTimeCount <= 0.5f) {
				SystemManager.SaveData.TableData.CustomerChangeTimeCount = 0.5f;
			}
			ProductsCall ();
			CustomerCall ();
		}
	}

	/// <summary>
	/// アプリ終了時
	/// </summary>
	void OnApplicationQuit() {

		// Writes the save data when the application quits.
		SystemManager.SetSaveData ();
	}

	/// <summary>
	/// ログインボーナスをチェック
	/// </summary>
	void CheckLoginBonus(Action completion = null) {

		// The save's login data decides whether a bonus is due.
		if (SystemManager.SaveData.LoginData.CheckLoginBonus ()) {
			
			// Blocks Update and heart taps while the reward UI is open; the close callback
			// releases the flag.
			IsCharacterChangeWait = true;

			// ログインボーナス報酬表示
			DefaultUI.ShowLoginBonus (() => {
				header.UpdateState();
				UpdateEventTicketBadge();
				DefaultUI.CloseMenus();
				IsCharacterChangeWait = false;
				// completion runs in both branches: after the bonus UI closes, or at once when no
				// bonus is due.
				if(completion != null)
					completion();
			});
		} else {
			if(completion != null)
				completion();
		}
	}

	/// <summary>
	/// 一時停止状態変更時
	/// </summary>
	/// <param name="pauseStatus">状態</param>
	void OnApplicationPause(bool pauseStatus) {

		// Resume branch. DateTime.MinValue means no pause has been recorded yet, so nothing is
		// fast-forwarded.
		if (!pauseStatus) {
			if (pausingDateTime != DateTime.MinValue) {
				var appPauseInterval = DateTime.Now - pausingDateTime;
				var seconds = (float)appPauseInterval.TotalSeconds;
				// The pause length is subtracted from the change timer, but the result has a
				// floor: 5 s if the timer was under 20, otherwise 20 s. Examples: 60 s left and a
				// 50 s pause gives 10, which is raised to 20. 12 s left and a 30 s pause gives
				// -18, which is raised to 5.
				var nextSeconds = SystemManager.SaveData.TableData.CustomerChangeTimeCount - seconds;

                if(SystemManager.SaveData.TableData.CustomerChangeTimeCount < 20.0f)
                {
                    SystemManager.SaveData.TableData.CustomerChangeTimeCount = (nextSeconds < 5.0f) ? 5.0f : nextSeconds;
                }
                else
                {
                    SystemManager.SaveData.TableData.CustomerChangeTimeCount = (nextSeconds < 20.0f) ? 20.0f : nextSeconds;
                }

				// Product placement is caught up using the full pause length.
				ProductsCall ((float)appPauseInterval.TotalSeconds);
			}

			// After the tutorial, the login bonus is checked first; buttons, ad views and the
			// movie event are restored only once it is done.
			if(TutorialManager.IsFinished())
				CheckLoginBonus(() => {
					uiButtons [(int)ButtonIndex.Sales].gameObject.SetActive (SystemManager.SaveData.IsShareBonus ());
					DefaultUI.IsActiveAMoAdHeader (true,true);
					DefaultUI.IsActiveAMoAdNatural (true);
					CheckMovieEvent ();
				});

		} else {
			// Records when the pause began and saves immediately, since the app may not return.
			pausingDateTime = DateTime.Now;
			SystemManager.SetSaveData ();
			if(TutorialManager.IsFinished()) {
				DefaultUI.IsActiveAMoAdHeader (false,false);
				DefaultUI.IsActiveAMoAdNatural (false);
			}
		}
	}

	/// <summary>
	/// Buttonの有効化/無効化
	/// </summary>
	void EnableButtons(bool isEnable) {

		// Disabling also tints each button grey through its Graphic, and enabling restores white.
		uiButtons.ForEach(button => {
			button.enabled = isEnable;
			button.GetComponent<Graphic> ().color = isEnable ? Color.white : Color.grey;
		});
	}

	/// <summary>
	/// Buttonの有効化/無効化
	/// </summary>
	/// <param name="index">ボタンのインデックス</param>
	void EnableButton(bool isEnable, ButtonIndex index) {

		// Same as EnableButtons but for the single button at the ButtonIndex position.
		uiButtons[(int)index].enabled = isEnable;
		uiButtons[(int)index].GetComponent<Graphic>().color = isEnable ? Color.white : Color.grey;
	}

	#endregion

	#region BackGround
	void UpdateSofa() {
		// Loads the sofa sprite for the current ShopID from the "sprites" bundle; the sprite is
		// left unchanged if the bundle is not loaded or an error is reported.
		string error = string.Empty;
		var bundle = AssetBundles.AssetBundleManager.GetLoadedAssetBundle ("sprites",out error);
		if (bundle != null && string.IsNullOrEmpty (error)) {
			imgSofa.sprite = bundle.m_AssetBundle.LoadAsset<Sprite> ("Assets/Hostesses/Resources/Sprites/Shops/Sofas/ID_" + SystemManager.SaveData.ShopID + ".png");
		}
	}

	public void UpdateShopStage() {

		UpdateSofa ();

		// 改装しても商品が置かれている席はそのまま、新しい席だけを空きにする
		Enumerable.Range (0, SystemManager.SaveData.CurrentShop()._TableSize).ToList ().ForEach (value => {
			if (!areaIndexNode.ContainsKey (value)) areaIndexNode.Add (value, true);
		});
	}

	#endregion

	#region Customer

	/// <summary>
	/// ゲームレジューム
	/// </summary>
	void ResumeGameData() {

		// Cleared so that SetProductItem, while restoring, does not add the saved items again or
		// play sounds.
		isResumeFinished = false;
		// Restores the customer stored in the save.
		playCustomer = SystemManager.SaveData.TableData.CustomerData();

		// 商品のロード後
		Action provisional = () => {

			// 商品
			SystemManager.SaveData.TableData.TableItems.ForEach(item => {
				SetProductItem(item.AreaIndex, Products.Instance.Rows.Find(row => row._ProductID == item.ProductID));
			});
		};

		StartCoroutine (SetCustomerCharacter (0.1f, provisional, () => {

			// From here on, new products are recorded in the save. An event customer also gets its
			// BGM and looping effect back.
			isResumeFinished = true;

			if(IsEventCustomer) {
				SoundManager.PlayBGM("table_event",0.9f);
				eventEffectFrame.SetActive(true);
				animeEventEffect.gameObject.SetActive(true);
				animeEventEffect.state.SetAnimation(0, "effect", true);
			}

			DefaultUI.CurtainOpen(1, () => {
				DefaultUI.IsActiveAMoAdNatural(true);
			});

			// アニメーション開始
			animeCustomer.state.SetAnimation(0, "animation", true);
			
			if(TutorialManager.IsFinished () ) {
				// The interstitial ad is shown only after the tutorial is finished.
				SystemManager.AMoAd_ShowInterstitialAd(10);
			}

		}));
	}

	/// <summary>
	/// お客さんキャラロード
	/// </summary>
	IEnumerator SetCustomerCharacter(float wait = 0.1f, Action provisional = null, Action completion = null) {

		// A black overlay covers the old customer's removal and the new one's loading.
		DefaultUI.SetActiveBlack (true);

		// Only the first child of customerArea is destroyed as the previous customer.
		if (customerArea.transform.childCount > 0) {
			var child = customerArea.transform.GetChild (0);
			Destroy (child.gameObject);
		}

		// The heart meter starts over for every customer.
		DefaultUI.Footer.HeartMeterReset();

		// The prefab named by the row's _Object is loaded asynchronously from Resources/Customers,
		// polling once per frame end until it is done.
		var request = Resources.LoadAsync<GameObject> ("Customers/" + playCustomer._Object);
		while (!request.isDone) {
			yield return new WaitForEndOfFrame();
		}

		// The sofa is refreshed here so that a shop change shows up with the next customer.
		UpdateSofa ();

		var customer = Instantiate(request.asset) as GameObject;
		customer.transform.SetParent(customerArea.transform);
		customer.transform.localScale = Vector3.one;
		customer.transform.localPosition = Vector3.zero;
		animeCustomer = customer.GetComponent<SkeletonAnimation>();

		// provisional runs once animeCustomer points at the new skeleton, before the wait.
		if (provisional != null)
			provisional ();

		// Keeps the overlay up for wait seconds: 0.1 on resume, 1 on a customer change.
		yield return new WaitForSeconds (wait);
		DefaultUI.SetActiveBlack (false);

		if(completion != null)
			completion();
	}

	/// <summary>
	/// お客さんを変更
	/// </summary>
	void ChangeCustomer(CustomerMode cm) {
		

		// Setting IsCharacterChangeWait stops Update until the sequence releases it.
		customerMode = cm;
		IsCharacterChangeWait = true;

		// If the event customer is already present, the exit animation is skipped and the track-1
		// handler is called directly to start staging. Otherwise the player's exit runs on track
		// 1, and its completion starts staging.
		if (IsEventCustomer) {
			OnCompletePlayerAnimation (animeCharacter.state, 1, 0);
		} else {

			DefaultUI.ChangeCall (() => {

				// In event modes the outgoing customer keeps its current animation rather than
				// switching to "wait".
				if (!IsEventMode) {
					animeCustomer.state.ClearTracks ();
					animeCustomer.state.SetAnimation (0, "wait");
				}

				animeCharacter.state.ClearTracks ();
				animeCharacter.state.SetAnimation (1, SystemManager.SaveData.PlayerAnimation (RuiAnimeState.Out));
			});
		}

        // The next customer is chosen now, before staging loads it. Normal mode picks at random
        // among appearing customers, excluding the current one when more than one is available;
        // event modes always use ID_9.
        if (customerMode == CustomerMode.Normal)
        {
			var appearCustomers = SystemManager.SaveData.AppearanceCustomers ();
			if (appearCustomers.Count > 1) {
				// Ordering by Guid.NewGuid shuffles the list, so First() is a random pick.
				playCustomer = appearCustomers.FindAll (obj => obj._CustomerID != playCustomer._CustomerID).OrderBy (i => Guid.NewGuid()).First();
			} else {
				playCustomer = appearCustomers.First();
			}
		}
        else
        {
			playCustomer = Customers.Instance.GetRow (Customers.rowIds.ID_9);
		}
	}

	/// <summary>
	/// キャラクターキャラクター変更演出
	/// </summary>
	void ChangeCustomerStaging() {

		// The sequence runs: close curtain, load the customer with a 1 s overlay, clear the table,
		// then charge for and open the event.
		DefaultUI.IsActiveAMoAdNatural (false);

		Action action = () => {

			StartCoroutine(SetCustomerCharacter(1, () => {
				
				// オブジェクトの削除
				adventAreas.ForEach(area => {
					
					for (int i = area.childCount - 1; i >= 0; i--) {
						Destroy(area.GetChild(i).gameObject);
					}
				});

				areaIndexNode.Clear ();

				Enumerable.Range (0, SystemManager.SaveData.CurrentShop()._TableSize).ToList ().ForEach (value => {
					areaIndexNode.Add (value, true);
				});

				// In event modes IsEventModeWait makes RandomSetProduct draw from the new
				// customer's list, and one product is placed per table slot. IsCharacterChangeWait
				// is still true here, so SetProductItem neither saves these items nor plays
				// sounds.
				if(IsEventMode) {
					IsEventModeWait = true;
					for (int i = 0; i < SystemManager.SaveData.CurrentShop()._TableSize; i++) {
						RandomSetProduct ();
					}
				} else {
					animeCustomer.state.ClearTracks ();
					animeCustomer.state.SetAnimation (0, "wait");
				}

				// Leaving an event: if the effect frame is showing, the normal BGM comes back and
				// the effect is hidden.
				if(eventEffectFrame.activeSelf) {
					SoundManager.PlayBGM ("table");
					eventEffectFrame.SetActive(false);
					animeEventEffect.state.ClearTracks ();
					animeEventEffect.gameObject.SetActive (false);
				}

			}, () => {

				animeCharacter.state.ClearTracks ();
				// Stores the new customer in the save's table data.
				SystemManager.SaveData.TableData.ResetCustomer (playCustomer);

				// Shared ending for event modes: normal pose, the customer's "start" animation
				// (left to FinishTutorial in MafieEvent), then, once the curtain is open, event
				// BGM and either the tutorial or the OnCompleteEventStart hook that clears the
				// wait flags.
				Action eventFinish = () => {
					animeCharacter.state.SetAnimation (0, SystemManager.SaveData.PlayerAnimation (RuiAnimeState.Normal), true);
					animeCustomer.state.ClearTracks ();
					if (TutorialManager.GetScene () != TutorialManager.Scene.MafieEvent) {
						animeCustomer.state.SetAnimation (0, "start", false);
					}
					DefaultUI.CurtainOpen (1, () => {
						SoundManager.PlayBGM ("table_event", 0.9f);
						if (TutorialManager.GetScene () == TutorialManager.Scene.MafieEvent) {
							ShowTutorial ();
						} else {
							DefaultUI.IsActiveAMoAdNatural (true);
							animeCustomer.state.Complete += OnCompleteEventStart;
						}
					});
				};

				// Each event mode spends its own resource before the shared ending; the timer mode
				// also shows a message first.
				switch (customerMode) {
				case CustomerMode.Event_Dia:
					SystemManager.SaveData.Dia--;
					header.UpdateState ();
					eventFinish ();
					break;
				case CustomerMode.Event_Ticket:
					SystemManager.SaveData.EventTicket--;
					UpdateEventTicketBadge ();
					eventFinish ();
					break;
				case CustomerMode.Event_Timer:
					SystemManager.SaveData.PlayCustomerSpecialEvent ();
					// The special-effect camera depth is raised while the message shows and set to
					// 91 when it closes.
					DefaultUI.CameraSPEffect.depth = 88f;
					DefaultUI.MessageText (Google2uStringLocalize.GetLocalize (Languages.rowIds.KajitaComming), () => {
						DefaultUI.CloseTutorial ();
						DefaultUI.CameraSPEffect.depth = 91f;
						eventFinish ();
					}, true);
					break;
				default:
					// Normal mode: if an anniversary applies, characters are hidden and it plays;
					// otherwise the entry animation runs on track 2, and its completion clears
					// IsCharacterChangeWait.
					var specialEvent = CheckSpecialEvent ();
					if (specialEvent != SystemManager.SpecialEvent.Noting) {
						charactersArea.SetActive (false);
						StartCoroutine (PlaySpecialEvent (specialEvent, () => {
							DefaultUI.IsActiveAMoAdNatural (true);
						}));
					} else {
						animeCharacter.state.SetAnimation (2, SystemManager.SaveData.PlayerAnimation (RuiAnimeState.In), false);
						DefaultUI.CurtainOpen (1, () => {
							DefaultUI.IsActiveAMoAdNatural (true);
						});
					}
					break;
				}

			}));
		};

		DefaultUI.CurtainClose (1, action);
	}
		
	/// <summary>
	/// Character(Player)アニメーション終了
	/// </summary>
	void OnCompletePlayerAnimation (Spine.AnimationState state, int trackIndex, int loopCount) {
		
		// Track 1 ends with the player's exit and starts staging. Track 2 ends with the entry: the
		// normal loop resumes, and in normal mode the wait flag is released and the customer
		// loops. Completions on track 0 fall through.
		switch (trackIndex) {
			case 1: // キャラの退場
				ChangeCustomerStaging ();
				break;

			case 2:	//	キャラの入場
				animeCharacter.state.ClearTracks ();
				animeCharacter.state.SetAnimation (0, SystemManager.SaveData.PlayerAnimation (RuiAnimeState.Normal), true);
				if (!IsEventMode) {
					IsCharacterChangeWait = false;
					animeCustomer.state.ClearTracks();
					animeCustomer.state.SetAnimation (0, "animation",true);
				}
				// In the tutorial, each completed entry advances to the next tutorial scene.
				if (TutorialManager.IsGameTutorials ()) {
					TutorialManager.NextScene ();
					ShowTutorial ();
				}
				break;
		}
	}

	/// <summary>
	/// 月の黒猫登場アニメーション終了
	/// </summary>
	void OnCompleteEventStart(Spine.AnimationState state, int trackIndex, int loopCount) {
		// Fires on the customer's first completed animation after subscribing (its "start"). It
		// releases both wait flags and unsubscribes, so it runs once per event.
		IsEventModeWait = false;
		IsCharacterChangeWait = false;

		animeCustomer.state.Complete -= this.OnCompleteEventStart;
		animeCustomer.state.SetAnimation (0,"animation",true);

		eventEffectFrame.SetActive (true);
		animeEventEffect.gameObject.SetActive (true);
		animeEventEffect.state.SetAnimation(0, "effect", true);
	}

	#region 記念日

	SystemManager.SpecialEvent CheckSpecialEvent() {

		// The two money targets are checked in order and the first one available wins. The result
		// is Noting, which is distinct from the None value SpecialEventCheck returns, when neither
		// applies.
		if (SystemManager.SpecialEventCheck (SystemManager.SpecialEvent.TargetAmount_100000000) != SystemManager.SpecialEvent.None) {
			return SystemManager.SpecialEvent.TargetAmount_100000000;
		}
		if (SystemManager.SpecialEventCheck (SystemManager.SpecialEvent.TargetAmount_300000000) != SystemManager.SpecialEvent.None) {
			return SystemManager.SpecialEvent.TargetAmount_300000000;
		}

		return SystemManager.SpecialEvent.Noting;
	}

	System.Collections.IEnumerator PlaySpecialEvent(SystemManager.SpecialEvent specialEvent, Action Finish) {

		// The enum value is also used as the illustration id, so SpecialEvent numbering must match
		// illustration ids.
		var illustID = (int)specialEvent;

		DefaultUI.SetActiveBlack (false);
		// Waits until all menus are closed before showing anything.
		while (DefaultUI.IsOpenMenus) {
			yield return null;
		}

		DefaultUI.IsActiveAMoAdNatural (false);
		// Unlocks the illustration marked New and adds a line entry under "Event"; the badge is
		// refreshed later in the close action.
		SystemManager.SaveData.UnlockIllust (illustID, IllustState.New);
		SystemManager.SaveData.LineData.SetItem ("Event", illustID);

		// The first callback opens the curtain for the effect. The second closes it, restores the
		// characters with the entry animation (whose end releases the wait flag), then reopens
		// after 0.5 s and calls Finish.
		DefaultUI.ShowSpecialEffect (specialEvent, () => {
			DefaultUI.CurtainOpen (1, null);
		}, () => {
			Action action = () => {
				charactersArea.SetActive (true);
				animeCharacter.state.SetAnimation (2, SystemManager.SaveData.PlayerAnimation (RuiAnimeState.In), false);
				UpdateLineBadge ();
				CoroutineCommon.CallWaitForSeconds (0.5f, () => {
					DefaultUI.CurtainOpen (1, () => {
						if (Finish != null)
							Finish ();
					});
				});
			};
			DefaultUI.CurtainClose (1, action);
		});
	}

	#endregion
		
	/// <summary>
	/// お客さん呼び処理
	/// </summary>
	void CustomerCall() {
		// Counts down every frame. Once it reaches zero, ChangeCustomer sets
		// IsCharacterChangeWait, which stops Update from calling this again mid-change.
		SystemManager.SaveData.TableData.CustomerChangeTimeCount -= Time.deltaTime;

		if (SystemManager.SaveData.TableData.CustomerChangeTimeCount <= 0) {
			// A timed special event is used when available, but a normal customer comes instead
			// while the phone vibration is active.
			if (SystemManager.SaveData.CanCustomerSpecialEvent()) {

				// isMovieAdVibeModeがtrueの場合はイベント発生イベント起床時にタイマーを初期化
				if (isMovieAdVibeMode) {
					ChangeCustomer (CustomerMode.Normal);
				} else {
					ChangeCustomer (CustomerMode.Event_Timer);
				}
			} else {
				ChangeCustomer (CustomerMode.Normal);
			}
		}
	}

	void HighPriceProductCall() {

		// Linear search for the highest current selling price among the current customer's
		// products; ties keep the earlier row.
		Google2u.ProductsRow highPriceProduct = null;
		SystemManager.SaveData.EnableNowCustomerProducts().ForEach(row => {
			if(highPriceProduct != null) {
				if(highPriceProduct.GetCurrentSellingPrice() < row.GetCurrentSellingPrice()) {
					highPriceProduct = row;
				}
			} else {
				highPriceProduct = row;
			}
		});

		// Three SetProduct calls fill up to three free areas; any call after the table is full
		// does nothing.
		for (int i = 0; i < 3; i++) {
			SetProduct (highPriceProduct);
		}
	}


	void HeartTap () {

		// Taps are ignored during a customer change.
		if (IsCharacterChangeWait) {
			return;
		}

		// The tutorial moves on after a short delay.
		if (TutorialManager.GetScene () == TutorialManager.Scene.HeartTap) {
			TutorialManager.NextScene ();
			CoroutineCommon.CallWaitForSeconds (0.5f, () => {
				Instance ().ShowTutorial ();
			});
		}

		int randomRange = 0;
		var specialEvent = SystemManager.SpecialEvent.Noting;

		// Only customers ID_4 to ID_7 have an anniversary; any other customer leaves specialEvent
		// as Noting. Random.Range with int arguments excludes the maximum, so a roll of 1 has a 1
		// in 10, 15, 20 or 30 chance.
		switch (playCustomer._CustomerID) {
            // キャバ嬢記念日
            case (int)Customers.rowIds.ID_4:
    			specialEvent = SystemManager.SpecialEvent.Customer_Hostess;
                randomRange = UnityEngine.Random.Range(0, 10);
                break;
            // ホスト記念日
            case (int)Customers.rowIds.ID_5:
    			specialEvent = SystemManager.SpecialEvent.Customer_Host;
                randomRange = UnityEngine.Random.Range(0, 15);
                break;
            // 老紳士記念日
            case (int)Customers.rowIds.ID_6:
				specialEvent = SystemManager.SpecialEvent.Customer_Nice;
                randomRange = UnityEngine.Random.Range(0, 20);
                break;
            // 金持ち記念日
            case (int)Customers.rowIds.ID_7:
				specialEvent = SystemManager.SpecialEvent.Customer_Rich;
                randomRange = UnityEngine.Random.Range(0, 30);
                break;
		}

		// The effect shows only if SpecialEventCheck does not return None and the roll is exactly
		// 1.
		if (SystemManager.SpecialEventCheck (specialEvent) != SystemManager.SpecialEvent.None) {
			if (randomRange == 1) {
	            DefaultUI.ShowSpecialEffect(specialEvent);
			}
		}
	}

    #endregion

    #region Products

    /// <summary>
    /// Offline catch-up with a fixed 9.5 s interval. If the pause covers the time remaining, one
    /// product is placed plus one more per full 9.5 s, stopping once no area is free, and the timer
    /// becomes 9.5 minus the remainder. Example: 3 s left and a 25 s pause leaves 22, so 1 + 2 = 3
    /// products are placed and the timer becomes 9.5 - 3 = 6.5.
    /// </summary>
    void ProductsCall(float seconds) {
        if (seconds >= SystemManager.SaveData.TableData.ProductCallTimeCount)
        {
            seconds -= SystemManager.SaveData.TableData.ProductCallTimeCount;
            var count = 1 + (int)(seconds / 9.5f);
            for(int i = 0; i < count; i++) {
                RandomSetProduct ();
				if(!areaIndexNode.ContainsValue (true))
					break;
            }
			SystemManager.SaveData.TableData.ProductCallTimeCount = 9.5f - seconds % 9.5f;
        }
        else
            SystemManager.SaveData.TableData.ProductCallTimeCount -= seconds;
    }

	/// <summary>
	/// 商品呼び処理
	/// </summary>
	void ProductsCall() {
		
		// Per-frame countdown; at zero it resets to the customer's ProductCallTime and places a
		// single product.
		SystemManager.SaveData.TableData.ProductCallTimeCount -= Time.deltaTime;

		if (SystemManager.SaveData.TableData.ProductCallTimeCount <= 0) {
			SystemManager.SaveData.TableData.ProductCallTimeCount = playCustomer.ProductCallTime ();
			RandomSetProduct();
		}
	}

	/// <summary>
	/// 商品をランダムにセット
	/// </summary>
	void RandomSetProduct() {

		// Outside the event staging wait, products come from the current customer's enabled list.
		// During staging they come from the list for playCustomer, which is already the event row.
		// An empty list places nothing.
		if (!IsEventModeWait) {
			

			// お客さんが変わる前は、今いるお客さんで計算
			// 通常時・イベント時（お客さんが変わる前の演出中）	
			var products = SystemManager.SaveData.EnableNowCustomerProducts ();
			if (products.Count > 0) {
				SetProduct (products.OrderBy (i => Guid.NewGuid()).First());
			}
		} else {
			// イベントモードで、お姫様が変わった後の演出であれば
			// 霜月のリストから計算
            var products = SystemManager.SaveData.EnableProducts(playCustomer);
            if (products.Count > 0) {
                SetProduct (products.OrderBy (i => Guid.NewGuid()).First());
			}
		}
	}

	/// <summary>
	/// 特定の商品をセット
	/// </summary>
	/// <param name="product">商品データ</param>
	void SetProduct(Google2u.ProductsRow product) {

		// Uses the first free area in dictionary enumeration order; if none is free, the product
		// is dropped.
		if (areaIndexNode.ContainsValue (true)) {
			var areaIndex = areaIndexNode.First (arg => arg.Value).Key;
			SetProductItem (areaIndex, product);
		}
	}

	/// <summary>
	/// 商品をセット
	/// </summary>
	/// <param name="areaIndex">エリアインデックス</param>
	/// <param name="product">商品データ</param>
	void SetProductItem(int areaIndex, Google2u.ProductsRow product) {

		// The area is marked occupied before the item exists; the item's selected callback is
		// GetProduct, so a tap frees the area again.
		areaIndexNode [areaIndex] = false;
		var area = adventAreas [areaIndex];
		var item = Instantiate (ProductItemPrefab);
		item.product = product;
		item.areaIndex = areaIndex;
		item.selected = GetProduct;

		item.GetComponent<RectTransform> ().SetParent (area);
		item.transform.localPosition = Vector3.zero;
		item.transform.localScale = Vector3.one;

		// Only after resume and outside a customer change is the item saved (unless the same area
		// and product are already listed) and the sounds played.
		if (isResumeFinished && !IsCharacterChangeWait) {
			// 商品の追加
			var exist = SystemManager.SaveData.TableData.TableItems.Exists (tableItem => tableItem.AreaIndex == areaIndex && tableItem.ProductID == product._ProductID);
			if (!exist) {
				SystemManager.SaveData.TableData.TableItems.Add (new TableItem{ ProductID = product._ProductID, AreaIndex = areaIndex });
			}

			// 商品のアドベントSE
			SoundManager.PlaySE ("table_product_advent",0);

			// イベントカウンターを取る際のSE
			if (product.Equals (Products.Instance.GetRow (Products.rowIds.ID_11))) {
				SoundManager.PlaySE ("table_cheer",0);
				txtCheer.transform.localPosition = new Vector2 (1500, 500);
				iTween.MoveTo(txtCheer.gameObject, iTween.Hash("x", -1500, "islocal", true, "time", 1f, "easetype", iTween.EaseType.linear));
			}
		}

	}

	/// <summary>
	/// 特定の商品を取得
	/// </summary>
	/// <param name="areaIndex">エリアインデックス</param>
	void GetProduct(int areaIndex, Google2u.ProductsRow product) {

		// Frees the area, removes the first saved item at that index, and adds the product's
		// current selling price to Money.
		areaIndexNode [areaIndex] = true;

		var tableItem = SystemManager.SaveData.TableData.TableItems.Find (item => item.AreaIndex == areaIndex);
		SystemManager.SaveData.TableData.TableItems.Remove (tableItem);

		// 商品を取るときのSE
		SoundManager.PlaySE ("table_product_get",0);

		SystemManager.SaveData.Money += product.GetCurrentSellingPrice ();
		header.UpdateState();

		// In the GameIntro scene, the first product taken advances the tutorial.
		if (TutorialManager.GetScene () == TutorialManager.Scene.GameIntro) {
			TutorialManager.NextScene ();
			CoroutineCommon.CallWaitForSeconds (0.5f, () => {
				Instance ().ShowTutorial ();
			});
		}
	}

	/// <summary>
	/// ラインバッジのアップデート
	/// </summary>
	public void UpdateLineBadge() {
		// The badge shows only for a positive count; "D" formats a plain integer.
		var count = SystemManager.SaveData.LineData.BadgeCount ();
		if (count > 0) {
			lineBadgeFrame.SetActive (true);
			txtLineBadgeValue.text = count.ToString ("D");
		} else {
			lineBadgeFrame.SetActive (false);
		}
	}

	/// <summary>
	/// 急カメチケットバッジのアップデート
	/// </summary>
	public void UpdateEventTicketBadge() {
		// Same rule as the line badge, using the ticket count.
		var ticket = SystemManager.SaveData.EventTicket;
		if (ticket > 0) {
			ticketBadgeFrame.SetActive (true);
			txtTicketBadgeValue.text = ticket.ToString ("D");
		} else {
			ticketBadgeFrame.SetActive (false);
		}
	}
	#endregion

	#region UI Button Event

	/// <summary>
	/// Header設定アイコンが押された
	/// </summary>
	public void OnClickSettings() {
		SoundManager.PlaySE ("system_ok", 0);
		DefaultUI.ShowSettings ();
	}

	/// <summary>
	/// Header所持ダイアがクリックされました
	/// </summary>
	public void OnClickDiaItems() {
		SoundManager.PlaySE ("system_ok", 0);
		DefaultUI.ShowDiaItems ();
	}

	/// <summary>
	/// Footerチャットアイコンが押された
	/// </summary>
	public void OnClickChat() {
		SoundManager.PlaySE ("system_ok", 0);
		DefaultUI.ShowChat ();
		// The badge is refreshed right after the chat opens.
		UpdateLineBadge ();
	}

	/// <summary>
	/// Footer携帯アイコンが押された
	/// </summary>
	public void OnClickPhone() {

		// Ignored while a customer change is running.
		if (IsCharacterChangeWait) {
			return;
		}

		SoundManager.PlaySE ("system_ok", 0);
			
		var isTutorial = TutorialManager.GetScene () == TutorialManager.Scene.Phone;
		// Style choice: in the tutorial, no buttons; with tickets, YesNo; without, NoYes. The text
		// shows the ticket count with thousands separators.
		var dialog = DefaultDialog.Instantiate (!isTutorial ? (SystemManager.SaveData.EventTicket > 0 ? DialogStyle.YesNo : DialogStyle.NoYes) : DialogStyle.Nothing, string.Format (@"<size=52>" + Google2uStringLocalize.GetLocalize( Languages.rowIds.KajitaCalling ) + "\n</size><size=40>"+Google2uStringLocalize.GetLocalize(Languages.rowIds.CanCallTimes)+"\n"+ Google2uStringLocalize.GetLocalize( Languages.rowIds.After ) +"</size>" + string.Format ("<size=54> {0} </size>", SystemManager.SaveData.EventTicket.ToString("#,0")) + "<size=40>" + Google2uStringLocalize.GetLocalize( Languages.rowIds.Time ) + "</size>"));

		// In the tutorial, the phone button is disabled and the scene advances, with no charge.
		if (isTutorial) {
			EnableButton (false, ButtonIndex.Phone);
			DefaultUI.CloseTutorial ();
			DefaultUI.ResetSpotlightUI ();
			TutorialManager.NextScene ();
		} else { 
			// EventTiketがない場合はダイアボタンを表示
			dialog.SetButtonEvent (() => {
				var dialog2 = DefaultDialog.Instantiate (DialogStyle.YesNo,
					string.Format (@"<size=52>" + Google2uStringLocalize.GetLocalize( Languages.rowIds.KajitaCallingDiamond ) + "\n</size><size=40>"+Google2uStringLocalize.GetLocalize(Languages.rowIds.CanCallTimes)+"\n"+ Google2uStringLocalize.GetLocalize( Languages.rowIds.After ) +"</size>" + string.Format ("<size=54> {0} </size>", SystemManager.SaveData.Dia.ToString("#,0")) + "<size=40>" + Google2uStringLocalize.GetLocalize( Languages.rowIds.Time ) + "</size>"));
				dialog2.SetButtonYes(string.Empty, () => {
					if(SystemManager.SaveData.Dia > 0)
						ChangeCustomer (CustomerMode.Event_Dia);
					else
						DefaultDialog.Instantiate(DialogStyle.OK,Google2uStringLocalize.GetLocalize(Languages.rowIds.NoDiamonds)).SetButtonYes(string.Empty, DefaultUI.ShowDiaItems).Show();
				});
				dialog2.Show();
			});
		}

		// Yes uses a ticket if one is held; with none, it offers the same diamond call.
		dialog.SetButtonYes (string.Empty, () => {
			if(SystemManager.SaveData.EventTicket > 0)
				ChangeCustomer (CustomerMode.Event_Ticket);
			else {
				var dialog3 = DefaultDialog.Instantiate (DialogStyle.YesNo, "<size=52>" + Google2uStringLocalize.GetLocalize( Languages.rowIds.NoItems ) + "\n" + Google2uStringLocalize.GetLocalize( Languages.rowIds.CallUsingOneDIamond ) + "\n" + Google2uStringLocalize.GetLocalize( Languages.rowIds.KajitaCalling ) + "\n</size><size=40>"+Google2uStringLocalize.GetLocalize(Languages.rowIds.CanCallTimes)+"\n"+ Google2uStringLocalize.GetLocalize( Languages.rowIds.After ) +"</size>" + string.Format ("<size=54> {0} </size>", SystemManager.SaveData.Dia.ToString("#,0")) + "<size=40>" + Google2uStringLocalize.GetLocalize( Languages.rowIds.Time ) + "</size>");
				dialog3.SetButtonYes(string.Empty, () => {
					if(SystemManager.SaveData.Dia > 0)
						ChangeCustomer (CustomerMode.Event_Dia);
					else
						DefaultDialog.Instantiate(DialogStyle.OK,Google2uStringLocalize.GetLocalize(Languages.rowIds.NoDiamonds)).SetButtonYes(string.Empty, DefaultUI.ShowDiaItems).Show();
				});
				dialog3.Show();
			}
		});
		dialog.Show ();
	}


	/// <summary>
	/// Footer宣伝アイコンが押された
	/// </summary>
	public void OnClickShare() {

		// In the Sales tutorial scene, the spotlight and overlay are removed before the dialog
		// opens.
		if (TutorialManager.GetScene () == TutorialManager.Scene.Sales) {
			DefaultUI.ResetSpotlightUI ();
			DefaultUI.SetActiveBlack (false);
		}

		SoundManager.PlaySE ("system_ok", 0);

		DefaultDialog dialog = DefaultDialog.Instantiate (DialogStyle.Share, "<size=52>" + Google2uStringLocalize.GetLocalize( Languages.rowIds.TutorialWaiterMessage1 ) + "\n</size><size=40>" + Google2uStringLocalize.GetLocalize( Languages.rowIds.TutorialWaiterMessage2 ) + "</size>");
		dialog.shareItems.ShareText = Google2uStringLocalize.GetLocalize (Languages.rowIds.AppDescLink);
		// On success a share event is reported to both platform plugins; if the bonus is still
		// available, it is granted and the Sales button hidden. The tutorial advances whether or
		// not sharing succeeded.
		dialog.ShareCompletion = (isSucceeded, type) => {
			if (isSucceeded) {
                Adbrix.retention("share", type.ToString("G"));
				AdBrixPluginIOS.RetentionWithParam("share", type.ToString("G"));
				if (SystemManager.SaveData.IsShareBonus ()) {
					uiButtons [(int)ButtonIndex.Sales].gameObject.SetActive (false);
					SystemManager.SaveData.TakeShareBonus ();
					UpdateEventTicketBadge ();
				}
			}

			if (TutorialManager.GetScene () == TutorialManager.Scene.Sales) {
				TutorialManager.NextScene ();
				ShowTutorial ();
			}
		};
		// In the Sales scene, pressing Yes also advances the tutorial.
		if (TutorialManager.GetScene () == TutorialManager.Scene.Sales) {
			dialog.SetButtonYes (string.Empty, () => {
				TutorialManager.NextScene ();
				ShowTutorial ();
			});
		}
		dialog.Show ();

	}

	/// <summary>
	/// 急カメイベントに到達時の共通処理
	/// </summary>
	void MovieSuccess () {

		// Reward for a fully watched movie: the event is recorded, the Movie button hidden, and
		// one ticket added.
		SystemManager.SaveData.PlayMovieEvent ();
		uiButtons [(int)ButtonIndex.Movie].gameObject.SetActive (false);
		SystemManager.SaveData.EventTicket++;
		DefaultDialog.Instantiate (DialogStyle.OK, Google2uStringLocalize.GetLocalize (Languages.rowIds.MoveReward)).Show ();
		UpdateEventTicketBadge ();
	}

	/// <summary>
	/// 携帯ブルブル演出終了
	/// </summary>
	void PhoneShakeFinished() {
		// Stops the shake tween and resets the rotation. Clearing isMovieAdVibeMode lets
		// CustomerCall choose timed events again.
		if (uiButtons [(int)ButtonIndex.Movie].GetComponent<iTween> () != null) {
			uiButtons [(int)ButtonIndex.Movie].GetComponent<iTween> ().enabled = false;
			uiButtons [(int)ButtonIndex.Movie].transform.localRotation = Quaternion.identity;
		}
		isMovieAdVibeMode = false;

		SoundManager.StopLoopSE();
	}

	/// <summary>
	/// 急きょカメラに美女が来訪した演出を表示するか
	/// </summary>
	void CheckMovieEvent () {

		// 急カメチケットボタン出現
		if (SystemManager.SaveData.CanMovieEvent()) {
			// After 1 s the Movie button appears. If vibration is allowed, it is recorded and the
			// button shakes for 10 s with a looping sound; iTween then calls PhoneShakeFinished by
			// name on this GameObject.
			CoroutineCommon.CallWaitForSeconds (1.0f, () => {
				uiButtons [(int)ButtonIndex.Movie].gameObject.SetActive (true);

				isMovieAdVibeMode = SystemManager.SaveData.CanMovieVibration ();
				if (isMovieAdVibeMode) {
					SystemManager.SaveData.PlayMovieVibration ();
					iTween.ShakeRotation (uiButtons [(int)ButtonIndex.Movie].gameObject, iTween.Hash ("z", 10, "time", 10, "oncomplete", "PhoneShakeFinished", "oncompletetarget", gameObject));
					SoundManager.PlayLoopSE ("phone_vibration");
				}
			});
		} else {
			// With no movie event available, the vibration flag is cleared right away.
			isMovieAdVibeMode = false;
		}
	}

	/// <summary>
	/// 急カメラシアターに招待ボタンクリック時
	/// </summary>
	public void OnClickMovieAd() {

		// Shaking stops as soon as the button is pressed, whatever the player chooses next.
		PhoneShakeFinished ();

		DefaultUI.MessageText(Google2uStringLocalize.GetLocalize( Languages.rowIds.MovieMessageTitle ), () => {

			DefaultUI.CloseTutorial();
			var dialog = DefaultDialog.Instantiate (DialogStyle.YesNo, Google2uStringLocalize.GetLocalize (Languages.rowIds.MovieMessage));
			dialog.SetButtonYes (Google2uStringLocalize.GetLocalize (Languages.rowIds.MovieWatch), () => {
				Adbrix.retention("play_movie_ad");
				AdBrixPluginIOS.Retention("play_movie_ad");
				// The reward is given only for the FinishedPlaying status; every other status is
				// ignored.
				SystemManager.AdfurikunMovieAdStart (status => {
					switch (status) {
						case AdfurikunMovieRewardUtility.ADF_MovieStatus.FinishedPlaying:
							MovieSuccess ();
							break;
					}
				});
			});			
			// 今回はキャンセル
			// ダイアログを閉じるだけ
			dialog.SetButtonNo (Google2uStringLocalize.GetLocalize (Languages.rowIds.MoveClose), null);
			dialog.Show ();

		}, true);
	}

    #endregion

    /// <summary>
    /// チュートリアル
    /// </summary>
    public void ShowTutorial () {

		// Each scene does its own setup, then DefaultUI shows the tutorial with FinishTutorial as
		// its close callback. Completed returns without showing anything.
		DefaultUI.ResetSpotlightUI ();

		switch (TutorialManager.GetScene()) {
		case TutorialManager.Scene.GameIntro:
			// An empty RectTransform object serves as the spotlight target for the intro.
			var dummyArea = new GameObject ("DummyArea", new Type[]{typeof(RectTransform)});
			DefaultUI.SpotlightUI (dummyArea, string.Empty, true, true);
			Adbrix.retention("tutorial-start");
			AdBrixPluginIOS.Retention("tutorial-start");
			Adbrix.firstTimeExperience("tutorial-start");
			AdBrixPluginIOS.FirstTimeExperience("tutorial-start");
			break;
		case TutorialManager.Scene.Heart:
			DefaultUI.Footer.EnableButton (true, 2);
			break;
		case TutorialManager.Scene.HeartTap:
			DefaultUI.Footer.EnableButton (true, 2);
			break;
		case TutorialManager.Scene.AppealUpIntro:
			DefaultUI.CloseMenus ();
			break;
		case TutorialManager.Scene.Customers:
			DefaultUI.CloseMenus ();
			DefaultUI.ShowCustomer ();
			break;
		case TutorialManager.Scene.Menu:
			DefaultUI.CloseMenus ();
			DefaultUI.ShowProductMenu ();
			break;
		case TutorialManager.Scene.ShopUpgraded:
			DefaultUI.SetActiveBlack (false);
			EnableButtons (true);
			break;
		case TutorialManager.Scene.Sales:
			DefaultUI.CloseMenus ();
			break;
		case TutorialManager.Scene.Completed:
			Adbrix.retention("tutorial-complete");
			AdBrixPluginIOS.Retention("tutorial-complete");
			Adbrix.firstTimeExperience("tutorial-complete");
			AdBrixPluginIOS.FirstTimeExperience("tutorial-complete");
			return;
		}
		DefaultUI.ShowTutorial (FinishTutorial);
    }

    /// <summary>
    /// チュートリアル終了時
    /// </summary>
    void FinishTutorial () {
		// Runs when a tutorial message closes. Each scene performs its step; scenes without a
		// case, and some with one, advance and show the next tutorial at once.
		switch (TutorialManager.GetScene()) {
		case TutorialManager.Scene.GameIntro:
			DefaultUI.ResetSpotlightUI ();
			// One product is placed so FindObjectOfType has a ProductItem to spotlight, then two
			// more are added.
			RandomSetProduct ();
			DefaultUI.CloseTutorial ();
			DefaultUI.SpotlightUI(FindObjectOfType<ProductItem>().gameObject, Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.TutorialMerchandiseFinger), false, false);
			RandomSetProduct ();
			RandomSetProduct ();
			break;
		case TutorialManager.Scene.Heart:
			DefaultUI.SpotlightUI(DefaultUI.Footer.menuButtons[2].gameObject, Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.TapHeart), true, true);
			DefaultUI.CloseTutorial ();
			break;
		case TutorialManager.Scene.HeartTap:
			DefaultUI.SpotlightUI(DefaultUI.Footer.menuButtons[2].gameObject, Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.HitHeartRepeatedly), true, true);
			DefaultUI.CloseTutorial ();
			break;
		case TutorialManager.Scene.EffectHeart:
			DefaultUI.Footer.EnableButtons (false);
			TutorialManager.NextScene ();
			ShowTutorial ();
			break;
		case TutorialManager.Scene.Phone:
			EnableButton (true, ButtonIndex.Phone);
			SystemManager.SaveData.EventTicket++;
			UpdateEventTicketBadge ();
			DefaultUI.SpotlightUI(uiButtons[(int)ButtonIndex.Phone].gameObject, Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.TapPhone), false, true);
			break;
		case TutorialManager.Scene.MafieEvent:
			DefaultUI.CloseTutorial ();
			DefaultUI.IsActiveAMoAdNatural (true); 
			animeCustomer.state.SetAnimation (0,"start");
			animeCustomer.state.Complete += OnCompleteEventStart;
			break;
		case TutorialManager.Scene.AppealUpIntro:
			DefaultUI.SpotlightUI (DefaultUI.Footer.gameObject, string.Empty, true, true);
			DefaultUI.Footer.EnableButton (true, 3);
			DefaultUI.SpotlightUI(DefaultUI.Footer.menuButtons[3].gameObject, Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.TapHere), true, true);
			break;
		case TutorialManager.Scene.AppealUping:
			DefaultUI.Footer.EnableButtons (false);
			DefaultUI.CloseTutorial ();
			DefaultUI.SetActiveBlack (true);

			// Each list-based step finds a fixed row by id (item 1, customer 2, product 3, shop 2,
			// product 1), spotlights it and disables its Animator.
			var item1 = FindObjectsOfType<ShoppingItemRow> ().ToList ().Find (item => item.Item._ItemID == 1);
			DefaultUI.SpotlightUI (item1.gameObject, Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.TapHere), false, false);
			item1.GetComponent<Animator> ().enabled = false;

			FindObjectOfType<ShoppingItems> ().Show ();
			break;
		case TutorialManager.Scene.AppealUped:
			DefaultUI.CloseTutorial ();
			DefaultUI.CloseMenus ();
			DefaultUI.ShowChat ();
			TutorialManager.NextScene ();
			break;
		case TutorialManager.Scene.Customers:
			DefaultUI.CloseTutorial ();
			DefaultUI.SetActiveBlack (true);
			var item2 = FindObjectsOfType<CustomerItemsRow> ().ToList ().Find (item => item.Customer._CustomerID == 2);
			DefaultUI.SpotlightUI (item2.gameObject, Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.TapHere), false, false);
			item2.GetComponent<Animator> ().enabled = false;
			FindObjectOfType<CustomerItems> ().Show ();
			break;
		case TutorialManager.Scene.CustomerDetail:
			DefaultUI.CloseTutorial ();
			var item3 = FindObjectOfType<CustomerDetail> ().GetComponentsInChildren<ProductMenuItemsRow> ().ToList ().Find (item => item.Product._ProductID == 3);
			DefaultUI.SpotlightUI (item3.gameObject, Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.GetMerchandise), true, true);
			// The detail step advances on its own after 1.5 s.
			CoroutineCommon.CallWaitForSeconds (1.5f, () => {
				TutorialManager.NextScene ();
				ShowTutorial ();
			});
			break;
		case TutorialManager.Scene.Menu:
			DefaultUI.CloseTutorial ();
			DefaultUI.SetActiveBlack (true);
			var item4 = FindObjectsOfType<ProductMenuItemsRow> ().ToList ().Find (item => item.Product._ProductID == 3);
			DefaultUI.SpotlightUI (item4.gameObject, Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.TapHere), false, false);
			item4.GetComponent<Animator> ().enabled = false;
			FindObjectOfType<ProductMenuItems> ().Show ();
			break;
		case TutorialManager.Scene.NextCustomer:
			DefaultUI.CloseMenus ();
			DefaultUI.CloseTutorial ();
			ChangeCustomer (CustomerMode.Normal);
			break;
		case TutorialManager.Scene.Shops:
			DefaultUI.SpotlightUI (DefaultUI.Footer.gameObject, string.Empty, true, true);
			DefaultUI.Footer.EnableButton (true, 4);
			DefaultUI.SpotlightUI (DefaultUI.Footer.menuButtons[4].gameObject, Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.TapHere) + "　　", true, true);
			break;
		case TutorialManager.Scene.ShopUpgrade:
			DefaultUI.CloseTutorial ();
			DefaultUI.SetActiveBlack (true);
			var item5 = FindObjectsOfType<ShopItemRow> ().ToList ().Find (item => item.shop._ShopID == 2);
			DefaultUI.SpotlightUI (item5.gameObject, Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.TapHere),true, false);
			item5.GetComponent<Animator> ().enabled = false;
			FindObjectOfType<ShopItems> ().Show ();
			break;
		case TutorialManager.Scene.Sales:
			EnableButton (true, ButtonIndex.Sales);
			DefaultUI.SpotlightUI(uiButtons[(int)ButtonIndex.Sales].gameObject, Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.TapHere), false, true);
			DefaultUI.CloseTutorial ();
			DefaultUI.SetActiveBlack (true);
			break;
		case TutorialManager.Scene.ProductUpgrade:
					DefaultUI.ShowProductMenu ();
					DefaultUI.CloseTutorial ();
					DefaultUI.SetActiveBlack (true);
					// The product rows are searched one frame after ShowProductMenu opens the
					// menu.
					CoroutineCommon.CallWaitForOneFrame (() => {
						var item = FindObjectsOfType<ProductMenuItemsRow> ().ToList ().Find (row => row.Product._ProductID == 1);
						DefaultUI.SpotlightUI (item.gameObject, Google2uStringLocalize.GetLocalize (Google2u.Languages.rowIds.TapHere), false, false);
						item.GetComponent<Animator> ().enabled = false;
						FindObjectOfType<ProductMenuItems> ().Show ();
					});
				break;
		case TutorialManager.Scene.Outro:
			// Marks the tutorial Completed, reloads the "game" scene, and re-enables the ad panel
			// and all buttons.
			TutorialManager.SetScene (TutorialManager.Scene.Completed);

			DefaultUI.CloseTutorial ();
			FadeManager.LoadLevel ("game", 0.8f);
			DefaultUI.AmoAdPanel.SetActive (true);
			DefaultUI.CloseMenus ();
			DefaultUI.Footer.EnableButtons (true);
			EnableButtons (true);
			break;
		default:
			TutorialManager.NextScene ();
			ShowTutorial ();
			break;
		}
    }

	public void OnClickDebugButton(int index) {

		// Debug actions: 0 hides the panel, 1 fills the table, 2 acts like the change timer
		// expiring, 3 forces a timed event, 4 skips the tutorial, and 5 deletes all PlayerPrefs,
		// reinitialises the save and loads "init".
		switch (index) {
		case 0:
			debugPanel.gameObject.SetActive (false);
			break;
		case 1:
			for (int i = 0; i < SystemManager.SaveData.CurrentShop()._TableSize; i++) {
				RandomSetProduct ();
			}
			break;
		case 2:
			if (SystemManager.SaveData.CanCustomerSpecialEvent ()) {
				// isMovieAdVibeModeがtrueの場合はイベント発生イベント
				if (isMovieAdVibeMode) {
					ChangeCustomer (CustomerMode.Normal);
				} else {
					ChangeCustomer (CustomerMode.Event_Timer);
				}
			} else {
				ChangeCustomer (CustomerMode.Normal);
			}
			break;
		case 3:
			ChangeCustomer (CustomerMode.Event_Timer);
			break;
		case 4:
			TutorialManager.SetScene (TutorialManager.Scene.Completed);
			FadeManager.LoadLevel ("game", 1);
			DefaultUI.Footer.EnableButtons (true);
			EnableButtons (true);
			break;
		case 5:
			PlayerPrefs.DeleteAll ();
			SystemManager.SaveData.Initialize ();
			Application.LoadLevel ("init");
			break;
		}
	}
}
