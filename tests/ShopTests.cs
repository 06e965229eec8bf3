/*
 * Checks the product menu, the customer list, appeal items and the shop remodel by tapping through
 * the game scene, and checks the save-data rules behind them directly. The helpers find rows of
 * the Products, Customers and Illusts tables by id, and All collects every active component of one
 * type so that a list's rows can be counted. The UI tests begin with Start, which also closes the
 * login bonus panel. Most rule tests build a fresh SaveData and call its methods without a running
 * scene.
 */
using System.Linq;
using Google2u;
using UnityEngine;
using Utilities;
using Xunit;

/// <summary>The product menu, customers, appeal items, shop remodel, and the rules under them.</summary>
public class ShopTests
{
    static SaveData Save => SystemManager.SaveData;
    /// <summary>
    /// Engine.ActiveComponents takes a Type, so each result is cast back to T to give typed access
    /// to each row's fields.
    /// </summary>
    static T[] All<T>() where T : Component => Engine.ActiveComponents(typeof(T)).Cast<T>().ToArray();
    static ProductsRow Product(int id) => Products.Instance.Rows.Find(p => p._ProductID == id);
    static CustomersRow Guest(int id) => Customers.Instance.Rows.Find(c => c._CustomerID == id);
    /// <summary>
    /// A card's state is read through State() on its Illusts table row.
    /// </summary>
    static IllustState Card(int id) => Illusts.Instance.Rows.Find(i => i._IllustsID == id).State();

    /// <summary>The game scene after the tutorial, today's login bonus closed.</summary>
    static void Start()
    {
        Game.StartFinished();
        Game.Run("tap LoginBonusPanel.OnClickClose", "wait 1");
    }

    [Fact]
    public void ProductMenuBuysAProductAndAnnouncesTheNewGuest()
    {
        Start();
        // 5,000 covers one 3,000 purchase but leaves too little for the next rank at the same
        // price.
        Save.Money = 5000;
        Game.Run("tap Footer.OnClickMenus", "wait 1");
        var rows = All<ProductMenuItemsRow>();
        // There is one row per product, and 14 show ???. The three known ones are products 1, 2
        // and 12, which the guest rule test shows are owned at start.
        Assert.Equal(17, rows.Length);
        Assert.Equal(14, rows.Count(r => r.txtName.text == "???"));

        // product 3 (unowned): 3,000 bought; guest 2 needs it and is announced
        var output = Game.Run("tap ProductMenuItemsRow#2.OnClickProductMenu", "tap ProductMenuDetail.OnClickPurchars", "wait 5", "screen");
        Assert.Equal(2000, Save.Money);
        Assert.Equal(1, Product(3).GetCurrentLevel());
        // The header shows the yen amount with a thousands separator.
        Assert.Equal("2,000円", Game.Find<GameLogic>().header.txtMoney.text);
        Assert.Contains("大学生の鈴木様がご来店されるようになりました！", output);

        // next rank costs 3,000 again: too little money, the button is off
        Assert.Contains("btnPurchase is disabled", Game.Run("tap ProductMenuDetail.OnClickPurchars"));
        Assert.Equal(2000, Save.Money);
    }

    [Theory]
    [InlineData(1, 1, 1000, true, false)]      // rank 1 -> 2 costs 1,000
    [InlineData(1, 1, 999, false, false)]      // a yen short
    [InlineData(4, 0, 99999, false, false)]    // needs shop level 2
    [InlineData(1, 30, 99999, false, true)]    // top rank: no purchase, the top-rank message
    public void ProductDetailOffersTheNextRankOnlyWhenAffordable(int id, int rank, long money, bool enabled, bool top)
    {
        // Each row removes the product's level entry and adds it back at the given rank, with 0
        // meaning unowned. Then the money is set and the row at index id − 1 is opened.
        Start();
        Save.ProductLevels.RemoveAll(p => p.ProductID == id);
        if (rank > 0) Save.ProductLevels.Add(new ProductLevel { ProductID = id, Level = rank });
        Save.Money = money;
        Game.Run("tap Footer.OnClickMenus", "tap ProductMenuItemsRow#" + (id - 1) + ".OnClickProductMenu");
        var detail = Game.Find<ProductMenuDetail>();
        // At the top rank, only the message shows, starting with the final sale price. Otherwise
        // the purchase button's enabled flag must match whether the money covers the next rank:
        // 1,000 is enough from rank 1, 999 is not.
        Assert.Equal(top, detail.txtMaxRankMessage.gameObject.activeInHierarchy);
        if (top) Assert.StartsWith("最高ランクです！販売価格 23,030円", detail.txtMaxRankMessage.text);
        else Assert.Equal(enabled, detail.btnPurchase.enabled);
    }

