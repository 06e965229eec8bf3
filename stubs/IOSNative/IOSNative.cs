// Stand-in for Stan's Assets iOS Native plug-in (StoreKit): types only, so the game's unsubscribed iOS handlers compile.
using System.Collections.Generic;
using UnityEngine;

public abstract class ISN_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                var go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                instance = go.AddComponent<T>();
            }
            return instance;
        }
    }
}

public class ISN_Error
{
    public int Code { get; protected set; }
    public string Description { get; protected set; }
}

public class ISN_Result
{
    public bool IsSucceeded { get; protected set; }
    public ISN_Error Error { get; protected set; }
}

public enum InAppPurchaseState { Purchased, Restored, Deferred, Failed }

public class IOSStoreKitResult : ISN_Result
{
    public InAppPurchaseState State { get; protected set; }
    public string ProductIdentifier { get; protected set; }
}

public class IOSStoreKitRestoreResult : ISN_Result { }

public class IOSStoreKitVerificationResponse
{
    public int status;
    public string receipt;
    public string productIdentifier;
}

public class IOSProductTemplate
{
    public string Id { get; protected set; }
    public string DisplayName { get; protected set; }
    public string Description { get; protected set; }
    public float Price { get; protected set; }
    public string LocalizedPrice { get; protected set; }
    public string CurrencyCode { get; protected set; }
}

public class IOSInAppPurchaseManager : ISN_Singleton<IOSInAppPurchaseManager>
{
    public List<IOSProductTemplate> Products { get; } = new List<IOSProductTemplate>();

    public void VerifyLastPurchase(string url) { }
}
