/*
 * Decides what happens after startup assets finish loading. On SystemManager's init signal it
 * sends an analytics event, sets up install-reward tracking on Android, and gives InitLoader a
 * completion callback. That callback loads sounds and then routes the player. Finished tutorials
 * go through the information and tips screens into the game scene. The intro tutorial resets save
 * data and loads the intro scene. The game tutorial resets save data and loads the game scene
 * directly.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

using IgaworksUnityAOS;
using jp.co.CAReward_Ack;

/// <summary>
/// InitLogic
/// </summary>
public class InitLogic : MonoBehaviour {

public InitLoader initLoader;

/// <summary>
/// Awake this instance.
/// </summary>
	void Awake()
	{
		SystemManager.InitHandler += Initialize;
	}

/// <summary>
/// Initialize this instance.
/// </summary>
	private void Initialize()
	{
		IgaworksUnityPluginAOS.Adbrix.retention("initialize" );
		AdBrixPluginIOS.Retention("initialize");
		
		// Removing the handler here means a repeated init signal doesn't register tracking or the
		// completion callback twice.
		SystemManager.InitHandler -= Initialize;

		// CAREWARD Analyticsセットアップ
		if (Application.platform == RuntimePlatform.Android)
			CARewardAnalyticsSetUp();

		// ローディング終了後の処理を登録をして、
		// アセットバンドルの読み込み開始。
		initLoader.LoadingCompletion = () =>
		{
			IgaworksUnityPluginAOS.Adbrix.retention("assets-downloaded" );
			AdBrixPluginIOS.Retention("assets-downloaded");

			SystemManager.ADF.hideBannerAd(1);

			// Routing waits until SoundManager finishes loading, so every branch can play sounds.
			SoundManager.Loading(() =>
			{
				if (TutorialManager.IsFinished() == true)
				{
					DefaultUI.AmoAdPanel.SetActive(true);
					ShowInformation();
					SoundManager.PlayBGM("table");
				}
				else
				{
					DefaultUI.AmoAdPanel.SetActive(false);
					// If the tutorial is unfinished but is neither the intro nor the game
					// tutorial, this callback loads no scene.
					if (TutorialManager.IsIntroTutorials() == true)
					{
						IgaworksUnityPluginAOS.Adbrix.firstTimeExperience("initialize" );
						AdBrixPluginIOS.FirstTimeExperience("initialize");

						// セーブ時のチュートリアルフラグを折る前に初期フラグを設定（初回限定動作であったり）
						SystemManager.SaveData.Initialize();

						TutorialManager.SetScene(TutorialManager.Scene.Introduction);
						DefaultUI.SetActiveFooter(false);
						Application.LoadLevel("intro");
					}
					else if (TutorialManager.IsGameTutorials() == true)
					{
						SystemManager.SaveData.Initialize();

						TutorialManager.SetScene(TutorialManager.Scene.GameIntro);
						SoundManager.PlayBGM("table");

						StartCoroutine(LoadingGameScene());
						DefaultUI.SetActiveFooter(true);
					}
				}
			});
		};
	}

/// <summary>
/// Shows the information.
/// </summary>
	void ShowInformation()
	{
		// The modal camera depth is raised while information and tips show. Finish sets it back to
		// 91 after starting the game scene load.
		DefaultUI.CameraSPEffect.depth = 88;
		DefaultUI.SetActiveFooter(false);

		System.Action Finish = () => {
			StartCoroutine(LoadingGameScene());
			DefaultUI.SetActiveFooter(true);
			DefaultUI.CameraSPEffect.depth = 91;
		};

		// When allowed, information comes before tips. Either way, tips end by calling Finish.
		if(SystemManager.CanShowInformation() == true)
		{
			DefaultUI.ShowInformation(true, () =>
			{
				DefaultUI.ShowTips(Finish);
			});
		}
		else
		{
			DefaultUI.ShowTips(Finish);
		}
	}

/// <summary>
/// Loadings the scene.
/// </summary>
/// <returns>The scene.</returns>
	IEnumerator LoadingGameScene()
	{
		yield return Application.LoadLevelAsync("game");
	}

	/// <summary>
	/// CAREWARD Analyticsセットアップ処理
	/// </summary>
	private void CARewardAnalyticsSetUp ()
	{
		// Androidに自分のアプリケーションのコンテキストを取得。
		AndroidJavaClass jcUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		// The current Android activity supplies the application context and the launch intent that
		// notifyAppLaunch receives.
		AndroidJavaObject joActivity = jcUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		// アプリケーションのコンテキストとインテントを取得
		AndroidJavaObject joContext = joActivity.Call<AndroidJavaObject>("getApplicationContext");
		AndroidJavaObject joIntent  = joActivity.Call<AndroidJavaObject>("getIntent");

		// パブリッシャーの情報を入力
		AndroidJavaClass jcCARCtrl = new AndroidJavaClass("jp.co.CAReward_Ack.CARController");
		jcCARCtrl.SetStatic<string> ("appkey", "YOUR_CAREWARD_APP_KEY");		// CA Rewardより指定した、広告主識別子
		jcCARCtrl.SetStatic<string> ("cid",    "YOUR_CAREWARD_CID");		// CA Rewardより指定した、広告主管理チャネル
		jcCARCtrl.SetStatic<string> ("pid",    "1");			// CA Reward より指定した、広告主管理掲載識別子
		jcCARCtrl.SetStatic<bool> ("mcwait", false);			// 再マーク防止管理の初回時間
		jcCARCtrl.SetStatic<int> ("nor", 1);					// 再マーク防止管理の間隔時間
		jcCARCtrl.SetStatic<string> ("cpi", "1");				// リワード付与管理（ポイント付与可能実行可能回数）

		// 広告主アプリケーションに対しインストールリワード付与をチェックする。
		jcCARCtrl.CallStatic ("notifyAppLaunch", joContext, joIntent);
	}
}
