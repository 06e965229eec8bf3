/*
 * These tests drive the game scene with Game's typed commands ("tap Class.Method", "wait n",
 * "pause", "resume") and then check the save, the live UI components and the printed output that
 * Game.Run captures. Start boots a player whose tutorial is done and closes the first login bonus.
 * When given a setup, it also edits the save, stores it and boots again, so that scene tests begin
 * from a known save. The Fact tests from the gem shop down to the login bonus play whole flows
 * through the scene. The later rule tests call LoginData, LineData, SaveData and SystemManager
 * methods directly, building new LoginData, LineData and SaveData objects in the test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google2u;
using UnityEngine;
using Utilities;
using Utilities.SQ;
using Xunit;

/// <summary>The gem shop, chat, album, event guest, movie reward, share and login bonus, and the rules under them.</summary>
public class ExtrasTests
{
    /// <summary>
    /// Read anew on each access, so after a Restart it gives the save the latest boot loaded.
    /// </summary>
    static SaveData Save { get { return SystemManager.SaveData; } }

    /// <summary>
    /// Returned as a list so tests can count, index and search the components of type T that the
    /// engine reports active.
    /// </summary>
    static List<T> Live<T>() where T : Component { return Engine.ActiveComponents(typeof(T)).Cast<T>().ToList(); }

    /// <summary>A finished tutorial's game scene, the first day's login bonus closed; setup changes the save, then the app starts again.</summary>
    static void Start(Action<SaveData> setup = null)
    {
        Game.StartFinished();
        Game.Run("tap LoginBonusPanel.OnClickClose", "wait 2");
        // Without setup the first boot is kept. So Start() boots once, while Start(s => { }) boots
        // twice.
        if (setup == null) return;
        setup(Save);
        // Stored before Restart so the next boot on the same data folder starts from the edited
        // save.
        SystemManager.SetSaveData();
        Game.Restart(10);
    }

    [Fact]
    public void GemShopSellsOnlyWhenTheStoreSaysPaid()
    {
        Start(s => { });   // the game scene's second boot in this process: the store's static handlers are not subscribed twice
        int dia = Save.Dia;
        Game.Run("tap GameLogic.OnClickDiaItems", "wait 1");
        var rows = Live<DiaItemRow>();
        // There is one row per gem pack in the Dias table. Each row's price text must equal the
        // store's localized price for the SKU that GetIdentifier maps its identifier to.
        Assert.Equal(Dias.Instance.Rows.Count, rows.Count);
        foreach (var row in rows)
            Assert.Equal(PurchaseManager.Instance.ProductList[SystemManager.GetIdentifier(row.dia._Identifier)].localizedPrice, row.txtPriceValue.text);

        // Row #2 is the third row, since # indexes count from zero as FindLastIndex does in the
        // chat test. Its pack is dias.pack.003. The store reports it unpaid, so gems stay the same
        // and no dialog opens.
        var output = Game.Run("tap DiaItemRow#2.OnClickDone", "wait 2");
        Assert.Contains("[store] purchase dias.pack.003 unpaid", output);
        Assert.Equal(dia, Save.Dia);
        Assert.Empty(Live<DefaultDialog>());

        // paid, played by the test alone: the store holds the item as bought and answers the purchase itself
        var bought = new GooglePurchaseTemplate { SKU = "dias.pack.003" };
        AndroidInAppPurchaseManager.Instance.Inventory.Purchases.Add(bought);
        AndroidInAppPurchaseManager.ActionProductPurchased(new BillingResult(0, "OK", bought));
        Game.Run("wait 2");
        Assert.Empty(AndroidInAppPurchaseManager.Instance.Inventory.Purchases);   // the game consumed it
        // This pack adds 55 gems. Both the purchase dialog's title and the shop's gem counter show
        // that number.
        Assert.Equal(dia + 55, Save.Dia);
        Assert.Contains("55", Live<DefaultDialog>().Single().txtTitle.text);
        Assert.Contains("55", Game.Find<DiaItems>().txtDiaValue.text);
    }

    [Fact]
    public void ChatShowsNewLinesOneByOneAndAPictureOpensTheAlbum()
    {
        Start(s =>
        {
            s.LineData.SetItem("Level", 2);
            s.LineData.Items[0].IsNew = false;   // read in the tutorial
            s.LineData.SetItem("Level", 3);
            s.UnlockIllust(2, IllustState.Normal);
            s.UnlockIllust(3, IllustState.New);
        });
        var game = Game.Find<GameLogic>();
        // Level 2's first item was marked read and level 3's was left new, so the badge shows 1.
        Assert.Equal("1", game.txtLineBadgeValue.text);

        Game.Run("tap GameLogic.OnClickChat", "wait 1");
        var chat = Game.Find<ChatItems>();
        // This is a Func so the row count is taken again after each tap.
        Func<int> shown = () => chat.contentsParent.GetComponentsInChildren<ChatItemsRow>().Length;
        Assert.False(game.lineBadgeFrame.activeSelf);
        // Opening the chat hides the badge frame and clears the count in the save.
        Assert.Equal(0, Save.LineData.BadgeCount());
        Assert.Equal(4, shown());   // level 2's four lines at once; level 3's wait for a tap each
        Game.Run("tap ChatItems.OnClickSkip", "wait 1");
        Assert.Equal(5, shown());
        Game.Run("tap ChatItems.OnClickSkip", "wait 1", "tap ChatItems.OnClickSkip", "wait 1", "tap ChatItems.OnClickSkip", "wait 1");
        // Each skip shows one more line: 4, then 5, then 8 after three more taps. With no lines
        // left, the skip button is hidden.
        Assert.Equal(8, shown());
        Assert.False(chat.btnSkip.gameObject.activeSelf);

        // This finds the last row that shows a picture without a message. Its zero-based index
        // names the row in the tap command.
        int picture = Live<ChatItemsRow>().FindLastIndex(r => r.frameIllust.activeSelf && !r.frameMessage.activeSelf);
        Game.Run("tap ChatItemsRow#" + picture + ".OnClickIllust", "wait 1");
        var album = Game.Find<IllustsAlbum>();
        Assert.True(album.illustDetail.activeSelf);
        Assert.Equal(2, album.m_easyFlow.saveData.beginFlowIndex);   // card 3, after cards 1 and 2
    }

    [Fact]
    public void AlbumOpensOnlyHeldCardsAndSeesTheNewOne()
    {
        Start(s => s.UnlockIllust(2, IllustState.New));
        Game.Run("tap GameLogic.OnClickChat", "wait 1", "tap ChatItems.OnClickAlbum", "wait 1");
        var album = Game.Find<IllustsAlbum>();
        int normal = Illusts.Instance.Rows.Count(r => r._UnlockType != 5);
        // The count excludes unlock type 5 cards, which are listed under the special parent
        // instead. Cards 1 and 2 are held, so the text ends "2 / normal".
        Assert.EndsWith("2 / " + normal, album.txtHoldCount.text);
        Assert.Equal(Illusts.Instance.Rows.Count - normal, album.contentsSpecialParent.GetComponentsInChildren<IllustsItemRow>().Length);

        // Row #4's button is disabled, so the tap only prints that and the detail stays closed.
        Assert.Contains("disabled: nothing happens", Game.Run("tap IllustsItemRow#4.OnClickIllust"));
        Assert.False(album.illustDetail.activeSelf);

        Game.Run("tap IllustsItemRow#1.OnClickIllust", "wait 1");
        Assert.True(album.illustDetail.activeSelf);
        // Opening row #1 (card 2) builds a flow with one cover per held card, which is two. It
        // also turns card 2 from New to Normal.
        Assert.Equal(2, album.m_easyFlow.coverList.Count);
        Assert.Equal(IllustState.Normal, Save.UnlockIllusts.Find(u => u.IllustID == 2).Status);
        Assert.Equal(IllustState.New, Save.UnlockIllusts.Find(u => u.IllustID == 1).Status);   // not the one opened

        Game.Run("tap IllustsAlbum.OnClickDetailClose", "wait 1");
        Assert.False(album.illustDetail.activeSelf);
        // This uses == rather than Assert.Null because a destroyed UnityEngine.Object compares
        // equal to null through Unity's == but is not a null reference.
        Assert.True(album.m_easyFlow == null);
    }

    [Fact]
    public void PhoneCallsTheGuestWithATicketThenAGemThenSendsToTheGemShop()
    {
        // Starting with exactly one gem and the login bonus's one ticket lets each of the three
        // calls take a different path.
        Start(s => s.Dia = 1);
        var game = Game.Find<GameLogic>();
        Assert.Equal(1, Save.EventTicket);   // the login bonus's

        // The first call spends the ticket and brings guest 9, with the event effect shown.
        Game.Run("tap GameLogic.OnClickPhone", "wait 1", "tap DefaultDialog.btnYes", "wait 8");
        Assert.Equal(0, Save.EventTicket);
        Assert.Equal(9, Save.TableData.CustomerID);
        Assert.True(game.eventEffectFrame.activeSelf);

        // With no ticket left, the call goes through btnEvents and costs the one gem, bringing
        // guest 9 again.
        Game.Run("tap GameLogic.OnClickPhone", "wait 1", "tap DefaultDialog.btnEvents", "wait 1", "tap DefaultDialog.btnYes", "wait 8");
        Assert.Equal(0, Save.Dia);
        Assert.Equal(9, Save.TableData.CustomerID);

        // With neither ticket nor gem, two confirmations still leave the gem shop closed. Only the
        // OK on the "no gems" dialog opens it.
        Game.Run("tap GameLogic.OnClickPhone", "wait 1", "tap DefaultDialog.btnYes", "wait 1", "tap DefaultDialog.btnYes", "wait 1");
        Assert.Null(Game.Find<DiaItems>());
        Game.Run("tap DefaultDialog.btnYes", "wait 1");   // "no gems": OK
        Assert.NotNull(Game.Find<DiaItems>());
    }

    [Fact]
    public void MovieRewardAddsOneTicketWhenDue()
    {
        // Seven hours is under shop 1's eight-hour span, so the movie button is hidden and the tap
        // finds nothing on screen.
        Start(s => s.LastMovieEventTime = DateTime.Now.AddHours(-7));   // shop 1: due after 8 hours
        Assert.Contains("not on screen", Game.Run("tap GameLogic.OnClickMovieAd"));

        // A new save has no last movie time, so the movie reward is due at once.
        Start();   // a new save: due
        var movie = Game.Find<GameLogic>().uiButtons[5].gameObject;
        Assert.True(movie.activeSelf);
        int tickets = Save.EventTicket;
        var output = Game.Run("tap GameLogic.OnClickMovieAd", "wait 5", "tap MessageBox.OnClickNext", "wait 1", "tap DefaultDialog.btnYes", "wait 2");
        Assert.Contains("[ad] movie reward", output);
        Assert.Equal(tickets + 1, Save.EventTicket);
        Assert.False(movie.activeSelf);
        // Watching resets the span, so the button hides and the reward is no longer due.
        Assert.False(Save.CanMovieEvent());
    }

    [Fact]
    public void ShareGivesATicketOnceADay()
    {
        Start();
        // Index 4 of uiButtons is the share button, as index 5 is the movie button.
        var share = Game.Find<GameLogic>().uiButtons[4].gameObject;
        int tickets = Save.EventTicket;
        Assert.True(share.activeSelf);
        // Sharing to Twitter logs a "[share] " line, adds one ticket, hides the button and closes
        // the dialog.
        var output = Game.Run("tap GameLogic.OnClickShare", "wait 1", "tap DefaultDialog.shareItems.btnTwitter", "wait 1");
        Assert.Contains("[share] ", output);
        Assert.Equal(tickets + 1, Save.EventTicket);
        Assert.False(share.activeSelf);
        Assert.Empty(Live<DefaultDialog>());
    }

    [Fact]
    public void LoginBonusOnResumeNextDayGivesTheFourthDaysGem()
    {
        Start();
        int dia = Save.Dia, tickets = Save.EventTicket;
        Save.LoginData.CurrentLoginDay = 3;
        Save.LoginData.LastLoginDateTime = DateTime.Now.AddDays(-1);
        // Setting day 3 and a last login of yesterday makes the pause and resume check give day 4.
        // Day 4 is a diamond day, so the save gains one gem and no ticket.
        Game.Run("pause", "resume", "wait 3");
        var rows = Game.Find<LoginBonusPanel>().GetComponentsInChildren<LoginBonusRow>();
        Assert.Equal(new[] { true, true, true, false, false, false, false }, rows.Select(r => r.Data.isGet));
        Assert.True(rows[3].Data.isCurrent);
        Assert.Equal(new[] { 4, 7 }, rows.Where(r => r.Data.type == LoginBonusData.Type.Diamond).Select(r => r.Data.day));
        Assert.Equal(dia + 1, Save.Dia);
        Assert.Equal(tickets, Save.EventTicket);

        Game.Run("tap LoginBonusPanel.OnClickClose", "wait 2");
        Assert.Null(Game.Find<LoginBonusPanel>());
        // Closing the panel must leave the game scene no longer waiting on a character change.
        Assert.False(Game.Find<GameLogic>().IsCharacterChangeWait);
    }

    // ---- rules

    [Theory]
    [InlineData(0, 3, false, 3, 3)]      // same day
    [InlineData(1, 3, true, 4, 4)]       // next day
    [InlineData(2, 3, true, 1, 1)]       // a day missed
    [InlineData(1, 6, true, 7, 7)]       // the week's last day
    [InlineData(1, 7, true, 1, 8)]       // the week wraps, the streak goes on
    public void CheckLoginBonus(int daysAgo, int day, bool bonus, int nextDay, int serial)
    {
        var login = new LoginData { CurrentLoginDay = day, SerialLoginDay = day };
        // Noon keeps the time clear of midnight, so daysAgo alone sets the calendar gap. For
        // example, 1 day ago on day 7 gives a bonus: the day wraps to 1 and the streak reaches 8.
        login.LastLoginDateTime = DateTime.Now.Date.AddHours(12).AddDays(-daysAgo);
        Assert.Equal(bonus, login.CheckLoginBonus());
        Assert.Equal(nextDay, login.CurrentLoginDay);
        Assert.Equal(serial, login.SerialLoginDay);
        // A second check on the same day gives no bonus and, going by the first case, leaves both
        // counters where they are.
        Assert.False(login.CheckLoginBonus());   // once a day
    }

    [Fact]
    public void LineBadgesCountEachNewEventOnce()
    {
        var lines = new LineData();
        lines.SetItem("Level", 2);
        lines.SetItem("Event", 21);
        lines.SetItem("Level", 2);
        // Adding Level 2 twice keeps one item, so there are two items and two badges.
        Assert.Equal(2, lines.BadgeCount());
        Assert.Equal(2, lines.Items.Count);
        lines.Items.ForEach(i => i.IsNew = false);
        lines.SetItem("Event", 21);
        // Once everything is read, setting Event 21 again counts one badge.
        Assert.Equal(1, lines.BadgeCount());
    }

    [Theory]
    [InlineData(null, true)]
    [InlineData(0, false)]        // today
    [InlineData(-10, true)]       // yesterday at 23:50
    public void IsShareBonusOncePerDate(int? minutesFromMidnight, bool bonus)
    {
        var save = new SaveData();
        if (minutesFromMidnight.HasValue) save.LastShareTime = DateTime.Now.Date.AddMinutes(minutesFromMidnight.Value);
        // Midnight today counts as already shared. 23:50 yesterday, only minutes earlier, gives a
        // bonus, so the rule goes by calendar date and not by 24 hours.
        Assert.Equal(bonus, save.IsShareBonus());
    }

    [Theory]
    [InlineData(1, 8, 12)]
    [InlineData(3, 4, 8)]
    [InlineData(4, 2, 6)]
    public void MovieAndGuestEventSpansPerShop(int shop, double movieHours, double guestHours)
    {
        // Without this boot the rules would see the tutorial scene a new player starts with, not
        // the completed one.
        Game.StartFinished();
        var save = new SaveData { ShopID = shop };
        Func<double, DateTime> ago = h => DateTime.Now.AddHours(-h);
        // The times sit 0.1 hours on either side of each span. For shop 1, a movie 7.9 hours ago
        // is not due and one 8.1 hours ago is.
        save.LastMovieEventTime = save.LastMovieVibeTime = ago(movieHours - 0.1);
        save.LastCustomerEventTime = ago(guestHours - 0.1);
        Assert.False(save.CanMovieEvent() || save.CanMovieVibration() || save.CanCustomerSpecialEvent());
        save.LastMovieEventTime = save.LastMovieVibeTime = ago(movieHours + 0.1);
        save.LastCustomerEventTime = ago(guestHours + 0.1);
        Assert.True(save.CanMovieEvent() && save.CanMovieVibration() && save.CanCustomerSpecialEvent());
        // While the tutorial is on its Phone scene, none of the three events is allowed, even when
        // due.
        TutorialManager.SetScene(TutorialManager.Scene.Phone);
        Assert.False(save.CanMovieEvent() || save.CanMovieVibration() || save.CanCustomerSpecialEvent());
    }

    [Fact]
    public void EveryGemPackComesBackToItsRowThroughGetIdentifier()
    {
        foreach (var dia in Dias.Instance.Rows)
        {
            var sku = SystemManager.GetIdentifier(dia._Identifier);
            Assert.Same(dia, SystemManager.GetPurchaseItem(SystemManager.GetIdentifier(sku)));
            // GetIdentifier maps a table identifier to its store SKU, and with true maps it back.
            // GetPurchaseItem must then find the very same row object.
            Assert.Equal(dia._Identifier, SystemManager.GetIdentifier(sku, true));
        }
        // Worked example: "pack.product.002" becomes "pack.products.002", and the reverse call
        // turns it back.
        Assert.Equal("pack.products.002", SystemManager.GetIdentifier("pack.product.002"));
        Assert.Equal("pack.product.002", SystemManager.GetIdentifier("pack.products.002", true));
    }
}