    [Fact]
    public void CustomersListTheGuestsAndOpenTheirDetail()
    {
        Start();
        Game.Run("tap Footer.OnClickCustomers", "wait 1");
        var rows = All<CustomerItemsRow>();
        Assert.Equal(8, rows.Length);   // guest 9 (the event guest) is not enabled
        Assert.Equal("会社員の佐藤", rows[0].txtName.text);
        // Only guest 1 is known at start; every other row shows question marks.
        Assert.All(rows.Skip(1), r => Assert.Equal("？？？", r.txtName.text));
        // Every row has nine children under contentsParent, whether or not the guest is known.
        Assert.All(rows, r => Assert.Equal(9, r.contentsParent.transform.childCount));

        Game.Run("tap CustomerItemsRow#0.OnClickCustomer", "wait 1");
        var detail = Game.Find<CustomerDetail>();
        Assert.Equal("会社員の佐藤", detail.txtName.text);
        Assert.StartsWith("仕事帰りに", detail.txtDescription.text);
        // A known guest's detail shows the share buttons, and sharing prints a share line.
        Assert.True(detail.shareItems.gameObject.activeInHierarchy);
        Assert.Contains("[share]", Game.Run("tap CustomerDetail.shareItems.btnTwitter", "wait 2"));

        Game.Run("tap CustomerDetail.OnClickClose", "tap CustomerItemsRow#2.OnClickCustomer", "wait 1");
        // The same detail object is reused: the row at index 2 shows a hidden name and the
        // required-products heading, with no share buttons.
        Assert.Equal("？？？", detail.txtName.text);
        Assert.Equal("来店に必要な商品", detail.txtMenuDescription.text);
        Assert.False(detail.shareItems.gameObject.activeInHierarchy);
    }

