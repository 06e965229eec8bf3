/*
 * Checks the first start, a returning start, a start without network, and the encrypted save file
 * that carries progress between starts. Printed swaps the console writer to capture what a call
 * prints. ReadSave decrypts the save file with AES and maps it with LitJson, and SaveClosedAgo
 * writes a save back the same way with its last-closed time moved into the past. The last tests
 * call SaveData's Initialize and ResumeTableItems directly on fresh objects.
 */
using System;
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;
using Utilities;
using Utilities.SQ.Encryption;
using Xunit;
using Scene = TutorialManager.Scene;

/// <summary>The first start, the returning start, the offline start, and the save data they rest on.</summary>
public class StartTests
{
    static string Printed(Action action)
    {
        var saved = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        // The finally puts the original writer back even when the action throws, so later tests
        // print to the console again.
        try { action(); } finally { Console.SetOut(saved); }
        return output.ToString();
    }

    static SaveData ReadSave() => JsonMapper.ToObject<SaveData>(AES.Decrypt(File.ReadAllText(SystemManager.GetSaveDataPath())));

    /// <summary>Writes the save as SetSaveData does, but as if the app was closed that many seconds ago.</summary>
    static void SaveClosedAgo(SaveData save, double seconds)
    {
        // Only LastDateTime changes; the rest of the object is written as it is.
        save.LastDateTime = DateTime.Now.AddSeconds(-seconds);
        File.WriteAllText(SystemManager.GetSaveDataPath(), AES.Encrypt(JsonMapper.ToJson(save)));
    }

    [Fact]
    public void NewPlayerGetsAnEncryptedSaveTheAssetsAndTheIntro()
    {
        Game.StartNew(0);
        var meter = Game.Find<InitLoader>().imgMeter;
        var output = Game.Run("wait 5");

        // The loading meter must be full once the start has finished loading.
        Assert.Equal(1f, meter.fillAmount);
        Assert.Contains("[audio] text_key_type", output);   // the intro's typing sound, from the downloaded bundle
        Assert.NotNull(Game.Find<IntroLogic>());
        Assert.Equal(Scene.Introduction, TutorialManager.GetScene());
        // The field name must not appear in the raw file, so the file is not plain JSON;
        // decrypting it gives shop 1.
        Assert.DoesNotContain("ShopID", File.ReadAllText(SystemManager.GetSaveDataPath()));
        Assert.Equal(1, ReadSave().ShopID);
    }

    [Fact]
    public void ReturningPlayerIsRestockedAndSeesTheNewsAndATipOnceADay()
    {
        Game.StartFinished();
        var save = SystemManager.SaveData;
        save.UserName = "花子";
        save.TableData = new TableData();   // an empty table, a product due at once
        // The save now reads as closed 60 seconds ago, with an empty table.
        SaveClosedAgo(save, 60);
        PlayerPrefs.DeleteKey("PrefKey.Informations");
        PlayerPrefs.DeleteKey("PrefKey.Tips");

        // The restart's console output is captured to check that the table music started.
        var output = Printed(() => Game.Restart());
        Assert.Equal("花子", SystemManager.SaveData.UserName);
        Assert.Equal(7, SystemManager.SaveData.TableData.TableItems.Count);   // 1 + 60 / 9.5 while away
        Assert.Contains("[audio] table", output);
        // The game scene waits until the news page and the tip are closed.
        Assert.Null(Game.Find<GameLogic>());

        Game.Run("tap WebViewPanel.OnClickCheckbox", "tap WebViewPanel.OnClickWebClose", "wait 1");
        Game.Run("tap TipsViewPanel.OnClickCheckBox", "tap TipsViewPanel.OnClickClose", "wait 3");
        Assert.NotNull(Game.Find<GameLogic>());

        Game.Restart();   // the same day: straight into the game
        Assert.Null(Game.Find<WebViewPanel>());
        Assert.Null(Game.Find<TipsViewPanel>());
        Assert.NotNull(Game.Find<GameLogic>());
    }

