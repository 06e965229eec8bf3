// Stand-in for Stan's Assets Android Native plug-in (Google Play billing): a store that sells nothing unless a test says paid.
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
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
    // Only tests may set this: true makes Purchase succeed as if paid. The game and the start never touch it.
    public static bool Paid;

    public static Action<BillingResult> ActionProductPurchased = delegate { };
    public static Action<BillingResult> ActionProductConsumed = delegate { };
    public static Action<BillingResult> ActionBillingSetupFinished = delegate { };
    public static Action<BillingResult> ActionRetrieveProducsFinished = delegate { };

    public AndroidInventory Inventory { get; private set; } = new AndroidInventory();

    static int orders;

    // Every answer comes a frame later, as from the store's service.
    public void LoadStore()
    {
        Answer(() => ActionBillingSetupFinished, new BillingResult(0, "Setup successful."));
    }

    public void RetrieveProducDetails()
    {
        var inventory = new AndroidInventory();
        inventory.Products.AddRange(Catalogue());
        Inventory = inventory;
        Answer(() => ActionRetrieveProducsFinished, new BillingResult(0, "OK"));
    }

    public void Purchase(string SKU)
    {
        Console.WriteLine("[store] purchase " + SKU + (Paid ? " paid" : " unpaid"));
        if (!Paid)
        {
            Answer(() => ActionProductPurchased, new BillingResult(1, "User canceled.", new GooglePurchaseTemplate { SKU = SKU }));
            return;
        }
        var order = "GPA.0000-0000-0000-" + (++orders).ToString("D5");
        var json = JsonSerializer.Serialize(new Dictionary<string, object> { { "orderId", order }, { "productId", SKU }, { "purchaseState", 0 } });
        Answer(() => ActionProductPurchased, new BillingResult(0, "OK", new GooglePurchaseTemplate { SKU = SKU, orderId = order, originalJson = json }));
    }

    public void Consume(string SKU)
    {
        Console.WriteLine("[store] consume " + SKU);
        Answer(() => ActionProductConsumed, new BillingResult(0, "OK", new GooglePurchaseTemplate { SKU = SKU }));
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
    public static void StartShareIntent(string caption, string message, string packageNamePattern = "")
    {
        Console.WriteLine("[share] " + caption + " " + message);
    }

    public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern = "")
    {
        Console.WriteLine("[share] " + caption + " " + message);
    }
}
