using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void NewPlayerBootsIntoTheIntro()
    {
        Game.StartNew();
        Assert.True(System.IO.File.Exists(SystemManager.GetSaveDataPath()));
        Assert.Equal(TutorialManager.Scene.Introduction, TutorialManager.GetScene());
        Assert.NotNull(Game.Find<IntroLogic>());
    }

    [Fact]
    public void FinishedPlayerReachesTheGameScene()
    {
        Game.StartFinished();
        Assert.NotNull(Game.Find<GameLogic>());
        Assert.True(TutorialManager.IsFinished());
    }
}