    [Fact]
    public void AppealItemsRaiseTheLevelAndUnlockCards()
    {
        Start();
        Save.Money = 10000;
        Game.Run("tap Footer.OnClickItems", "wait 1");
        Assert.Contains("このアイテムはまだ購入できません", Game.Run("tap ShoppingItemRow#1.BuyItem", "screen"));   // item 2: locked
        Game.Run("tap DefaultDialog.btnYes");

        // item 1: 8,000 and +100 points lifts level 1 to 2
        Game.Run("tap ShoppingItemRow#0.BuyItem", "tap ShoppingItemDetail.OnClickPurchase", "wait 1", "tap DefaultDialog.btnYes");
        // 10,000 − 8,000 leaves 2,000.
        Assert.Equal(2000, Save.Money);
        Assert.False(Game.Find<ShoppingItemDetail>().btnPurchase.enabled);   // 2,000 left: not another 8,000
        Game.Run("wait 8");
        var show = Game.Find<ShowIllust>();   // the level's card stays until closed
        Assert.True(show.illustFrame.activeSelf && show.btnIllustClose.enabled);
        // Closing the card lets the level-up finish; the output gathered over the next two seconds
        // is searched for its texts.
        var output = Game.Run("tap ShowIllust.OnClickIllustClose", "wait 2", "screen");
        Assert.Equal(2, Save.AppealLevel);
        Assert.Equal(100, Save.AppealPoint);
        Assert.Equal(IllustState.New, Card(2));
        Assert.Contains(Save.LineData.Items, l => l.EventType == "Level" && l.EventValue == 2);
        // Item index 1 can now be shown because buying item 1 opens the next item in the chain, as
        // BuyingAnItemShowsTheNextInTheChain shows.
        Assert.True(Save.CanShowItem(Items.Instance.Rows[1]));
        Assert.Contains("魅力度レベルアップ！", output);
        Assert.Contains("txtAppealLevel: 魅力度 Lv.2", output);
        // Confirming the dialog after the level-up opens the chat.
        Game.Run("tap DefaultDialog.btnYes", "wait 1");
        Assert.NotNull(Game.Find<ChatItems>());

        // a privilege card for 20 gems: +5,000 points passes levels 3, 4 and 5; its card (11) is unlocked
        for (int i = 0; i < 6; i++) Game.Run("tap ChatItems.OnClickSkip", "wait 1.5");
        Game.Run("tap ChatItems.OnClickClose");
        // 25 gems pay for one 20-gem card, but not for two.
        Save.Dia = 25;
        // toggleTabs[1] switches to the second tab; row 0 there is the privilege card.
        Game.Run("tap Footer.OnClickItems", "tap ShoppingItems.toggleTabs[1]", "wait 1", "tap ShoppingItemRow#0.BuyItem",
            "tap ShoppingItemDetail.OnClickDiaPurchase", "wait 1", "tap DefaultDialog.btnYes");
        // Each of the three level-ups shows a card that has to be closed before the next one.
        for (int i = 0; i < 3; i++) Game.Run("wait 7", "tap ShowIllust.OnClickIllustClose");
        Game.Run("wait 3");
        Assert.Equal(5, Save.Dia);
        Assert.False(Game.Find<ShoppingItemDetail>().btnDiaPurchase.enabled);   // 5 gems left: not another 20
        Assert.Equal(2000, Save.Money);
        // 100 + 5,000 = 5,100 points; the gem purchase leaves the money at 2,000.
        Assert.Equal(5100, Save.AppealPoint);
        Assert.Equal(5, Save.AppealLevel);
        Assert.Equal(IllustState.New, Card(11));
        Assert.Contains(Save.LineData.Items, l => l.EventType == "Items" && l.EventValue == 11);
    }

    [Fact]
    public void ShopRemodelTakesTheCostAndGrowsTheTable()
    {
        Start();
        Save.AddAppealPoint(100);   // level 2
        // One yen short: the later upgrade from 15,000 leaves 5,000, so the shop 2 remodel costs
        // 10,000.
        Save.Money = 9999;
        Game.Run("tap Footer.OnClickShops", "wait 1");
        Assert.Equal(4, All<ShopItemRow>().Length);
        Assert.Contains("disabled", Game.Run("tap ShopItemRow#1.ClickShop", "tap ShopItemDetail.OnClickUpgrade"));
        Assert.Equal(1, Save.ShopID);

        Save.Money = 15000;
        Game.Run("tap ShopItemDetail.OnClickClose", "tap ShopItemRow#1.ClickShop", "tap ShopItemDetail.OnClickUpgrade", "wait 1", "tap DefaultDialog.btnYes", "wait 1");
        Assert.Equal(2, Save.ShopID);
        Assert.Equal(5000, Save.Money);
        Assert.Equal("5,000円", Game.Find<GameLogic>().header.txtMoney.text);
        // After the shop list closes, the debug button with argument 1 is tapped; shop 2 then has
        // 15 ProductItem slots, against the table of 10 that the resume test fills.
        Game.Run("tap ShopItems.OnClickClose", "tap GameLogic.OnClickDebugButton 1", "wait 1");
        Assert.Equal(15, All<ProductItem>().Length);

        // shop 3 (level 5, 500,000): the waiter and the hostess speak
        Save.AddAppealPoint(4900);
        Save.Money = 500000;
        Game.Run("tap Footer.OnClickShops", "tap ShopItemRow#2.ClickShop", "tap ShopItemDetail.OnClickUpgrade", "wait 1", "tap DefaultDialog.btnYes");
        Assert.Equal(3, Save.ShopID);
        // Each line is read from a screen dump taken after eight seconds; the second line appears
        // after the next button.
        Assert.Contains("オーナー、お店がすっかり豪華になりましたね！", Game.Run("wait 8", "screen"));
        Assert.Contains("さん、素敵なお店をありがとう！", Game.Run("tap MessageBox.OnClickNext", "wait 8", "screen"));
    }

