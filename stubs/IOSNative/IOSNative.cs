// Stand-in for Stan's Assets iOS Native plug-in (StoreKit): types only, so the game's unsubscribed iOS handlers compile.
using System.Collections.Generic;
using UnityEngine;

public abstract class ISN_Singleton<T> : SA_Singleton<T> where T : MonoBehaviour { }

public class ISN_Error
{
    public int Code { get; }
    public string Description { get; }
}

public class ISN_Result
{
    public bool IsSucceeded { get; }
    public ISN_Error Error { get; }
}

public enum InAppPurchaseState { Purchased, Restored, Deferred, Failed }

public class IOSStoreKitResult : ISN_Result
{
    public InAppPurchaseState State { get; }
    public string ProductIdentifier { get; }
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
    public string Id { get; }
    public string DisplayName { get; }
    public string Description { get; }
    public float Price { get; }
    public string LocalizedPrice { get; }
    public string CurrencyCode { get; }
}

public class IOSInAppPurchaseManager : ISN_Singleton<IOSInAppPurchaseManager>
{
    public List<IOSProductTemplate> Products { get; } = new List<IOSProductTemplate>();

    /// <summary>
    /// An empty body here, so no receipt is sent to the URL and no verification response ever
    /// comes.
    /// </summary>
    public void VerifyLastPurchase(string url) { }
}