    [Fact]
    public void OfflineStartOffersRetryAndScreensShowTheNetworkError()
    {
        // The variable makes this start run without network; it is cleared in the finally so later
        // starts are online.
        Environment.SetEnvironmentVariable("GAME_OFFLINE", "1");
        try { Game.StartNew(); }
        finally { Environment.SetEnvironmentVariable("GAME_OFFLINE", null); }
        Assert.Contains("【リトライ】", Game.Find<DefaultDialog>().txtTitle.text);
        // Retrying while still offline brings the retry dialog back and no intro.
        Game.Run("tap DefaultDialog.btnYes", "wait 3");
        Assert.Contains("【リトライ】", Game.Find<DefaultDialog>().txtTitle.text);
        Assert.Null(Game.Find<IntroLogic>());
        // After "online", the same retry reaches the intro.
        Game.Run("online", "tap DefaultDialog.btnYes", "wait 5");
        Assert.NotNull(Game.Find<IntroLogic>());

        Game.StartFinished();
        // Going offline inside the game and opening settings shows the localized network error as
        // the dialog title.
        Game.Run("offline", "tap GameLogic.OnClickSettings", "wait 1");
        Assert.Equal(Google2uStringLocalize.GetLocalize(Google2u.Languages.rowIds.NetworkErrorMessage), Game.Find<DefaultDialog>().txtTitle.text);
    }

    [Fact]
    public void SaveFileKeepsTheGameAcrossARestart()
    {
        Game.StartFinished();
        var s = SystemManager.SaveData;
        // The money value is above the int range, so the 64-bit field has to survive the round
        // trip.
        s.Money = 12345678901L; s.Dia = 7; s.EventTicket = 3; s.UserName = "花子"; s.ShopID = 2; s.AppealLevel = 2; s.AppealPoint = 150;
        s.UnlockIllusts.Add(new UnlockIllust { IllustID = 2, Status = IllustState.Normal });
        s.ProductLevels.Add(new ProductLevel { ProductID = 3, Level = 5 });
        s.LineData.SetItem("Level", 2);
        s.TableData = new TableData();
        s.TableData.TableItems.Add(new TableItem { ProductID = 2, AreaIndex = 4 });
        s.TableData.ProductCallTimeCount = 2f;
        s.TableData.CustomerChangeTimeCount = 100f;
        Assert.True(SystemManager.SetSaveData());

        Game.Restart(1);
        var l = SystemManager.SaveData;
        // The restart loads a new object instead of keeping the one that was saved.
        Assert.NotSame(s, l);
        Assert.Equal((12345678901L, 7, 3, "花子", 2, 2, 150), (l.Money, l.Dia, l.EventTicket, l.UserName, l.ShopID, l.AppealLevel, l.AppealPoint));
        Assert.Equal(IllustState.Normal, l.UnlockIllusts.Single(u => u.IllustID == 2).Status);
        Assert.Equal(5, l.ProductLevels.Single(p => p.ProductID == 3).Level);
        Assert.True(l.LineData.Items.Single(i => i.EventType == "Level").IsNew);
        Assert.Contains(l.TableData.TableItems, i => i.AreaIndex == 4 && i.ProductID == 2);
        // The range allows for time running down between saving and checking.
        Assert.InRange(l.TableData.CustomerChangeTimeCount, 98f, 100f);
        Assert.Equal(s.SystemData.DeviceID, l.SystemData.DeviceID);
    }

    [Fact]
    public void UnreadableSaveStartsANewGame()
    {
        Game.StartFinished();
        File.WriteAllText(SystemManager.GetSaveDataPath(), "{\"Money\": 5}");   // not encrypted
        Game.Restart();
        // The unreadable file leads to a fresh game: no money, the intro scene, and a new save at
        // shop 1.
        Assert.Equal(0, SystemManager.SaveData.Money);
        Assert.Equal(Scene.Introduction, TutorialManager.GetScene());
        Assert.NotNull(Game.Find<IntroLogic>());
        Assert.Equal(1, ReadSave().ShopID);
        Assert.Equal("{\"Money\": 5}", File.ReadAllText(SystemManager.GetSaveDataPath() + ".bak"));   // kept aside, not lost
    }

