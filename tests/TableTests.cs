using System;
using System.Linq;
using System.Reflection;
using Google2u;
using UnityEngine;
using Utilities;
using Xunit;

/// <summary>The table, the heart meter, save and resume, the back key, the debug panel.</summary>
public class TableTests
{
    static SaveData Save => SystemManager.SaveData;
    static TableData Table => SystemManager.SaveData.TableData;
    static int Count<T>() => Engine.ActiveComponents(typeof(T)).Count;
    static int Count(int productID) => Table.TableItems.Count(t => t.ProductID == productID);
    static int TableSize => Save.CurrentShop()._TableSize;

    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>Takes every product off the table and frees all its slots.</summary>
    static void EmptyTable()
    {
        foreach (var p in Engine.ActiveComponents(typeof(ProductItem))) UnityEngine.Object.Destroy(p.gameObject);
        var slots = GameLogic.Instance().GetType().GetField("areaIndexNode", BindingFlags.Instance | BindingFlags.NonPublic);
        ((System.Collections.IDictionary)slots.GetValue(GameLogic.Instance())).Clear();
        GameLogic.Instance().UpdateShopStage();
    }

    /// <summary>A finished tutorial, the game scene running, the day's login bonus closed.</summary>
    static void Start()
    {
        Game.StartFinished();
        if (Game.Find<LoginBonusPanel>() != null) Game.Run("tap LoginBonusPanel.OnClickClose", "wait 2");
        Assert.False(GameLogic.Instance().IsCharacterChangeWait);
    }

    [Fact]
    public void ProductsComeEvery9_5SecondsTapsPayAndTheGuestChanges()
    {
        Start();
        Table.ProductCallTimeCount = 9.5f;   // a product has just come
        int n = Table.TableItems.Count;
        Game.Run("wait 9.4");
        Assert.Equal(n, Table.TableItems.Count);
        Game.Run("wait 0.2");
        Assert.Equal(n + 1, Table.TableItems.Count);
        Game.Run("wait 120");
        Assert.Equal(TableSize, Table.TableItems.Count);
        Assert.Equal(TableSize, Count<ProductItem>());
        Assert.All(Table.TableItems, t => Assert.Contains(t.ProductID, new[] { 1, 2, 12 }));   // guest 1's products

        var item = (ProductItem)Engine.ActiveComponents(typeof(ProductItem))[0];
        long money = Save.Money + item.product.GetCurrentSellingPrice();
        var output = Game.Run("tap ProductItem.PointerExitProduct", "tap ProductItem.PointerExitProduct");   // the same one, in its pop-up
        Assert.Contains("its EventTrigger is gone: nothing happens", output);
        Assert.Equal(money, Save.Money);
        Assert.Equal(money.ToString("#,0") + "円", Game.Find<Header>().txtMoney.text);
        Assert.DoesNotContain(Table.TableItems, t => t.AreaIndex == item.areaIndex);

        // owning product 3 lets guest 2 come; the guest changes when the 3-minute timer runs out
        Save.ProductLevels.Add(new ProductLevel { ProductID = 3, Level = 1 });
        Game.Run("wait " + (Table.CustomerChangeTimeCount - 0.5f).ToString(System.Globalization.CultureInfo.InvariantCulture));
        Assert.Equal(1, Table.CustomerID);
        Game.Run("wait 12");
        Assert.Equal(2, Table.CustomerID);
        Assert.False(GameLogic.Instance().IsCharacterChangeWait);   // curtain closed and opened again
        Assert.InRange(Table.CustomerChangeTimeCount, 170f, 180f);
        Game.Run("wait 10");
        Assert.NotEmpty(Table.TableItems);
        Assert.All(Table.TableItems, t => Assert.Contains(t.ProductID, new[] { 1, 2, 3 }));   // guest 2's products
        Assert.Equal(Table.TableItems.Count, Count<ProductItem>());
    }

