/*
 * Generic base that gives each component type T one shared instance. Instance looks the object up
 * in the scene on first use and logs a warning if none is found. Awake registers the first copy
 * and destroys any later duplicate component together with its GameObject.
 */
using UnityEngine;
 
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : SingletonMonoBehaviour<T>
{
    // インスタンス格納用
    protected static T instance;
 
    // 実体へのアクセサ
    public static T Instance
    {
        get
        {
            if(instance == null) {
                // シーン上からスクリプトのインスタンスを取得する
                instance = (T)FindObjectOfType(typeof(T));
                if(instance == null) Debug.LogWarning(typeof(T) + "is nothing");
            }
            return instance;
        }
    }
 
    /// <summary>
    /// 初期化時処理
    /// </summary>
    protected virtual void Awake()
    {
        CheckInstance();
    }
 
    /// <summary>
    /// シーン上に置かれている自分を判別
    /// </summary>
    protected bool CheckInstance()
    {
        if(instance == null) {
            // 自分を登録
            instance = (T)this;
            return true;
        } else if(Instance == this) {
            return true;
        }
        // 自分が重複していたので自分を消去
        Destroy(this);
        DestroyObject(this.gameObject);
        return false;
    }
}