    [Fact]
    public void InitializeResetsProgressButKeepsGemsNameAndIds()
    {
        Game.StartNew(0);
        TutorialManager.SetScene(Scene.Completed);
        var s = new SaveData { Money = 999, Dia = 9, UserName = "花子", ShopID = 3, AppealLevel = 5, AppealPoint = 900, EventTicket = 2 };
        var ids = s.SystemData;
        s.UnlockIllusts.Add(new UnlockIllust { IllustID = 5 });
        s.CanPurchaseItemIDs.Add(2);
        s.TableData.TableItems.Add(new TableItem());
        // Initialize resets money, shop, level, points and tickets, and sets the cards,
        // purchasable items and table to their defaults. Gems, name and the same SystemData object
        // are kept.
        s.Initialize();

        Assert.Equal((0L, 9, "花子", 1, 1, 0, 0), (s.Money, s.Dia, s.UserName, s.ShopID, s.AppealLevel, s.AppealPoint, s.EventTicket));
        Assert.Same(ids, s.SystemData);
        // The values 1, 2 and 12 fit products 1, 2 and 12 at level 1 each, the three owned at
        // start.
        Assert.Equal(new[] { 1, 2, 12 }, s.ProductLevels.Select(p => p.ProductID * p.Level));
        // Card 1 takes the place of card 5, with New status.
        Assert.Equal(IllustState.New, s.UnlockIllusts.Single(u => u.IllustID == 1).Status);
        Assert.Equal(new[] { 1 }, s.CanPurchaseItemIDs);
        Assert.Empty(s.TableData.TableItems);
        Assert.True(s.CanMovieEvent() && s.CanMovieVibration());   // the movie bonus is due at once
        Assert.False(s.CanCustomerSpecialEvent());                 // the guest's event waits its full span
    }

    [Theory]
    [InlineData(180f, 9.5f, 0, 200, 20f, 10, 0.5f)]  // the table (10) fills; the guest stays at least 20 s
    [InlineData(12f, 2f, 0, 100, 5f, 10, 7f)]        // a guest leaving within 20 s stays at least 5 s
    [InlineData(100f, 2f, 0, 5, 95f, 0, 2f)]         // 7.5 s to the next product: nothing yet
    [InlineData(100f, 9.5f, 3, 20, 80f, 6, 1f)]      // taken slots are kept
    [InlineData(100f, 9.5f, 0, -1, 100f, 0, 9.5f)]   // never closed (no time): nothing
    public void ResumeTableItemsCatchesUpTheTimeAway(float customer, float product, int items, int away, float customerAfter, int itemsAfter, float productAfter)
    {
        // Each row gives the customer timer, the product timer, the items already on the table and
        // the seconds away, with -1 meaning a LastDateTime of DateTime.MinValue; then come the
        // expected timers and item count. Each row's comment names its case.
        var s = new SaveData();
        s.TableData.CustomerChangeTimeCount = customer;
        s.TableData.ProductCallTimeCount = product;
        for (int i = 0; i < items; i++) s.TableData.TableItems.Add(new TableItem { AreaIndex = i, ProductID = 1 });
        s.LastDateTime = away < 0 ? DateTime.MinValue : DateTime.Now.AddSeconds(-away);

        s.ResumeTableItems();

        var t = s.TableData;
        // Timers are compared to one decimal place, since the time away is measured against the
        // running clock.
        Assert.Equal(customerAfter, t.CustomerChangeTimeCount, 1);
        Assert.Equal(productAfter, t.ProductCallTimeCount, 1);
        Assert.Equal(itemsAfter, t.TableItems.Count);
        // Slots stay numbered from 0 with no gaps, and every product placed is one the current
        // guest can order.
        Assert.Equal(Enumerable.Range(0, itemsAfter), t.TableItems.Select(i => i.AreaIndex).OrderBy(i => i));
        Assert.All(t.TableItems, i => Assert.Contains(i.ProductID, s.EnableProductIDs(s.NowTableCustomer())));
    }
}