    [Fact]
    public void HeartTapsFillTheMeterAndAFullMeterSetsThePriciestProduct()
    {
        Start();
        Table.ProductCallTimeCount = 9.5f;
        var meter = DefaultUI.Footer.imgHeartMeter;
        for (int i = 0; i < 4; i++) Game.Run("tap Footer.OnClickHeart");
        Assert.Equal(0, Count<HeartItem>());
        Game.Run("tap Footer.OnClickHeart");
        Assert.Equal(0.05f, meter.fillAmount, 3);
        Assert.Equal(1, Count<HeartItem>());
        Game.Run("tap HeartItem.OnClickHeart", "wait 1.1");
        Assert.Equal(0.10f, meter.fillAmount, 3);
        Assert.Equal(0, Count<HeartItem>());

        int priciest = Count(12);   // guest 1's priciest: product 12 sells for 800 (1: 400, 2: 600)
        for (int i = 0; i < 89; i++) Game.Run("tap Footer.OnClickHeart");
        Assert.Equal(0.99f, meter.fillAmount, 3);
        Game.Run("tap Footer.OnClickHeart");
        Assert.Equal(0f, meter.fillAmount);
        Assert.Equal(priciest + 3, Count(12));
    }

    [Fact]
    public void PauseSavesResumeCatchesUpQuitSavesAndTheNextStartResumes()
    {
        Start();
        var file = SystemManager.GetSaveDataPath();
        System.IO.File.Delete(file);
        Game.Run("pause");
        Assert.True(System.IO.File.Exists(file));

        // 30 s away (the pause time shifted back), a new day for the login bonus
        Table.TableItems.Clear();
        EmptyTable();
        Table.ProductCallTimeCount = 9.5f;
        Table.CustomerChangeTimeCount = 100f;
        Set(GameLogic.Instance(), "pausingDateTime", DateTime.Now.AddSeconds(-30));
        Save.LoginData.LastLoginDateTime = DateTime.Now.AddDays(-1);
        Game.Run("resume");
        Assert.Equal(3, Table.TableItems.Count);   // 1 when the 9.5 s countdown runs out, then one every 9.5 s
        Assert.InRange(Table.CustomerChangeTimeCount, 69.5f, 70.1f);
        Assert.NotNull(Game.Find<LoginBonusPanel>());
        Game.Run("tap LoginBonusPanel.OnClickClose", "wait 2", "tap ProductItem.PointerExitProduct", "wait 1.1");

        var saved = Table.TableItems.Select(t => t.AreaIndex + ":" + t.ProductID).ToHashSet();
        long money = Save.Money;
        Game.Run("quit");
        Game.Restart(10);
        Assert.Equal(money, Save.Money);
        Assert.Subset(Table.TableItems.Select(t => t.AreaIndex + ":" + t.ProductID).ToHashSet(), saved);   // (+ what came since)
        Assert.Subset(Engine.ActiveComponents(typeof(ProductItem)).Select(p => ((ProductItem)p).areaIndex).ToHashSet(),
            Table.TableItems.Select(t => t.AreaIndex).ToHashSet());   // each saved product is on the table
    }

    [Fact]
    public void BackClosesTheMenuElseAsksToQuit()
    {
        Start();
        Game.Run("tap Footer.OnClickMenus", "wait 1");
        Assert.True(DefaultUI.IsOpenMenus);
        Game.Run("back", "wait 1");
        Assert.False(DefaultUI.IsOpenMenus);
        Assert.Null(Game.Find<DefaultDialog>());

        Game.Run("back", "wait 1");
        Assert.Contains("ゲームを終了しますか", Game.Find<DefaultDialog>().txtTitle.text);
        Game.Run("tap DefaultDialog.btnNo", "wait 1");
        Assert.Null(Game.Find<DefaultDialog>());
        Assert.False(Engine.QuitRequested);

        Game.Run("back", "wait 1", "tap DefaultDialog.btnYes");
        Assert.True(Engine.QuitRequested);
        Assert.True(Commands.Finished);
    }

