/*
 * Drives the tutorial through the test harness's command strings and checks what the player would
 * see and what gets saved: the intro's name entry, the game tutorial from GameIntro to the end,
 * and how TutorialManager groups and orders its scenes. Showing, Talk and Until poll the game by
 * running "wait" and "tap" commands in bounded loops, then assert, so a stalled tutorial fails the
 * test instead of hanging it.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Scene = TutorialManager.Scene;

/// <summary>The intro and name, the game tutorial, and the tutorial's scene order.</summary>
public class TutorialTests
{
    /// <summary>
    /// True only when a message box exists and its next arrow is active in the hierarchy, that is,
    /// when a tap on the box would be taken.
    /// </summary>
    static bool Showing()
    {
        var box = Game.Find<MessageBox>();
        return box != null && box.btnNextArrow.gameObject.activeInHierarchy;
    }

    /// <summary>Waits for the message box, then taps it on (a second apart, as a player reads) while it shows, or until done().</summary>
    internal static void Talk(Func<bool> done = null)
    {
        // Gives the box up to 10 one-second waits to appear; if it never shows and done is null,
        // the next loop ends at once.
        for (int i = 0; i < 10 && !Showing(); i++) Game.Run("wait 1");
        // With done given, rounds run until done() holds, up to 60 of them; without it, until the
        // box stops showing. "wait 0" stands in for the tap when the box is hidden, so every round
        // still ends with a one-second wait.
        for (int i = 0; i < 60 && (done != null ? !done() : Showing()); i++)
            Game.Run(Showing() ? "tap MessageBox.OnClickNext" : "wait 0", "wait 1");
        // The message names the scene reached, which shows where the tutorial stopped.
        Assert.True(done == null || done(), "stuck at " + TutorialManager.GetScene());
    }

    static void Until(Scene left, params string[] commands)
    {
        // Each round runs the whole command list, up to 200 rounds, while the scene is still the
        // one to leave.
        for (int i = 0; i < 200 && TutorialManager.GetScene() == left; i++) Game.Run(commands);
        Assert.NotEqual(left, TutorialManager.GetScene());
    }

    [Fact]
    public void IntroTakesTheNameAndLoadsTheGame()
    {
        Game.StartNew();
        var box = Game.Find<MessageBox>();
        // Three taps in one frame after the box appears; the next assertion requires the box to
        // end up showing the localized text of tutorial row 2.
        var output = Game.Run("wait 2", "tap MessageBox.OnClickNext", "tap MessageBox.OnClickNext", "tap MessageBox.OnClickNext", "wait 5");   // next, skip, next at once
        Assert.DoesNotContain("[error]", output);
        Assert.Equal(Google2uStringLocalize.Text(Google2u.Tutorials.Instance.Rows[2]), box.txtMessage.text);
        Talk(() => TutorialManager.GetScene() == Scene.NameRegistered && Game.Find<IntroLogic>().inputFrame.activeInHierarchy);
        var intro = Game.Find<IntroLogic>();
        Assert.Equal(Scene.NameRegistered, TutorialManager.GetScene());

        // An empty name is refused: the name frame stays open, the reply box stays hidden, and the
        // scene stays NameRegistered.
        Game.Run("type ", "tap IntroLogic.OnClickSetName", "wait 1");
        Assert.True(intro.inputFrame.activeInHierarchy);
        Assert.False(intro.messageBoxInput.gameObject.activeSelf);
        Assert.Equal("", intro.inputName.text);
        Assert.Equal(Scene.NameRegistered, TutorialManager.GetScene());

        Game.Run("type 太郎", "tap IntroLogic.OnClickSetName", "wait 2");
        Assert.Equal("太郎", SystemManager.SaveData.UserName);
        Assert.Equal("太郎さんですね！", intro.messageBoxInput.txtMessage.text);

        Talk(() => Game.Find<GameLogic>() != null);
        Assert.Equal(Scene.GameIntro, TutorialManager.GetScene());
        Game.Run("quit");
        // Reads the file written on quit, decrypts it and parses the JSON, so the name is checked
        // on disk and not just in memory.
        var saved = Utilities.SQ.Encryption.AES.Decrypt(File.ReadAllText(SystemManager.GetSaveDataPath()));
        Assert.Equal("太郎", LitJson.JsonMapper.ToObject<SaveData>(saved).UserName);
    }

    [Fact]
    public void GameTutorialRunsFromGameIntroToCompleted()
    {
        Game.StartNew(1);
        // Setting the scene before the restart makes the new boot open the game scene at
        // GameIntro.
        TutorialManager.SetScene(Scene.GameIntro);   // a player who finished the intro
        Game.Restart(8);

        Talk();
        Game.Run("tap ProductItem.PointerExitProduct");
        Talk();
        Assert.Equal(Scene.Heart, TutorialManager.GetScene());
        Game.Run("tap Footer.OnClickHeart");
        Talk();
        Game.Run("tap Footer.OnClickHeart", "tap Footer.OnClickHeart", "tap Footer.OnClickHeart", "tap Footer.OnClickHeart", "wait 1",
            "tap HeartItem.OnClickHeart");
        // The same three taps at once as in the intro; the box must land on the Phone scene's
        // first text without an error.
        var output = Game.Run("wait 5", "tap MessageBox.OnClickNext", "tap MessageBox.OnClickNext", "tap MessageBox.OnClickNext", "wait 5");   // next, skip, next at once
        Assert.DoesNotContain("[error]", output);
        Assert.Equal(Google2u.Tutorials.Instance.Rows.Find(t => t._Scene == (int)Scene.Phone)._Text, Game.Find<MessageBox>().txtMessage.text);
        Talk();
        Assert.Equal(Scene.Phone, TutorialManager.GetScene());
        Game.Run("tap GameLogic.OnClickPhone", "wait 1", "tap DefaultDialog.btnYes", "wait 5");
        Talk();
        Assert.Equal(0, SystemManager.SaveData.EventTicket);   // the ticket the boy gave is spent
        // Taps products every half second until the scene moves past MafieEvent; the money check
        // that follows expects at least 30,000 by then.
        Until(Scene.MafieEvent, "tap ProductItem.PointerExitProduct", "wait 0.5");
        Assert.True(SystemManager.SaveData.Money >= 30000);
        Talk();

        Game.Run("tap Footer.OnClickItems", "wait 0.5");
        Talk();
        Game.Run("tap ShoppingItemRow@1.BuyItem", "wait 0.5", "tap ShoppingItemDetail.OnClickPurchase", "wait 0.5", "tap DefaultDialog.btnYes", "wait 3");
        Assert.Equal(2, SystemManager.SaveData.AppealLevel);
        Game.Run("wait 3", "tap ShowIllust.OnClickIllustClose");
        Talk();
        Assert.Equal(Scene.Chat, TutorialManager.GetScene());
        // Skips the chat lines and then taps the boy's messages until the scene leaves Chat.
        Until(Scene.Chat, "tap ChatItems.OnClickSkip", "tap MessageBox.OnClickNext", "wait 1");   // the lines, then the boy
        Talk();

        Game.Run("tap CustomerItemsRow.OnClickCustomer");
        // Waits until the Menu scene is reached with no message box, so the product row can be
        // tapped; that row must be product 3.
        Talk(() => TutorialManager.GetScene() == Scene.Menu && Game.Find<MessageBox>() == null);
        Assert.Equal(3, Game.Find<ProductMenuItemsRow>().Product._ProductID);
        Game.Run("tap ProductMenuItemsRow.OnClickProductMenu", "wait 0.5", "tap ProductMenuDetail.OnClickPurchars", "wait 1");
        Talk(() => TutorialManager.GetScene() == Scene.Shops && Game.Find<MessageBox>() != null);
        Talk();

        Game.Run("tap Footer.OnClickShops", "wait 0.5");
        Talk();
        Game.Run("tap ShopItemRow.ClickShop", "wait 0.5", "tap ShopItemDetail.OnClickUpgrade", "wait 0.5", "tap DefaultDialog.btnYes");
        Assert.Equal(2, SystemManager.SaveData.ShopID);
        Talk();
        Assert.Equal(Scene.Sales, TutorialManager.GetScene());
        Game.Run("tap GameLogic.OnClickShare", "wait 1", "tap DefaultDialog.btnYes");
        Talk();

        Assert.Equal(Scene.ProductUpgrade, TutorialManager.GetScene());
        Game.Run("tap ProductMenuItemsRow.OnClickProductMenu", "wait 0.5", "tap ProductMenuDetail.OnClickPurchars", "wait 1");
        Talk(() => TutorialManager.IsFinished());
        Game.Run("wait 5");

        var game = Game.Find<GameLogic>();
        // Once the tutorial is finished, every game button and footer menu button is enabled
        // again, and the ProductUpgrade step left product 1 at level 2.
        Assert.True(game.uiButtons.All(b => b.enabled));
        Assert.True(DefaultUI.Footer.menuButtons.All(b => b.GetComponent<Button>().enabled));
        Assert.Equal(2, SystemManager.SaveData.ProductLevels.Find(p => p.ProductID == 1).Level);
    }

    [Theory]
    [InlineData(Scene.Introduction, true, false, false)]
    [InlineData(Scene.FirstIntroFinish, true, false, false)]
    [InlineData(Scene.GameIntro, false, true, false)]
    [InlineData(Scene.Outro, false, true, false)]
    [InlineData(Scene.Completed, false, false, true)]
    public void ScenesBelongToTheIntroTheGameTutorialOrTheEnd(Scene scene, bool intro, bool game, bool finished)
    {
        Game.StartNew(0);
        TutorialManager.SetScene(scene);
        Assert.Equal(intro, TutorialManager.IsIntroTutorials());
        Assert.Equal(game, TutorialManager.IsGameTutorials());
        Assert.Equal(finished, TutorialManager.IsFinished());
    }

    [Fact]
    public void NextSceneStepsThroughEveryScenePageByPage()
    {
        Game.StartNew(0);
        // With no stored scene, GetScene reports Introduction.
        PlayerPrefs.DeleteKey("Key_TutorialScene");
        Assert.Equal(Scene.Introduction, TutorialManager.GetScene());
        // Walks the enum from Introduction to the value before Completed, so each NextScene call
        // must move exactly one enum step, and each of those scenes must have a start row.
        for (var scene = Scene.Introduction; scene < Scene.Completed; scene++)
        {
            Assert.Equal(scene, TutorialManager.GetScene());
            Assert.NotNull(TutorialManager.GetStartTutorialsRow());   // every scene up to Outro has its pages
            TutorialManager.NextScene();
        }
        Assert.True(TutorialManager.IsFinished());

        // A stored name that matches no scene is read as FirstIntro.
        PlayerPrefs.SetString("Key_TutorialScene", "Unknown");   // a stored name the game no longer knows
        Assert.Equal(Scene.FirstIntro, TutorialManager.GetScene());
    }
}
