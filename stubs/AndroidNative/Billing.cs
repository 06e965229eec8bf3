// Stand-in for Stan's Assets Android Native plug-in (Google Play billing): a store that sells nothing: every purchase is cancelled.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public class BillingResult
{
    public BillingResult(int response, string message, GooglePurchaseTemplate purchase = null)
    {
        this.response = response;
        this.message = message;
        this.purchase = purchase;
    }

    public int response { get; private set; }
    public string message { get; private set; }
    public GooglePurchaseTemplate purchase { get; private set; }
    public bool isSuccess { get { return response == 0; } }
}

public class GooglePurchaseTemplate
{
    public string SKU;
    public string orderId;
    public string originalJson;
}

public class GoogleProductTemplate
{
    public string SKU;
    public string Title;
    public string Description;
    public string Price;
    public string priceCurrencyCode;
}

public class AndroidInventory
{
    public List<GoogleProductTemplate> Products { get; } = new List<GoogleProductTemplate>();
    public List<GooglePurchaseTemplate> Purchases { get; } = new List<GooglePurchaseTemplate>();   // bought and not yet consumed
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
    public static Action<BillingResult> ActionProductPurchased = delegate { };
    public static Action<BillingResult> ActionProductConsumed = delegate { };
    public static Action<BillingResult> ActionBillingSetupFinished = delegate { };
    public static Action<BillingResult> ActionRetrieveProducsFinished = delegate { };

    public AndroidInventory Inventory { get; private set; } = new AndroidInventory();

    // Every answer comes a frame later, as from the store's service.
    public void LoadStore()
    {
        Answer(() => ActionBillingSetupFinished, new BillingResult(0, "Setup successful."));
    }

    /// <summary>
    /// Products come from the JSON catalogue embedded in this assembly, whereas Google Play billing
    /// queries the store.
    /// </summary>
    public void RetrieveProducDetails()
    {
        var inventory = new AndroidInventory();
        inventory.Products.AddRange(Catalogue());
        Inventory = inventory;
        Answer(() => ActionRetrieveProducsFinished, new BillingResult(0, "OK"));
    }

    /// <summary>
    /// This stub opens no payment screen and answers every purchase with response 1, "User
    /// canceled.", unlike Google Play billing, which shows its purchase dialog and can report a
    /// completed purchase.
    /// </summary>
    public void Purchase(string SKU)
    {
        Console.WriteLine("[store] purchase " + SKU + " unpaid");
        Answer(() => ActionProductPurchased, new BillingResult(1, "User canceled.", new GooglePurchaseTemplate { SKU = SKU }));
    }

    // Only an item the store holds as bought is consumed; anything else is not owned.
    public void Consume(string SKU)
    {
        var bought = Inventory.Purchases.Find(p => p.SKU == SKU);
        Console.WriteLine("[store] consume " + SKU + (bought == null ? " not owned" : ""));
        if (bought == null)
        {
            Answer(() => ActionProductConsumed, new BillingResult(8, "Item not owned.", new GooglePurchaseTemplate { SKU = SKU }));
            return;
        }
        Inventory.Purchases.Remove(bought);
        Answer(() => ActionProductConsumed, new BillingResult(0, "OK", bought));
    }

    // The handler list is read when the answer is given, so handlers added right after the call still hear it.
    void Answer(Func<Action<BillingResult>> action, BillingResult result)
    {
        StartCoroutine(Answering(action, result));
    }

    static IEnumerator Answering(Func<Action<BillingResult>> action, BillingResult result)
    {
        yield return null;
        var handlers = action();
        if (handlers != null) handlers(result);
    }

    // The store's catalogue: AndroidNative/catalog.json, embedded in this assembly.
    static List<GoogleProductTemplate> Catalogue()
    {
        using (var stream = typeof(AndroidInAppPurchaseManager).Assembly.GetManifestResourceStream("AndroidNative.catalog.json"))
        using (var doc = JsonDocument.Parse(stream))
        {
            var list = new List<GoogleProductTemplate>();
            foreach (var p in doc.RootElement.EnumerateArray())
                list.Add(new GoogleProductTemplate
                {
                    SKU = p.GetProperty("SKU").GetString(),
                    Title = p.GetProperty("Title").GetString(),
                    Description = p.GetProperty("Description").GetString(),
                    Price = p.GetProperty("Price").GetString(),
                    priceCurrencyCode = p.GetProperty("priceCurrencyCode").GetString(),
                });
            return list;
        }
    }
}

public static class AndroidSocialGate
{
    /// <summary>
    /// Only prints the share text, whereas the real plug-in starts an Android share intent.
    /// </summary>
    public static void StartShareIntent(string caption, string message, string packageNamePattern = "")
    {
        Console.WriteLine("[share] to " + packageNamePattern + ": " + caption + " " + message);
    }

    public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern = "")
    {
        Console.WriteLine("[share] to " + packageNamePattern + " with an image: " + caption + " " + message);
    }
}