    [Fact]
    public void DebugButtonsDoWhatTheirCodeSays()
    {
        Start();
        var game = GameLogic.Instance();
        Game.Run("tap GameLogic.OnClickDebugButton 1");
        Assert.Equal(TableSize, Table.TableItems.Count);

        Save.ProductLevels.Add(new ProductLevel { ProductID = 3, Level = 1 });
        Game.Run("tap GameLogic.OnClickDebugButton 2", "wait 10");
        Assert.Equal(2, Table.CustomerID);

        Game.Run("tap GameLogic.OnClickDebugButton 3", "wait 8", "tap MessageBox.OnClickNext", "wait 5");
        Assert.Equal(9, Table.CustomerID);
        Assert.False(game.IsCharacterChangeWait);

        TutorialManager.SetScene(TutorialManager.Scene.Outro);
        Game.Run("tap GameLogic.OnClickDebugButton 4", "wait 5");
        Assert.True(TutorialManager.IsFinished());
        Assert.NotSame(game, GameLogic.Instance());   // the game scene was loaded again
        Assert.NotNull(GameLogic.Instance());

        Save.Money = 5000;
        Game.Run("tap GameLogic.OnClickDebugButton 5", "wait 10");
        Assert.Equal(0, Save.Money);
        Assert.Equal(TutorialManager.Scene.Introduction, TutorialManager.GetScene());
        Assert.NotNull(Game.Find<IntroLogic>());

        Start();
        Game.Run("tap GameLogic.OnClickDebugButton 0");
        Assert.False(GameLogic.Instance().debugPanel.activeSelf);
        Assert.Contains("not on screen: nothing happens", Game.Run("tap GameLogic.OnClickDebugButton 1"));   // a closed panel takes no taps
    }

    // ---- rules

    [Theory]
    [InlineData(3, 0, 1000, 3000)]        // not owned: level 0, priced as level 1
    [InlineData(1, 1, 400, 1000)]
    [InlineData(1, 3, 530, 1400)]
    [InlineData(12, 30, 46060, 243000)]
    public void ProductPricesAndLevelUpFollowTheCurrentLevel(int id, int level, long sell, long buy)
    {
        Game.StartNew();
        var product = Products.Instance.Rows.Find(p => p._ProductID == id);
        Save.ProductLevels.RemoveAll(p => p.ProductID == id);
        if (level > 0) Save.ProductLevels.Add(new ProductLevel { ProductID = id, Level = level });
        Assert.Equal(level, product.GetCurrentLevel());
        Assert.Equal(sell, product.GetCurrentSellingPrice());
        Assert.Equal(buy, product.GetCurrentPurchasePrice());
        Save.Money = 1000000;
        product.LevelUp();
        Assert.Equal(level + 1, product.GetCurrentLevel());
        Assert.Single(Save.ProductLevels, p => p.ProductID == id);
        Assert.Equal(1000000 - buy, Save.Money);
    }

    /// <summary>
    /// Time away on resume (GameLogic.ProductsCall(seconds) and the guest timer; SaveData.ResumeTableItems at the
    /// next start is StartTests'): a product when the product countdown runs out, then one each 9.5 s until the table
    /// (10 slots) is full; the guest timer loses the time but keeps 20 s (5 s if it had under 20).
    /// </summary>
    [Theory]
    [InlineData(9.5f, 12f, 5, 0, 4.5f, 7f)]       // nothing due yet: the countdown goes on
    [InlineData(5f, 25f, 10, 1, 4.5f, 20f)]
    [InlineData(9.5f, 180f, 200, 10, 9f, 20f)]    // table full
    [InlineData(9.5f, 12f, 100, 10, 4.5f, 5f)]
    public void TimeAwayCatchesUpProductsAndTheGuestTimerOnResume(float productTimer, float guestTimer, int away,
        int items, float productTimerAfter, float guestTimerAfter)
    {
        Start();
        Game.Run("pause");
        EmptyTable();
        Table.TableItems.Clear();
        Table.ProductCallTimeCount = productTimer;
        Table.CustomerChangeTimeCount = guestTimer;
        Set(GameLogic.Instance(), "pausingDateTime", DateTime.Now.AddSeconds(-away));
        Game.Run("resume");
        Assert.Equal(items, Table.TableItems.Count);
        Assert.Equal(items, Table.TableItems.Select(t => t.AreaIndex).Distinct().Count());
        Assert.All(Table.TableItems, t => Assert.Contains(t.ProductID, new[] { 1, 2, 12 }));
        Assert.Equal(productTimerAfter, Table.ProductCallTimeCount, 0.1f);
        Assert.Equal(guestTimerAfter, Table.CustomerChangeTimeCount, 0.1f);
    }

