/*
 * Covers the screen with a black texture while switching scenes. The static LoadLevel call starts
 * a coroutine on the single instance that raises the overlay's alpha from 0 to 1, loads the scene,
 * lowers the alpha back to 0 and then runs an optional callback. OnGUI reads the shared fadeAlpha
 * and isFading fields each frame, so it draws only while that coroutine is running.
 */
using UnityEngine;
using System.Collections;

public class FadeManager : SingletonMonoBehaviour<FadeManager>
{
    //フェードインアウトで描画するテクスチャ
    public Texture2D blackTexture;
    // フェード中の透明度
    private float fadeAlpha;
    // 処理中であるかのフラグ
    private bool isFading;

    // デリゲート
    Utilities.VoidDelegate completionDelegate;

    /// <summary>
    /// 処理中であるか
    /// </summary>
    public static bool IsFading { get { return Instance.isFading; } }

    void OnGUI()
    {
        // Drawing stops as soon as the coroutine clears the flag, so an alpha left slightly above
        // 0 by the last fade-out step is never shown.
        if ( !isFading ) { return; }

        // 不透明度を更新
        GUI.color = new Color( 0, 0, 0, fadeAlpha );
        // 画面サイズまで引き伸ばして描画
        GUI.DrawTexture( new Rect( 0, 0, Screen.width, Screen.height ), blackTexture );
    }

    /// <summary>
    /// 画面遷移を呼ぶ
    /// </summary>
    /// <param name="scene"> シーン名 </param>
    /// <param name="interval"> 遷移間隔 </param>
    public static void LoadLevel( string scene, float interval = 1.0f, Utilities.VoidDelegate completion = null  )
    {
        // Requests made while a transition is running are dropped, callback included, so only one
        // coroutine ever writes fadeAlpha.
        if ( !Instance.isFading  )
        { 
            Instance.completionDelegate = completion;
            Instance.StartCoroutine(Instance.TransScene(scene, interval));
        }
    }

    /// <summary>
    /// シーン遷移用コルーチン  
    /// 
    /// 指定した時間かけて不透明度を上げる（暗くする）
    /// Applicationクラスのメソッドを使い、シーンを切り替え
    /// 指定した時間かけて不透明度を下げる（明るくする）
    /// </summary>
    /// <param name="scene"> シーン名 </param>
    /// <param name="interval"> 遷移間隔 </param>
    /// <returns></returns>
    private IEnumerator TransScene( string scene, float interval )
    {
        // 処理中であることを設定
        isFading = true;

        float time = 0f;
        // The <= lets the last pass reach full alpha. With interval 1 and frames of 0.25 s, alpha
        // goes 0, 0.25, 0.5, 0.75, 1.
        while ( time <= interval )
        {
            // 不透明度を更新する
            fadeAlpha = Mathf.Lerp(0f,1f,time/interval);

            time += Time.deltaTime;
            yield return null;
        }
     
        //シーンを切り替える
        if (Application.HasProLicense())
        {
            AsyncOperation ao = Application.LoadLevelAsync(scene);
            if (ao != null)
            {
                ao.priority = 0;
                // Waits one frame per check until the asynchronous load is done, so the fade-out
                // starts only after the new scene is in place.
                while (!ao.isDone)
                {
                    yield return null;
                }
            }
        }
        else
        {
            Application.LoadLevel(scene);
        }

        // タイマーリセット
        time = 0f;

        while(time <= interval) {
            // 不透明度を更新する
            fadeAlpha = Mathf.Lerp(1f,0f,time/interval);

            time += Time.deltaTime;
            yield return null;
        }

        // 処理が終了したことを設定
        isFading = false;

        if (completionDelegate != null) { completionDelegate(); }

    }

}