    // ---- rules

    [Theory]
    [InlineData(99, 1)]
    [InlineData(100, 2)]
    [InlineData(1000000, 10)]
    public void AddAppealPointTakesTheLevelOfTheLastThresholdReached(int points, int level)
    {
        // A fresh save starts at level 1. The points go in as two adds, with the last point
        // crossing the threshold, so the level is worked out again on each add: 99 stays level 1,
        // 100 gives 2, and 1,000,000 gives 10.
        var save = new SaveData();
        save.AddAppealPoint(points - 1);
        save.AddAppealPoint(1);
        Assert.Equal(points, save.AppealPoint);
        Assert.Equal(level, save.AppealLevel);
    }

    [Fact]
    public void SavingMidShowSpendsTheSurplusAcrossTwoLevels()
    {
        Start();
        Save.AddAppealPoint(50);
        SystemManager.SurplusAppealPoint = 650;   // a purchase still animating when the game saves
        // Saving moves the surplus into the points: 50 + 650 = 700, which passes the level 2 and
        // level 3 thresholds. Cards 2 and 3 turn New, card 4 stays locked, and the log gets Level
        // entries for 2 and then 3.
        SystemManager.SetSaveData();
        Assert.Equal(0, SystemManager.SurplusAppealPoint);
        Assert.Equal(700, Save.AppealPoint);
        Assert.Equal(3, Save.AppealLevel);
        Assert.Equal(new[] { IllustState.New, IllustState.New, IllustState.Lock }, new[] { Card(2), Card(3), Card(4) });
        Assert.Equal(new[] { 2, 3 }, Save.LineData.Items.Where(l => l.EventType == "Level").Select(l => l.EventValue));
    }

    [Fact]
    public void BuyingAnItemShowsTheNextInTheChain()
    {
        var save = new SaveData();
        var items = Items.Instance.Rows;
        // A fresh save can show only the first item.
        Assert.Equal(new[] { true, false, false }, items.Take(3).Select(save.CanShowItem));
        save.PurchaseItem(items[0]);
        // Buying the first item twice makes the second item showable but not the third.
        // CanPurchaseItemIDs then holds 1 and 2, with no duplicate from the repeat purchase.
        save.PurchaseItem(items[0]);
        Assert.Equal(new[] { true, true, false }, items.Take(3).Select(save.CanShowItem));
        Assert.Equal(new[] { 1, 2 }, save.CanPurchaseItemIDs);
    }

    [Fact]
    public void OwnedProductsDecideWhichGuestsComeAndWhatTheyOrder()
    {
        Start();
        // At start only guest 1 can come, and guest 3 has nothing it can order.
        Assert.Equal(new[] { 1 }, Save.AppearanceCustomers().Select(c => c._CustomerID));
        Assert.Empty(Save.EnableProducts(Guest(3)));
        Product(3).LevelUp();
        // Taking product 3 from unowned to level 1 lets guest 2 come. Guest 2 can then order 1, 2
        // and 3, and guest 3 only 3.
        Assert.Equal(new[] { 1, 2 }, Save.AppearanceCustomers().Select(c => c._CustomerID));
        Assert.Equal(new[] { 1, 2, 3 }, Save.EnableProducts(Guest(2)).Select(p => p._ProductID));
        Assert.Equal(new[] { 3 }, Save.EnableProducts(Guest(3)).Select(p => p._ProductID));
        Assert.Equal(new[] { 1, 2, 3, 12 }, Save.EnableProducts(99).Select(p => p._ProductID));   // no such guest: all owned
    }
}