    /// <summary>A button tap adds 1, a heart 5; a multiple of 5 (0 too) spawns a heart; 100 or more wraps to 0
    /// (the rest dropped) and sets 3 of the guest's priciest products by current selling price.</summary>
    [Theory]
    [InlineData(98, false, 99, 1, 0)]
    [InlineData(94, false, 95, 1, 0)]
    [InlineData(94, true, 99, 1, 0)]
    [InlineData(97, true, 0, 1, 3)]
    [InlineData(95, true, 0, 30, 3)]     // product 1 at level 30 (23,030) outsells 12 (800)
    public void HeartMeterAddsAndWrapsAt100(int start, bool heart, int after, int product1Level, int priciestAdded)
    {
        Start();
        Table.ProductCallTimeCount = 9.5f;
        Save.ProductLevels.Find(p => p.ProductID == 1).Level = product1Level;
        int priciest = product1Level > 1 ? 1 : 12;
        var footer = DefaultUI.Footer;
        if (heart) { Set(footer, "heartMeter", 4); Game.Run("tap Footer.OnClickHeart"); }   // a heart to tap
        Set(footer, "heartMeter", start);
        int hearts = Count<HeartItem>(), count = Count(priciest);
        Game.Run(heart ? "tap HeartItem.OnClickHeart" : "tap Footer.OnClickHeart");
        Assert.Equal(after / 100f, footer.imgHeartMeter.fillAmount, 3);
        Assert.Equal(count + priciestAdded, Count(priciest));
        Assert.Equal(hearts + (!heart && after % 5 == 0 ? 1 : 0), Count<HeartItem>());
    }

    /// <summary>A heart tapped before an anniversary guest (3 hostess, 4 host, 5 gentleman, 6 rich) may start its
    /// event (a 1 in 10/15/20/30 draw): the card is unlocked with a chat line; other guests have none.</summary>
    [Theory]
    [InlineData(3, SystemManager.SpecialEvent.Customer_Hostess)]
    [InlineData(1, SystemManager.SpecialEvent.None)]
    public void AnniversaryGuestsMayStartTheirEvent(int guest, SystemManager.SpecialEvent expected)
    {
        Start();
        Save.ProductLevels.Clear();
        Save.ProductLevels.AddRange(Products.Instance.Rows.Select(p => new ProductLevel { ProductID = p._ProductID, Level = 1 }));
        Table.CustomerID = guest;
        Game.Run("quit");
        Game.Restart(10);
        UnityEngine.Random.InitState(8);
        Func<int[]> cards = () => Save.UnlockIllusts.Select(u => u.IllustID).Where(id => id >= 17 && id <= 20).ToArray();
        for (int i = 0; i < 300 && cards().Length == 0; i++)
        {
            for (int k = 0; k < 5; k++) Game.Run("tap Footer.OnClickHeart");
            Game.Run("tap HeartItem#" + (Count<HeartItem>() - 1) + ".OnClickHeart");   // the new heart
        }
        Assert.Equal(expected == SystemManager.SpecialEvent.None ? new int[0] : new[] { (int)expected }, cards());
        Assert.Equal(cards().Length, Save.LineData.Items.Count(l => l.EventType == "Event"));
    }
}
