/*
 * Builds a singleton audio component that owns one looping music source, one looping effect source
 * and a pool of one-shot effect sources, and fills three name-keyed clip tables from asset bundles
 * that are already loaded. Loading must run after the instance exists and before any play call,
 * because every play call only looks names up in these tables. A music change sets a fade flag
 * that Update polls each frame; when the volume reaches zero it stops, restores the saved volume
 * and starts the queued track. Volumes and on/off switches are read from and written to
 * PlayerPrefs, so they persist between sessions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Utilities;
using System.Linq;

public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
	#region const

	/// <summary>
	/// At most this many pool sources may play the same clip at once; a further request is dropped,
	/// not queued.
	/// </summary>
	private const int MaxDuplicateSESize = 3;

	// BGM・SEVolume保存用のキー
	const string KeyBGM = "SoundVolume_BGM";
	const string KeySE = "SoundVolume_SE";

	// サウンド再生アセットパス
	const string BGM_PATH = "Sounds/BGM";
	const string SE_PATH = "Sounds/SE";
	const string LoopSE_PATH = "Sounds/LoopSE";

    public const float BGM_FADE_SPEED_RATE_HIGH = 0.9f;
    public const float BGM_FADE_SPEED_RATE_LOW = 0.3f;

    // 初期ボリューム
    const float DefaultBGMVolume = 0.5f;
	const float DefaultSEVolume = 0.8f;

	// セットするSEAudioSourceの数
	const int SE_SOURCE_NUM = 10;
	#endregion

	#region private member variables

	string _nextBGMName;
	string _nextSEName;

	private float _bgmFadeSpeedRate = BGM_FADE_SPEED_RATE_HIGH;
	private bool _isFadeOut = false;

	private AudioSource _bgmSource;					// BGM再生用

	private List< AudioSource > _seSourceList;		// SE再生用

	private AudioSource _loopSeSource;				// ループSE再生用

	// BGMデータDIC
	private Dictionary< string, AudioClip > _bgmDic;

	//SEデータDIC
	private Dictionary< string, AudioClip > _seDic;

	//LoopSeデータDIC
	private Dictionary< string, AudioClip > _loopSeDic;

	#endregion

	#region MonoBehaviour functions

	//初期化
	protected override void Awake()
	{
		base.Awake();

		gameObject.AddComponent< AudioListener >();

		// BGM・SEをそれぞれ１個以上セットするためにコンポーネント追加
		for( int i = 0; i < SE_SOURCE_NUM + 2; ++i )
		{
			// Adds SE_SOURCE_NUM + 2 sources, 12 in all: index 0 becomes music, index 1 the loop
			// effect, and the remaining 10 form the pool.
			gameObject.AddComponent< AudioSource >();
		}	

		AudioSource[] sources = GetComponents< AudioSource >();

		_seSourceList = new List< AudioSource >();

		for( int i = 0; i < sources.Length; ++i )
		{
			// 共通設定項目（ 0レベルIndent ）
			sources[ i ].playOnAwake = false;

			// BGM 項目設定(１つ目のid是BGM、２つ目是LOOPSE)
			if( i == 0 )
			{
				sources[ i ].loop = true;
				_bgmSource = sources[ i ];
				// The fade in Update lowers this volume, so afterwards it is restored from the
				// same key rather than from a cached field.
				_bgmSource.volume = PlayerPrefs.GetFloat( KeyBGM, DefaultBGMVolume );
			}
			else if (i == 1)
			{
				sources [i].loop = true;
				_loopSeSource = sources [i];
				_loopSeSource.volume = PlayerPrefs.GetFloat (KeySE, DefaultSEVolume);
			}
			else
			{
				// SE 項目設定
				_seSourceList.Add( sources[ i ] );
				sources[ i ].volume = PlayerPrefs.GetFloat( KeySE, DefaultSEVolume );
			}
		}

		_bgmDic = new Dictionary< string, AudioClip >();

		_seDic = new Dictionary< string, AudioClip >();

		_loopSeDic = new Dictionary<string, AudioClip>();
	}

	#region SoundLoading

	public static void Loading(VoidDelegate complete = null)
	{
		if (Instance != null)
		{
			// Receives the error text from each bundle lookup and is reused for all three; a
			// bundle is read only when it is non-null and this string comes back empty.
			string loadError = string.Empty;
			// BGM
			var bgmAbObj = AssetBundles.AssetBundleManager.GetLoadedAssetBundle("sounds/bgm", out loadError);
			if (bgmAbObj != null && string.IsNullOrEmpty(loadError))
			{
				bgmAbObj.m_AssetBundle.LoadAllAssets<AudioClip>().ToList().ForEach(bgm =>
					{
						// Indexer assignment means a duplicate clip name keeps the last clip
						// instead of throwing, and calling Loading again refreshes the tables.
						Instance._bgmDic[bgm.name] = bgm;
					});
			}

			// SE
			var seAbObj = AssetBundles.AssetBundleManager.GetLoadedAssetBundle("sounds/se", out loadError);
			if (seAbObj != null && string.IsNullOrEmpty(loadError))
			{
				seAbObj.m_AssetBundle.LoadAllAssets<AudioClip>().ToList().ForEach(se =>
					{
						Instance._seDic[se.name] = se;
					});
			}

			// LoopSE
			var loopSeAbObj = AssetBundles.AssetBundleManager.GetLoadedAssetBundle("sounds/loopse", out loadError);
			if (loopSeAbObj != null && string.IsNullOrEmpty(loadError))
			{
				loopSeAbObj.m_AssetBundle.LoadAllAssets<AudioClip>().ToList().ForEach(loop =>
					{
						Instance._loopSeDic[loop.name] = loop;
					});
			}

			if (complete != null)
			{
				// Runs even when some or all bundles were skipped; it does not run when Instance
				// is null.
				complete();
			}
		}
	}
	#endregion
	#region SE
	public static void PlaySE(string seName, float delay = 0.0f)
	{
		if (Instance != null && Instance._seDic != null && IsSoundOn())
		{
			if (!Instance._seDic.ContainsKey(seName))
			{
				Debug.Log(seName + "という名前のSEがありません");
				return;
			}

			// The name is checked now, but the source is picked after the delay, so the overlap
			// limit counts whatever is playing at that moment.
			Instance.StartCoroutine(Instance.DelayPlaySE(seName, delay));
		}
	}

	private IEnumerator DelayPlaySE(string nextName, float delay)
	{
		yield return new WaitForSeconds(delay);

		int playCount = 0;
		string name = _seDic[nextName].name;
		foreach (var seSource in _seSourceList)
		{
			// Idle sources are skipped by the short-circuit before their clip is read, so a
			// never-used source with no clip is not touched.
			if (seSource.isPlaying && seSource.clip.name == name)
			{
				playCount++;
			}
		}

		// Example: if 3 sources already play the same clip, playCount is 3 and nothing plays; it
		// is also dropped when all 10 sources are busy, since the loop finds no free one.
		if (playCount < MaxDuplicateSESize)
		{
			foreach (var seSource in _seSourceList)
			{
				if (!seSource.isPlaying)
				{
					seSource.clip = _seDic[nextName];
					seSource.Play();
					break;
				}
			}
		}
		yield return null;
	}

	public static void AllStopSE()
	{
		if (Instance != null)
		{
			foreach (var seSource in Instance._seSourceList)
			{
				if (seSource.isPlaying)
				{
					seSource.Stop();
				}
			}
		}
	}

	#endregion

	#region LoopSE

	public static void PlayLoopSE(string loopSEName)
	{
		if (Instance != null)
		{
			if (!Instance._loopSeDic.ContainsKey(loopSEName))
			{
				Debug.Log(loopSEName + "という名前のLoopSEがありません");
				return;
			}

			if (Instance._loopSeSource.isPlaying)
			{
				// If the same loop is already playing it continues without restarting; a different
				// one replaces it at once, with no fade.
				if(Instance._loopSeSource.clip.name != loopSEName)
				{
					Instance._loopSeSource.clip = Instance._loopSeDic[loopSEName];
					Instance._loopSeSource.Play();
				}
			}
			else
			{
				Instance._loopSeSource.clip = Instance._loopSeDic[loopSEName];
				Instance._loopSeSource.Play();
			}
		}
	}

	public static void StopLoopSE()
	{
		if( Instance != null 
            && Instance._loopSeSource != null)
		{ 
			Instance._loopSeSource.Stop();
		}
	}
	#endregion

	#region BGM

	public static void PlayBGM( string bgmName, float fadeSpeedRate = BGM_FADE_SPEED_RATE_HIGH )
	{
		if( Instance != null && Instance._bgmDic != null && IsBGMOn() )
		{
			if(!Instance._bgmDic.ContainsKey(bgmName))
			{
				Debug.Log(bgmName + "という名前のBGMがありません");
				return;
			}


			if( !Instance._bgmSource.isPlaying )	// bgmが流れてないときは再生しにいく
			{
				// Clearing the queued name stops a later fade completion in Update from starting
				// an old track.
				Instance._nextBGMName = string.Empty;
				Instance._bgmSource.clip = Instance._bgmDic[ bgmName ];
				Instance._bgmSource.Play();
			}
			else if (Instance._bgmSource.clip.name != bgmName)
			{
				//他のBGM場合,フェードアウトして次のBGM再生
				Instance._nextBGMName = bgmName;
				// The current track keeps playing at a falling volume until Update reaches zero.
				FadeOutBGM(fadeSpeedRate);
			}
			else
			{
				// Asking for the track already playing cancels a fade toward another one.
				CancelFadeOutBGM();
			}
		}
	}

	public static void StopBGM()
	{
        if (Instance != null)
		{ 
			Instance._bgmSource.Stop();
			// A fade in progress ends here too, so Update starts no queued track.
			CancelFadeOutBGM();
		}
	}

    public static bool ReStartBGM()
    {
        if (Instance != null 
			&& Instance._bgmSource.clip != null)
        {
            Instance._bgmSource.Play();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Defaults to the slower rate, while PlayBGM's switch defaults to the faster one.
    /// </summary>
    public static void FadeOutBGM(float fadeSpeedRate = BGM_FADE_SPEED_RATE_LOW)
	{
		if( Instance != null )
		{ 
			Instance._bgmFadeSpeedRate = fadeSpeedRate;
			Instance._isFadeOut = true;
		}
	}

	// フェードアウトを止めて、待っているBGMを取り消し、音量を戻す
	static void CancelFadeOutBGM()
	{
		Instance._nextBGMName = string.Empty;
		Instance._isFadeOut = false;
		Instance._bgmSource.volume = PlayerPrefs.GetFloat( KeyBGM, DefaultBGMVolume );
	}

	// 音量が下がっていく処理
	void Update()
	{
		if( Instance != null )
		{
			if( _isFadeOut == false )	// 即抜けし、負荷削る
			{
				return;
			}

			// The rate is in volume units per second: from 0.5, a rate of 0.9 takes about 0.56
			// seconds and a rate of 0.3 about 1.7 seconds.
			_bgmSource.volume -= Time.deltaTime * _bgmFadeSpeedRate;

			// 音量が０になったらフェードアウト完了
			if( _bgmSource.volume <= 0 )
			{
				_bgmSource.Stop();

				_bgmSource.volume = PlayerPrefs.GetFloat( KeyBGM, DefaultBGMVolume );

				_isFadeOut = false;

				if (!string.IsNullOrEmpty(_nextBGMName))
				{
					// The source is stopped, so PlayBGM takes its first branch and clears
					// _nextBGMName; if music was switched off in the meantime, nothing plays and
					// the name stays queued.
					PlayBGM(_nextBGMName, BGM_FADE_SPEED_RATE_HIGH);
				}
			}
		}
	}
	#endregion

	#endregion

	#region getter ＆ setter メソッド

	public static bool IsSoundOn()
	{
		const string KeySoundSwitch = "Settings_SwitchSound";
		// A missing key counts as on, and any stored value other than 1 counts as off.
		return PlayerPrefs.GetInt(KeySoundSwitch, 1) == 1;
	}

	public static bool IsBGMOn()
	{
		const string KeyBGMSwitch = "Settings_SwitchBGM";
		return PlayerPrefs.GetInt(KeyBGMSwitch, 1) == 1;
	}

	public static void SwitchSound()
	{
		const string KeySoundSwitch = "Settings_SwitchSound";
		// Only flips the stored flag; sounds that are already playing are not stopped.
		PlayerPrefs.SetInt(KeySoundSwitch, (IsSoundOn() ? 0 : 1));
	}

	public static void SwitchBGM()
	{
		const string KeyBGMSwitch = "Settings_SwitchBGM";
		PlayerPrefs.SetInt(KeyBGMSwitch, (IsBGMOn() ? 0 : 1));
	}

	// BGM 
	public static float VolumeBGM
	{
		set
		{
			Instance._bgmSource.volume = value;

			PlayerPrefs.SetFloat( KeyBGM, value );
		}
		// Reads the saved value, not the source, so during a fade it reports the volume the fade
		// will restore.
		get{ return PlayerPrefs.GetFloat( KeyBGM, DefaultBGMVolume ); }
	}

	// SE
	public static float VolumeSE
	{
		set
		{
			foreach( AudioSource _audioSource in Instance._seSourceList )
			{
				_audioSource.volume = value;
			}

			// The loop effect shares the SE volume and key with the pool.
			Instance._loopSeSource.volume = value;

			PlayerPrefs.SetFloat( KeySE, value );
		}
		get{ return PlayerPrefs.GetFloat( KeySE, DefaultSEVolume ); }
	}

	#endregion
}
