/*
 * Runs the startup download. When SystemManager's init handler fires, it waits for Unity's cache,
 * sets up the asset bundle manager from a platform-specific directory, and then downloads the
 * manifest bundles with a progress meter. On success it loads each product's sprite and the
 * current shop's sofa sprite from the sprites bundle, hides the loading bar and calls
 * LoadingCompletion. On failure it shows a retry dialog that starts the download again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections;
using AssetBundles;

public class InitLoader : MonoBehaviour {

public Action LoadingCompletion;
public Image imgLoading;			// ローディングバー
public Image imgMeter;				// メーター

/// <summary>
/// Awake this instance.
/// </summary>
	void Awake()
	{
		// Initialize removes itself from the handler, so raising InitHandler again doesn't start a
		// second load.
		SystemManager.InitHandler += Initialize;
	}

/// <summary>
/// Initialize this instance.
/// </summary>
	void Initialize()
	{

		SystemManager.InitHandler -= Initialize;

		StartCoroutine(_Initialize());
	}

/// <summary>
/// Initializes the asset bundle manager.
/// </summary>
/// <returns>The initialize.</returns>
	protected IEnumerator _Initialize()
	{
		// Bundles can't be cached until Caching is ready, so this polls once per frame.
		while(!Caching.ready)
        {
			yield return null;
		}

		AssetBundleManager.SetSourceAssetBundleDirectory("/AssetBundles/"+Utility.GetPlatformName()+"/");

		// Initialize AssetBundleManifest which loads the AssetBundleManifest object.
		var request = AssetBundleManager.Initialize ();
		// A null request means there is no manifest load to wait for.
		if (request != null) {
			yield return StartCoroutine(request);
		}
		imgLoading.gameObject.SetActive(true);

		LoadingAssetBundles();
	}

/// <summary>
/// Loadings the asset bundles.
/// </summary>
	private void LoadingAssetBundles()
	{
		// アセットバンドルの取得を最新から（サーバー上から）行う
		AssetBundleManager.SetSourceAssetBundleURL("https://assets.example/AssetBundles/");

		imgMeter.fillAmount = 0;
		AssetBundleManager.LoadingManifestAssetBundles(
			// 進捗
			(float value) => 
			{
        		imgMeter.fillAmount = value;
          	},
			// 成功
			() =>
			{
		        StartCoroutine(_LoadingAssetBundles());
			},
			// 失敗
			() =>
			{
				// Retry calls this method again, which registers the same callbacks and restarts
				// the meter from zero.
				imgMeter.fillAmount = 0;

				// アセットバンドルの取得に失敗したので
				// モーダル画面表示用カメラの深度を上げる。
				DefaultUI.CameraSPEffect.depth = 88;
				SystemManager.ShowNetWorkErrorDialog(
					"初期データのダウンロードに失敗しました。\n" +
					"ネットワーク環境を確認して" + 
					"\n【リトライ】を押してください。",
					() =>	// リトライボタン押下時
					{
						LoadingAssetBundles();

						// この処理自体がモーダル画面表示用カメラの深度を上げた時点で、
						// 深度が下がっているからもうリトライボタンは押せないって
						// いう処理。
						DefaultUI.CameraSPEffect.depth = 91;
					},
					null	// キャンセルボタン押下時
				);
			}
		);
	}

/// <summary>
/// Loadings the asset bundles.
/// </summary>
/// <returns>The asset bundles.</returns>
	private IEnumerator _LoadingAssetBundles()
	{
		imgMeter.fillAmount = 0.98f;		// スプライトアトラス読み込みでプログレスバーが止まらないように。

		string error = string.Empty;
		LoadedAssetBundle assets = null;
		// Polls each frame until the sprites bundle is returned; the error is checked only after
		// that.
		while(assets == null)
		{
			assets = AssetBundleManager.GetLoadedAssetBundle("sprites", out error);
			yield return null;
		}

		if (assets != null && string.IsNullOrEmpty(error))
		{
			// スプライトアトラスを読み込み
			foreach(Google2u.ProductsRow row in Google2u.Products.Instance.Rows)
			{
				// Product sprites load one at a time, each named by its product ID.
				AssetBundleRequest productRequest = assets.m_AssetBundle.LoadAssetAsync<Sprite>("assets/hostesses/resources/sprites/products/id_" + row._ProductID + ".png");
				yield return productRequest;
			}
			imgMeter.fillAmount = 1;

			// 現在選択中のお店のソファ画像を読み込み	
			AssetBundleRequest sofaRequest = assets.m_AssetBundle.LoadAssetAsync<Sprite>("Assets/Hostesses/Resources/Sprites/Shops/Sofas/ID_" + SystemManager.SaveData.ShopID + ".png");
			yield return sofaRequest;
		}

		yield return new WaitForEndOfFrame();

		// The meter is filled and the bar hidden even when the sprites bundle reported an error.
		imgMeter.fillAmount = 1;
		imgLoading.gameObject.SetActive(false);

		yield return new WaitForEndOfFrame();

		if(LoadingCompletion != null)
		{
			LoadingCompletion();
		}
	}
}
