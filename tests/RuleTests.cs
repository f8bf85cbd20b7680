// The rules that the jobs rest on, related cases grouped.
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

public class RuleTests
{
    [Fact]
    public void AddScore_TakesItsSecondFormulaFromFiveBlocks()
    {
        Play();
        // Three blocks of value 4 score 40. Five blocks of value 5 add 46, from the second
        // formula.
        Game.AddScore(3, 4);
        Assert.Equal(40, MyClass.score[0]);
        Game.AddScore(3, 5);
        Assert.Equal(40 + 46, MyClass.score[0]);
    }

    [Fact]
    public void NewBlockValues_DefaultToFourAndRandomArraysArePermutations()
    {
        Play();
        // With the highest value at 3, a new block is a 4. CreatRandomArray(25) must hold each of
        // 0 to 24 exactly once.
        Game.currentMaxValue = 3;
        Assert.Equal(4, Game.CalculateNewBlockValue());
        Assert.Equal(Enumerable.Range(0, 25), MyClass.CreatRandomArray(25).OrderBy(i => i));
    }

    [Fact]
    public void Selection_SpreadsAlongTheEdgesAndCornersStandAlone()
    {
        Play();
        // The 5s run across the whole top row and down column 4 to y = 2. That is 5 + 2 = 7 blocks
        // reached from (4,2), including the far corner (0,4).
        Board("5 5 5 5 5", "2 1 2 1 5", "1 2 1 2 5", "2 1 2 1 2", "1 2 1 2 1");
        Do("tap 4 2");
        Assert.Equal(7, Game.GetSelectedBlockNum());
        Assert.Equal(1, At(0, 4).blockSelectedState);
        // Bottom corners (0,0) and (4,0) are 1s beside two 2s, so they stand alone. Corner (4,4)
        // touches other 5s.
        Assert.True(At(0, 0).IsIsolateBlock() && At(4, 0).IsIsolateBlock());
        Assert.False(At(4, 4).IsIsolateBlock());
    }

    [Fact]
    public void Defeat_IsJudgedOnlyWithNoPairAnywhere()
    {
        Play();
        Board("2 1 2 1 2", "1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 1", "2 1 2 1 2");
        Assert.True(Game.GameDefeatJudgement());
        // A 1 at the top right makes a pair with (3,4) and with (4,3), so the board is no longer a
        // defeat.
        Board("2 1 2 1 1", "1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 1", "2 1 2 1 2");
        Assert.False(Game.GameDefeatJudgement());
    }

    [Fact]
    public void Refresh_UndoesAShuffleThatLeavesNoPair()
    {
        Play("RefreshButton");
        // Only the two 12s at the bottom right touch, so a shuffle can easily leave no pair. Forty
        // shuffles must each keep a pair and the same values.
        Board("1 2 3 4 5", "6 7 8 9 10", "11 12 1 2 3", "4 5 6 7 8", "9 10 11 12 12");
        int[] values = Values;
        for (int i = 0; i < 40; i++)
        {
            Game.BlockRefresh();
            Assert.False(Game.GameDefeatJudgement());
            Assert.Equal(values, Values);
        }
    }

    [Fact]
    public void BestScore_IsKeptOnlyWhenBeaten()
    {
        Play();
        MyClass.bestScore[0] = 1000;
        Board(LastPair);
        Merge(0, 4);
        Do("wait 1.2");
        Assert.Equal(GameState.Defeat, MyClass.gameState);
        // bestScore stays at 1000, and the logo carries no "-record".
        Assert.Equal(1000, MyClass.bestScore[0]);
        Assert.Equal("logo-mode0", Sprite("LevelLogo"));
    }

    [Fact]
    public void Defeat_ShowsAnInterstitialAboutAThirdOfTheTime()
    {
        Play();
        // Out of 300 defeats, between 60 and 140 print a Chartboost line, about 100 expected for a
        // third.
        string printed = Printed(() => Enumerable.Range(0, 300).ToList().ForEach(i => Game.GameDefeat()));
        Assert.InRange(printed.Split('\n').Count(l => l.StartsWith("Chartboost")), 60, 140);
    }

    [Fact]
    public void Merges_KeepTwentyFiveBlocksAndTheGoalPopupComesOnce()
    {
        Play();
        Board("10 10 1 2 1", "1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 1", "2 1 2 1 1");
        Merge(0, 4);
        Do("tap OkButton");
        Assert.Equal(25, Player.Objects.Count(g => g.GetComponent<Block>() != null));
        Board("10 10 1 2 1", "1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 1", "2 1 2 1 1");
        Merge(0, 4);
        // A second 11 in the same game opens no popup and keeps play going.
        Assert.False(Active("ElevenImage"));
        Assert.Equal(GameState.Playing, MyClass.gameState);
    }

    [Fact]
    public void Pause_IsRefusedWhileTheBlocksAreNotClickable()
    {
        Launch();
        // At 0.3 seconds the dealt blocks are still landing, so the pause tap is ignored.
        Do("tap StartButton", "wait 0.3", "tap PauseButton", "wait 0.1");
        Assert.False(Active("PauseImage"));
        Assert.Equal(GameState.Playing, MyClass.gameState);
    }
}
