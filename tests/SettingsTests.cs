/*
 * Drives the game through scripted taps and waits to check the settings screen, the daily
 * information page and tips, special events with their cards, the review request and the
 * other-apps list, then checks the rules under them directly. Each test starts from a finished
 * tutorial, changes SystemManager.SaveData or PlayerPrefs, and then restarts the game or runs
 * steps through Game.Run. The text that Game.Run returns is searched for marker lines such as url,
 * audio or webview ones. Save and Music are read again on every use, so they follow the current
 * save object and the SoundManager's first AudioSource after any restart.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Ev = SystemManager.SpecialEvent;

/// <summary>Settings, tips and information, special events, the review request, other apps; their rules.</summary>
public class SettingsTests
{
    /// <summary>
    /// Read through the property each time, because a restart loads a new SaveData object, as the
    /// restart test in StartTests shows.
    /// </summary>
    static SaveData Save => SystemManager.SaveData;
    /// <summary>
    /// Index 0 is the source that the sound checks treat as the music player: its isPlaying flag,
    /// clip name and volume are compared.
    /// </summary>
    static AudioSource Music => Game.Find<SoundManager>().GetComponents<AudioSource>()[0];

    /// <summary>A finished tutorial whose start shows the information page and the tips (as on a new day).</summary>
    static string StartFinishedNewDay()
    {
        Game.StartFinished();
        // Deleting both keys removes any stop-for-today mark, so the restart shows the information
        // page and then the tips; TipsShowUnlessStoppedToday shows that the tips key holds a short
        // date.
        PlayerPrefs.DeleteKey("PrefKey.Informations");
        PlayerPrefs.DeleteKey("PrefKey.Tips");
        Game.Restart(0);
        // The output of the first three seconds after the restart is returned so callers can check
        // what the start opened.
        return Game.Run("wait 3");
    }

    [Fact]
    public void SettingsShowVersionRenameSwitchSoundAndOpenLinks()
    {
        Game.StartFinished();
        // Set before settings opens, so the name field must show it when the screen is built.
        Save.UserName = "Taro";
        Game.Run("tap GameLogic.OnClickSettings", "wait 2");
        var settings = Game.Find<Settings>();
        // Only the end of the version text is compared, so a label in front of the number does not
        // matter.
        Assert.EndsWith("1.4.0", settings.txtVersion.text);
        Assert.Equal("Taro", settings.inputName.text);
        Assert.Equal(3, settings.contentsParent.GetComponentsInChildren<AppsItem>().Length);   // apps.json's apps

        // Confirming an empty input keeps the stored name and the field text; a non-empty one is
        // stored only after the DefaultDialog yes button.
        Game.Run("type", "tap Settings.OnClickInputDone");
        Assert.Equal("Taro", Save.UserName);
        Assert.Equal("Taro", settings.inputName.text);
        Game.Run("type Hanako", "tap Settings.OnClickInputDone", "tap DefaultDialog.btnYes");
        Assert.Equal("Hanako", Save.UserName);

        Assert.True(Music.isPlaying);
        // SE is switched off before BGM, so none of the later taps in this block may print the
        // system_ok audio line; one second later the music has stopped and the button label reads
        // OFF.
        Game.Run("tap Settings.btnSE", "tap Settings.btnBGM", "wait 1");
        Assert.False(Music.isPlaying);
        Assert.Equal("OFF", settings.btnBGM.GetComponentInChildren<Text>().text);
        // Each of the four taps is expected to print one url or webview line, and their outputs
        // are searched together.
        var links = Game.Run("tap Settings.btnContactUs", "tap Settings.OnClickTweet", "tap Settings.OnClickHowToUse",
            "tap Settings.OnClickWhatsNew", "wait 2");
        Assert.Contains("[url] mailto:support@hostess-game.example", links);
        Assert.Contains("[url] https://twitter.com/", links);
        Assert.Contains("[url] https://game.example/play.html", links);
        Assert.Contains("[webview] show https://game-news.example/info/news.html", links);
        Assert.DoesNotContain("[audio] system_ok", links);   // SE off

        Game.Restart(10);   // saved across starts: still off, no music
        // After the restart, both switch queries must report off and no music may play, so the
        // switch state has to come from stored data.
        Assert.False(SoundManager.IsSoundOn() || SoundManager.IsBGMOn() || Music.isPlaying);
        Game.Run("tap GameLogic.OnClickSettings", "wait 1");
        // Turning BGM on again must start the table track at once, which shows as its audio line
        // in that tap's output.
        Assert.Contains("[audio] table", Game.Run("tap Settings.btnBGM"));
        Assert.True(Music.isPlaying);
    }

    [Fact]
    public void InformationAndTipsShowOnceADayAndTheNextTipEachStart()
    {
        // A new day's start shows the information page first; the tips panel appears only after
        // that page is closed.
        var start = StartFinishedNewDay();
        Assert.Contains("[webview] show https://game-news.example/info/news.html", start);
        // The page shows its stop-for-today toggle; ticking it before closing stops only the
        // information page, not the tips.
        Assert.True(Game.Find<WebViewPanel>().Toggle.activeSelf);
        Game.Run("tap WebViewPanel.OnClickCheckbox", "tap WebViewPanel.OnClickWebClose", "wait 1");
        var tips = Game.Find<TipsViewPanel>();
        // The first start shows row 0 of the Tips table.
        Assert.Equal(Google2u.Tips.Instance.Rows[0]._Value, tips.txtValue.text);
        Game.Run("tap TipsViewPanel.OnClickClose", "wait 5");
        Assert.NotNull(Game.Find<GameLogic>());

        Game.Restart(0);   // information stopped for today, tips not: the next tip
        Assert.DoesNotContain("[webview] show https://game-news", Game.Run("wait 3"));
        // The tips move on one row between starts, so the second start shows row 1.
        Assert.Equal(Google2u.Tips.Instance.Rows[1]._Value, Game.Find<TipsViewPanel>().txtValue.text);
        // Ticking the tips checkbox this time stops the tips for today as well.
        Game.Run("tap TipsViewPanel.OnClickCheckBox", "tap TipsViewPanel.OnClickClose", "wait 5");

        Game.Restart(5);   // both stopped for today
        Assert.Null(Game.Find<TipsViewPanel>());
        Assert.Null(Game.Find<WebViewPanel>());
        Assert.NotNull(Game.Find<GameLogic>());
    }

    /// <summary>
    /// Each row pairs an event with the steps that trigger it in play, split on '|' into Game.Run
    /// commands: waiting for the guest to change, upgrading to the fourth shop row, opening the
    /// chat with all normal cards held, or tapping hearts with customer 3 at the table, once with
    /// the chat already open.
    /// </summary>
    [Theory]
    [InlineData(Ev.TargetAmount_100000000, "wait 1")]   // the guest changes (timer at 0)
    [InlineData(Ev.Birthday, "tap Footer.OnClickShops|wait 1|tap ShopItemRow#3.ClickShop|tap ShopItemDetail.OnClickUpgrade|tap DefaultDialog.btnYes")]
    [InlineData(Ev.Complete, "tap GameLogic.OnClickChat")]
    [InlineData(Ev.Customer_Hostess, "tap Footer.OnClickHeart|tap Footer.OnClickHeart|tap Footer.OnClickHeart|tap Footer.OnClickHeart|tap Footer.OnClickHeart|tap HeartItem.OnClickHeart|wait 1.1")]
    [InlineData(Ev.Customer_Hostess, "tap ChatItems.OnClickClose|tap Footer.OnClickHeart|tap Footer.OnClickHeart|tap Footer.OnClickHeart|tap Footer.OnClickHeart|tap Footer.OnClickHeart|tap GameLogic.OnClickChat|tap HeartItem.OnClickHeart|wait 1.1")]   // the chat open
    public void SpecialEventUnlocksItsCardAddsTheChatLineAndPlaysTheShow(Ev ev, string trigger)
    {
        Game.StartFinished();
        // A fixed seed makes the random picks during the run repeat from one test run to the next.
        UnityEngine.Random.InitState(7);
        Save.LastCustomerEventTime = DateTime.Now;   // the next guest is a normal one
        Save.AppealLevel = 10;
        Save.ShopID = 3;
        // Level 10, shop 3 and every product at level 1 leave Birthday one step short, because the
        // rule rows need shop 4; the upgrade in its trigger completes the condition. Birthday gets
        // 20,000,000, which is below the 100,000,000 target, so the money event cannot fire in its
        // place.
        Save.Money = ev == Ev.Birthday ? 20000000 : 100000000;
        Save.ProductLevels = Google2u.Products.Instance.Rows.Select(p => new ProductLevel { ProductID = p._ProductID, Level = 1 }).ToList();
        // Holding cards 1 to 22 in Normal state is the condition under which the rule rows make
        // Complete fire.
        if (ev == Ev.Complete) Enumerable.Range(1, 22).ToList().ForEach(id => Save.UnlockIllust(id, Utilities.IllustState.Normal));
        // A zero change timer makes the guest change on the first wait of the money event's
        // trigger.
        if (ev == Ev.TargetAmount_100000000) Save.TableData.CustomerChangeTimeCount = 0;
        if (ev == Ev.Customer_Hostess) Save.TableData.CustomerID = 3;   // customer 3 (rowIds.ID_4)
        SystemManager.SetSaveData();
        Game.Restart(10);
        // Writing the save and restarting load the changes the normal way; the chat log is cleared
        // after the load, so any Event line must come from this run.
        Save.LineData.Items.Clear();

        // The trigger repeats, at most 100 times, until a card whose id equals the event's number
        // is unlocked; the event value doubles as the card id.
        for (int i = 0; i < 100 && !Save.UnlockIllusts.Exists(u => u.IllustID == (int)ev); i++) Game.Run(trigger.Split('|'));
        bool shown = false;
        // Runs at least two rounds and at most 30, and keeps going while a ShowIllust panel exists
        // or the character change is pending. Each round taps skip and both close buttons, and
        // shown records whether the panel appeared in any round.
        for (int i = 0; i < 30 && (Game.Find<ShowIllust>() != null || Game.Find<GameLogic>().IsCharacterChangeWait || i < 2); i++)
        {
            Game.Run("tap ChatItems.OnClickSkip", "tap ShowIllust.OnClickCloseText", "tap ShowIllust.OnClickIllustClose", "wait 1");
            shown |= Game.Find<ShowIllust>() != null;
        }

        Assert.True(shown);
        Assert.Null(Game.Find<ShowIllust>());   // played to its end
        Assert.False(Game.Find<GameLogic>().IsCharacterChangeWait);
        // A card unlocked by the event gets New status, not Normal.
        Assert.Equal(Utilities.IllustState.New, Save.UnlockIllusts.Find(u => u.IllustID == (int)ev).Status);
        // The chat log must hold an Event entry whose value is the event's number.
        Assert.Contains(Save.LineData.Items, l => l.EventType == "Event" && l.EventValue == (int)ev);
    }

    [Fact]
    public void ClosingTheChatAtAReviewLevelAsksForAReview()
    {
        StartFinishedNewDay();   // the information file asks for reviews
        // Both panels are closed without ticking their boxes; the five-second wait brings up the
        // game scene.
        Game.Run("tap WebViewPanel.OnClickWebClose", "wait 1", "tap TipsViewPanel.OnClickClose", "wait 5");
        // At level 4 with an empty log, closing the chat brings up a dialog; answering No and then
        // Yes ends at the support mail url.
        Save.AppealLevel = 4;
        Save.LineData.Items.Clear();
        Game.Run("tap GameLogic.OnClickChat", "wait 1", "tap ChatItems.btnClose");
        var mail = Game.Run("tap DefaultDialog.btnNo", "wait 1", "tap DefaultDialog.btnYes");
        Assert.Contains("[url] mailto:support@hostess-game.example", mail);

        // At level 5, answering Yes twice ends at the review url instead and adds one gem.
        Save.AppealLevel = 5;
        int dia = Save.Dia;
        Game.Run("tap GameLogic.OnClickChat", "wait 1", "tap ChatItems.btnClose");
        var review = Game.Run("tap DefaultDialog.btnYes", "wait 1", "tap DefaultDialog.btnYes");
        Assert.Contains("[url] https://reviews.example/", review);
        Assert.Equal(dia + 1, Save.Dia);

        Game.Run("wait 1", "tap DefaultDialog.btnYes", "wait 1");   // thanks
        Save.AppealLevel = 6;   // reviewed: asked no more
        Game.Run("tap GameLogic.OnClickChat", "wait 1", "tap ChatItems.btnClose", "wait 1");
        // Once the review was given, closing the chat brings up no dialog at all.
        Assert.Null(Game.Find<DefaultDialog>());
    }

    [Fact]
    public void OtherAppsBannerListsAppPrAppsWithIconsAndOpensThem()
    {
        Game.StartFinished();
        // These are the AppsItem rows under the game scene itself; two titles are expected, in
        // this order.
        var apps = Game.Find<GameLogic>().GetComponentsInChildren<AppsItem>();
        Assert.Equal(new[] { "パズルゲーム", "カフェ経営ゲーム" }, apps.Select(a => a.txtAppTitle.text));
        // Every icon must be enabled and have a sprite.
        Assert.All(apps, a => Assert.True(a.imgAppIcon.enabled && a.imgAppIcon.sprite != null));
        // Index 1 is the second item; its tap must print that app's url line.
        Assert.Contains("[url] https://apps.example/android/cafe", Game.Run("tap AppsItem#1.OnClickURL"));
    }

    // ---- rules

    [Theory]
    [InlineData(Ev.TargetAmount_100000000, 100000000, 10, 3, 17, "", true)]
    [InlineData(Ev.TargetAmount_100000000, 99999999, 10, 3, 17, "", false)]
    [InlineData(Ev.TargetAmount_100000000, 100000000, 10, 3, 17, "21", false)]   // held already
    [InlineData(Ev.TargetAmount_300000000, 300000000, 10, 3, 17, "21", true)]
    [InlineData(Ev.TargetAmount_300000000, 299999999, 10, 3, 17, "21", false)]
    [InlineData(Ev.Birthday, 0, 10, 4, 17, "", true)]
    [InlineData(Ev.Birthday, 0, 10, 3, 17, "", false)]
    [InlineData(Ev.Birthday, 0, 9, 4, 17, "", false)]
    [InlineData(Ev.Birthday, 0, 10, 4, 16, "", false)]
    [InlineData(Ev.Complete, 0, 1, 1, 3, "1-22", true)]
    [InlineData(Ev.Complete, 0, 1, 1, 3, "1-21,24-30", false)]   // special cards don't count
    [InlineData(Ev.Complete, 0, 1, 1, 3, "1-22,23", false)]
    [InlineData(Ev.Customer_Host, 0, 1, 1, 3, "", true)]
    [InlineData(Ev.Customer_Rich, 0, 1, 1, 3, "19", false)]
    [InlineData(Ev.Noting, 100000000, 10, 4, 17, "", false)]
    public void SpecialEventCheckFiresOnlyWhenItsConditionsHoldAndTheCardIsNotHeld(Ev ev, long money, int level, int shop, int products, string cards, bool fires)
    {
        // Parameters are money, appeal level, shop id, how many products are owned at level 1, and
        // held card ids as comma-separated ranges. By the rows, the money events fire from their
        // exact target, the 100,000,000 one no longer fires once card 21 is held, Birthday needs
        // level 10, shop 4 and 17 products, Complete fires with cards 1 to 22 but not with 22
        // missing or with card 23 also held, and Noting returns None even with the other events'
        // conditions met.
        Game.StartFinished();
        Save.Money = money;
        Save.AppealLevel = level;
        Save.ShopID = shop;
        Save.ProductLevels = Enumerable.Range(1, products).Select(id => new ProductLevel { ProductID = id, Level = 1 }).ToList();
        // Cleared so that only the listed cards are held.
        Save.UnlockIllusts.Clear();
        foreach (var range in cards.Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            // A range with one number has a single end, so the first and last element are the same
            // id: "21" gives [21] and adds card 21, while "1-22" gives [1, 22] and adds 22 cards.
            var ends = range.Split('-').Select(int.Parse).ToArray();
            for (int id = ends[0]; id <= ends[ends.Length - 1]; id++) Save.UnlockIllust(id, Utilities.IllustState.Normal);
        }
        // SpecialEventCheck returns the event it was given when the event fires, and None
        // otherwise.
        Assert.Equal(fires ? ev : Ev.None, SystemManager.SpecialEventCheck(ev));
    }

    [Theory]
    [InlineData(1, 0, 4, 4, true)]
    [InlineData(1, 0, 4, 7, true)]
    [InlineData(1, 0, 4, 3, false)]
    [InlineData(0, 0, 4, 5, false)]   // the information file doesn't ask
    [InlineData(1, 1, 4, 5, false)]   // reviewed already
    public void CanAppReviewLevelAsksOncePerLevelReached(int review, int reviewed, int next, int level, bool asks)
    {
        Game.StartFinished();
        // review is the information file's request flag and reviewed the done flag; next is the
        // level to ask at. Example: with next 4 and level 7 it asks once and moves next to 8; with
        // level 3 it does not ask and next stays 4.
        PlayerPrefs.SetInt("PrefKey.Review", review);
        PlayerPrefs.SetInt("PrefKey.Reviewed", reviewed);
        Save.NextReviewAppealLevel = next;
        Save.AppealLevel = level;
        Assert.Equal(asks, Save.CanAppReviewLevel());
        Assert.False(Save.CanAppReviewLevel());   // not again at the same level
        Assert.Equal(asks ? level + 1 : next, Save.NextReviewAppealLevel);
    }

    [Fact]
    public void SoundSwitchesAreKeptAndSilenceNewSoundsAndBgmChangesAfterAFade()
    {
        Game.StartFinished();
        Assert.True(Music.isPlaying);
        // The game scene starts with the table track playing.
        Assert.Equal("table", Music.clip.name);
        SoundManager.PlayBGM("table_event");
        Assert.Equal("table", Music.clip.name);   // fades out first
        // One second of engine time finishes the fade; the new track then plays at the full BGM
        // volume.
        Engine.Run(1);
        Assert.Equal("table_event", Music.clip.name);
        Assert.Equal(SoundManager.VolumeBGM, Music.volume);
        Assert.True(Music.isPlaying);
        SoundManager.PlayBGM("table");
        SoundManager.PlayBGM("table_event");   // the track playing, asked again mid-fade: it stays
        Engine.Run(1);
        Assert.Equal("table_event", Music.clip.name);
        Assert.Equal(SoundManager.VolumeBGM, Music.volume);
        SoundManager.PlayBGM("table");
        SoundManager.StopBGM();   // mid-fade: no queued track starts afterwards
        Engine.Run(1);
        Assert.False(Music.isPlaying);

        // Both switches go from on to off. After that, PlayBGM starts no music and neither the
        // wait nor the chat tap prints any audio line.
        SoundManager.SwitchBGM();
        SoundManager.SwitchSound();
        SoundManager.StopBGM();
        SoundManager.PlayBGM("table");
        var played = Game.Run("wait 1", "tap GameLogic.OnClickChat", "wait 1");
        Assert.False(Music.isPlaying);
        Assert.DoesNotContain("[audio]", played);
        Assert.False(SoundManager.IsSoundOn() || SoundManager.IsBGMOn());
        SoundManager.SwitchSound();
        Assert.True(SoundManager.IsSoundOn());
        Assert.True(SoundManager.ReStartBGM());   // the stopped clip plays again
        Assert.True(Music.isPlaying);
    }

    [Theory]
    [InlineData(0, false)]
    [InlineData(-1, true)]
    public void TipsShowUnlessStoppedToday(int stoppedDaysAgo, bool shows)   // information takes the same code; the returning start and the tips test start with neither key
    {
        // A stop date of today hides the tips; yesterday's date lets them show.
        Game.StartFinished();
        PlayerPrefs.SetString("PrefKey.Tips", DateTime.Now.AddDays(stoppedDaysAgo).ToShortDateString());
        Assert.Equal(shows, SystemManager.CanShowTips());
        // SetTipsCheck(true) stores today's stop and SetTipsCheck(false) lifts it again, whatever
        // date the key held before.
        SystemManager.SetTipsCheck(true);
        Assert.False(SystemManager.CanShowTips());
        SystemManager.SetTipsCheck(false);
        Assert.True(SystemManager.CanShowTips());
    }
}
