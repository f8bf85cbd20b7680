// One short test for each job of shared/jobs.md, played through the example host.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

public class JobTests
{
    [Fact]
    public void Launch_OpensTheTutorialFirstThenTheUnfinishedGameOrTheMenu()
    {
        // Unlike the default prefs, this file holds no firstPlay line, so the launch goes straight
        // into the game with the tutorial on, and firstPlay is then cleared to 0.
        Launch("");
        Assert.Equal("Game", Player.scene);
        Assert.True(MyClass.isGuiding);
        Assert.Equal(0, MyClass.firstPlay);

        // Each ", " becomes a line break. score3 and bestScore2 land in score[3] and bestScore[2],
        // so each mode keeps its own slot. With autoSaveState 1, the saved game of mode 3 comes
        // back paused after the wait.
        Launch("firstPlay 0, autoSaveState 1, gameMode 3, score3 40, bestScore2 70, soundEnable 0");
        Do("wait 1.2");
        Assert.Equal(("Game", GameState.Pause, 3, 40, 70), (Player.scene, MyClass.gameState, MyClass.gameMode, MyClass.score[3], MyClass.bestScore[2]));
        Assert.True(Active("PauseImage"));
        Assert.False(MyClass.soundEnable);
        Assert.True(Music.isPlaying);

        // With autoSaveState 0 there is nothing to resume, so the launch ends in the menu, and
        // music plays there too.
        Launch("firstPlay 0, autoSaveState 0, musicEnable 1");
        Do("wait 0.1");
        Assert.Equal("Menu", Player.scene);
        Assert.True(Music.isPlaying);
    }

    [Fact]
    public void StartButton_StartsAClassicGame()
    {
        Play();
        Assert.Equal(("Game", 0, GameState.Playing), (Player.scene, MyClass.gameMode, MyClass.gameState));
        Assert.True(Active("TextInformationImage"));
        // Classic mode shows only the text panel, with neither the arcade clock nor the flash bar.
        Assert.False(Active("ClockImage") || Active("FlashInterfaceImage"));
    }

    [Fact]
    public void ModePanel_OpensClosesAndStartsEachMode()
    {
        Launch();
        Do("tap ModeButton", "wait 0.6");
        Assert.True(Active("ModeSelectImage"));
        // The back button must close the panel that ModeButton opened. Each wait of 0.6 lets the
        // panel's animation finish first.
        Do("tap ModeBackButton", "wait 0.6");
        Assert.False(Active("ModeSelectImage"));

        // Each mode button starts a fresh launch through Play, which opens the mode panel first.
        // Buttons map to modes 1, 2 and 3.
        foreach (var (button, mode) in new[] { ("ArcadeButton", 1), ("FlashButton", 2), ("RefreshButton", 3) })
        {
            Play(button);
            Assert.Equal(("Game", mode), (Player.scene, MyClass.gameMode));
        }
    }

    [Fact]
    public void Settings_SwitchSoundAndMusicAndKeepThem()
    {
        Launch();
        Do("tap SettingButton", "wait 0.6", "tap SoundButton", "tap MusicButton", "wait 0.1");
        Assert.Equal(("sound-off", "music-off"), (Sprite("SoundButton"), Sprite("MusicButton")));
        Assert.False(MyClass.soundEnable || Music.isPlaying);
        Do("tap CloseButton");
        Assert.False(Active("SettingImage"));

        // Quit then Launch(null) reuses the same prefs file, so the switched-off sound and music
        // must have been written to it.
        Player.Quit();
        Launch(null);
        Assert.False(MyClass.soundEnable || MyClass.musicEnable);
    }

    [Fact]
    public void Play_SelectsAGroupMergesItScoresAndRefills()
    {
        Play();
        // A new board holds one 4, between one and eight 3s, and values below 3 for the rest. For
        // example, five 3s leave 24 - 5 = 19 blocks below 3, for 25 blocks in all.
        Assert.Equal(4, Values.Last());
        Assert.InRange(Values.Count(v => v == 3), 1, 8);
        Assert.Equal(24 - Values.Count(v => v == 3), Values.Count(v => v < 3));

        // Rows go top first, so y = 0 is the last string. The 3s sit at (0,0), (0,1) and (1,1), a
        // group of three.
        Board("1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 1", "3 3 2 1 2", "3 2 1 2 1");
        // Block (4,0) is a 1 between two 2s, so a tap on it selects nothing.
        Do("tap 4 0");
        Assert.Equal(0, Game.GetSelectedBlockNum());
        Do("tap 0 0");
        Assert.Equal(3, Game.GetSelectedBlockNum());
        // Tapping a lone 2 outside the group drops the whole selection back to 0.
        Do("tap 1 0");
        Assert.Equal(0, Game.GetSelectedBlockNum());
        // The first tap selects the group and the second tap on the same block merges it into a 4
        // there. The wait lets the columns fall.
        Do("tap 0 0", "tap 0 0", "wait 0.7");
        Assert.Equal(4, At(0, 0).blockValue);
        // 18 + 9 + 6 + 6 - 4 = 35, the same number the score label shows below.
        Assert.Equal(18 + 9 + 6 + 6 - 4, MyClass.score[0]);
        Assert.All(Values, v => Assert.InRange(v, 1, 4));
        Assert.Contains("ScoreText: \"35\"", Do("show"));
        Assert.Equal(("block12*", "block11*"), (Sprite("GoalNumImage"), Sprite("SecondGoalNumImage")));
    }

    [Fact]
    public void GoalEleven_PausesThenPlaysOnOrEnds()
    {
        Play();
        Board("10 10 1 2 1", "1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 1", "2 1 2 1 1");
        // The two 10s at the top left become an 11. The bottom row ends in "1 1", so a pair is
        // still left and the game does not end.
        Merge(0, 4);
        Assert.True(Active("ElevenImage"));
        Assert.Equal(GameState.Pause, MyClass.gameState);
        Do("tap OkButton");
        Assert.False(Active("ElevenImage"));
        Assert.Equal(GameState.Playing, MyClass.gameState);
        // OK closes the goal popup and hands play back, so blocks can be tapped again.
        Assert.True(Game.blockClickEnable);

        Play();
        Board("10 10 1 2 1", "1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 1", "2 1 2 1 1");
        Merge(0, 4);
        // NewGoalButton takes the other way out of the goal popup and ends the game in a defeat.
        Do("tap NewGoalButton", "wait 0.1");
        Assert.True(Active("DefeatImage"));
        Assert.False(Active("ElevenImage"));

        // An 11 that leaves no pair is a defeat alone.
        Play();
        Board(Stuck(10));
        Merge(0, 4);
        Assert.Equal(GameState.Defeat, MyClass.gameState);
        Assert.False(Active("ElevenImage"));
    }

    [Fact]
    public void Twelve_WinsAndKeepsTheBestScore()
    {
        Play();
        // bestScore is preset to 100, and the final check expects it to match the winning score,
        // so that score has beaten 100.
        MyClass.bestScore[0] = 100;
        Board("11 11 1 2 1", "1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 1", "2 1 2 1 1");
        Merge(0, 4);
        Assert.Equal(GameState.Win, MyClass.gameState);
        Assert.Equal(MyClass.score[0], MyClass.bestScore[0]);
        // The win panel only appears about two seconds after the 12 is made.
        Assert.False(Active("WinImage"));
        Do("wait 2");
        Assert.True(Active("WinImage"));
        // The "-record" logo marks a new best score. Compare this with "logo-mode0" when the best
        // score is not beaten.
        Assert.Equal("logo-mode0-record", Sprite("LevelLogo"));
        Assert.True(GameObject.Find("LightImage").GetComponent<Image>().enabled);

        // A 12 that leaves no pair is a win alone.
        Play();
        Board(Stuck(11));
        Merge(0, 4);
        Assert.Equal(GameState.Win, MyClass.gameState);
        Do("wait 2");
        Assert.True(Active("WinImage"));
        Assert.False(Active("DefeatImage"));
    }

    [Fact]
    public void NoPairLeft_IsADefeat()
    {
        Play();
        Board(LastPair);
        // Merging the only pair, two 9s, leaves a board with no touching pair, which counts as a
        // defeat.
        Merge(0, 4);
        Assert.Equal(GameState.Defeat, MyClass.gameState);
        Assert.Equal("gameover", Music.lastOneShot.name);
        Assert.False(Music.isPlaying);
        // bestScore starts at 0 on launch, so after the defeat it holds this game's whole score.
        Assert.Equal(198, MyClass.bestScore[0]);
        // The defeat panel, its particles and its text come 1.2 seconds after the defeat.
        Do("wait 1.2");
        Assert.True(Active("DefeatImage"));
        Assert.True(Active("DefeatParticle"));
        Assert.Equal("defeat-text", Sprite("TextInformationImage"));
    }

    [Fact]
    public void Arcade_ClockRunsFromTheFirstTapAndEndsAtHalfASecond()
    {
        Play("ArcadeButton");
        // The clock holds at 5:00 until the first tap, however long the board waits.
        Do("wait 1");
        Assert.Contains("Minutes: \"5\"\nSeconds: \"00\"", Do("show"));
        // After 1.5 seconds of running, the clock shows 4:58.
        Do("tap 0 0", "wait 1.5");
        Assert.Contains("Minutes: \"4\"\nSeconds: \"58\"", Do("show"));

        // Play ends at half a second. From 0.52, a wait of 0.01 leaves 0.51, still playing, and a
        // further 0.02 leaves 0.49, a defeat.
        Game.arcadeTotalTime = 0.52f;
        Do("wait 0.01");
        Assert.Equal(GameState.Playing, MyClass.gameState);
        Do("wait 0.02");
        Assert.Equal(GameState.Defeat, MyClass.gameState);
    }

    [Fact]
    public void Flash_BarRunsFromTheFirstTapRefillsAtAMergeAndEndsAtZero()
    {
        Play("FlashButton");
        Board("1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 1", "2 1 2 1 2", "1 1 2 1 2");
        // The second before the first tap does not count. The second after it brings the bar down
        // to about 2.
        Do("wait 1", "tap 0 0", "wait 1");
        Assert.InRange(GameObject.Find("FlashTimeSlider").GetComponent<Slider>().value, 1.9f, 2.1f);
        // The second tap merges the pair of 1s at the bottom left, and the merge refills the bar
        // to nearly 3.
        Do("tap 0 0", "wait 0.1");
        Assert.InRange(Game.flashTotalTime, 2.8f, 3f);
        // With no further merge, 3.1 seconds empty the bar and end the game.
        Do("wait 3.1");
        Assert.Equal(GameState.Defeat, MyClass.gameState);
        Assert.Equal("flash-defeat", Sprite("FlashInterfaceImage"));
    }

    [Fact]
    public void Refresh_ShufflesTheSameValuesAfterItsMerges()
    {
        Play("RefreshButton");
        // A new game deals between 9 and 15 merges before the next shuffle. Setting it to 1 makes
        // the next merge shuffle.
        Assert.InRange(Game.stepNumToNext, 9, 15);
        Game.stepNumToNext = 1;
        Board("1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 1", "2 1 2 1 2", "1 1 2 1 2");
        Merge(0, 0);
        Assert.True(Active("RefreshInformationImage"));
        Assert.False(Game.blockClickEnable);
        // Values is sorted, so the two arrays match as long as the shuffle only moves blocks and
        // changes no value.
        int[] before = Values;
        Do("wait 4");
        Assert.Equal(before, Values);
        Assert.False(Game.refreshMoving);
        Assert.True(Game.blockClickEnable);
        // Once the shuffle ends, the board must hold at least one touching pair.
        Assert.False(Game.GameDefeatJudgement());
    }

    [Fact]
    public void Pause_ResumesRestartsOrGoesToTheMenu()
    {
        Play();
        Do("tap PauseButton", "wait 0.6");
        Assert.Equal(GameState.Pause, MyClass.gameState);
        // While paused, a tap on the board selects nothing.
        Do("tap 0 0");
        Assert.Equal(0, Game.GetSelectedBlockNum());
        Do("tap ResumeButton", "wait 0.6");
        Assert.False(Active("PauseImage"));
        Assert.Equal(GameState.Playing, MyClass.gameState);

        GameController first = Game;
        MyClass.score[0] = 50;
        // Restart builds a new GameController and sets this mode's score back to 0.
        Do("tap PauseButton", "wait 0.6", "tap RestartButton", "wait 0.1");
        Assert.NotSame(first, Game);
        Assert.Equal(0, MyClass.score[0]);

        // The 1.6 seconds let the restarted board land, since a pause is refused until the blocks
        // can be tapped.
        Do("wait 1.6", "tap PauseButton", "wait 0.6", "tap MenuButton", "wait 0.1");
        Assert.Equal("Menu", Player.scene);

        Play();
        Board(LastPair);
        Merge(0, 4);
        // Play again from the defeat panel starts a new game of the same mode, ready to play.
        Do("wait 2", "tap PlayAgainButton", "wait 0.1");
        Assert.Equal(("Game", GameState.Playing), (Player.scene, MyClass.gameState));
    }

    [Fact]
    public void Autosave_RestoresAnUnfinishedGamePaused()
    {
        Play("ArcadeButton");
        Board("1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 1", "2 1 2 1 2", "1 1 2 1 2");
        // A merge makes the game worth saving. After the wait, the board, clock and mode 1 score
        // are kept for comparison once the app relaunches.
        Merge(0, 0);
        Do("wait 3");
        int[] board = Values;
        float clock = Game.arcadeTotalTime;
        int score = MyClass.score[1];
        Player.Quit();

        // The same prefs file is kept, so the unfinished arcade game comes back paused, with its
        // board and clock exactly as before.
        Launch(null);
        Do("wait 1.6");
        Assert.Equal((1, score, GameState.Pause), (MyClass.gameMode, MyClass.score[1], MyClass.gameState));
        Assert.Equal(board, Values);
        Assert.Equal(clock, Game.arcadeTotalTime);
        Do("tap MenuButton", "wait 0.1");
        Player.Quit();
        // Leaving to the menu drops the saved game, which the prefs file records on quit.
        Assert.Contains("autoSaveState 0", File.ReadAllText(PlayerPrefs.path));
    }

    [Fact]
    public void Tutorial_WalksItsStepsThenPlayGoesOn()
    {
        Launch("");
        // After 2.5 seconds, the board holds exactly the guide's values.
        Do("wait 2.5");
        Assert.Equal(Game.guideBlockValue.Cast<int>().OrderBy(v => v), Values);
        Assert.True(Active("GuidePanel") && Active("GuideInformationImage"));
        // Three taps walk the guide to the selection step, where block (1,1), a 2, is selected.
        Do("tap GuidePanel", "wait 1", "tap GuidePanel", "wait 1", "tap GuidePanel", "wait 1");
        Assert.Equal((2, 1), (At(1, 1).blockValue, At(1, 1).blockSelectedState));
        // The fourth tap merges it into a 3 and ends the guide. The guided game is not kept for
        // resuming.
        Do("tap GuidePanel", "wait 1.5");
        Assert.Equal((3, 0), (At(1, 1).blockValue, MyClass.autoSaveState));
        Assert.False(MyClass.isGuiding);
        Assert.True(Active("TextInformationImage") && !Active("GuideInformationImage"));
        Do("tap GuideImage", "wait 0.6");
        Assert.False(Active("GuideImage") || Active("GuidePanel"));
        Assert.True(Game.blockClickEnable);

        Launch("");
        // Walking only partway through, then quitting, must still leave just "firstPlay 0" in the
        // prefs file.
        Do("wait 2.5", "tap GuidePanel", "wait 1", "tap GuidePanel", "wait 4");
        Player.Quit();
        Assert.Equal("firstPlay 0", File.ReadAllText(PlayerPrefs.path).Trim());

        Launch();
        // The guide button in the settings panel starts the tutorial again, even for a returning
        // player.
        Do("tap SettingButton", "wait 0.6", "tap GuideButton", "wait 0.1");
        Assert.Equal("Game", Player.scene);
        Assert.True(MyClass.isGuiding);
    }

    [Fact]
    public void Popups_UnlockTheirButtonsWhenOpenAndLoadTheirScenes()
    {
        Launch();
        // The tap comes before the panel's 0.6 second opening, so it must not change the sound.
        // The next tap, once the panel is open, does.
        Do("tap SettingButton", "tap SoundButton", "wait 0.6");
        Assert.True(MyClass.soundEnable);
        Do("tap SoundButton");
        Assert.False(MyClass.soundEnable);

        Play();
        Game.WinInterfaceDisplay();
        Do("wait 0.6", "tap RankButton");
        Assert.Equal("button", Music.lastOneShot.name);
        // Clearing the last sound shows that Share plays its own click, rather than the Rank click
        // still being there.
        Music.lastOneShot = null;
        Do("tap ShareButton");
        Assert.Equal("button", Music.lastOneShot.name);
        GameController first = Game;
        // LoadGameSence loads a fresh game, so a new GameController must appear.
        Do("tap LoadGameSence", "wait 0.1");
        Assert.NotSame(first, Game);
        Game.WinInterfaceDisplay();
        Do("tap LoadMenuSence", "wait 0.1");
        Assert.Equal("Menu", Player.scene);
    }

    [Fact]
    public void Effects_ComeAndGo()
    {
        Play();
        Do("wait 1");
        Transform background = GameObject.Find("BackgroundImage").transform;
        // The background's first child moves upward: below 0 after 1 second, above 0 after 11.
        Assert.InRange(background.GetChild(0).position.y, -6.6f, 0);
        Do("wait 10");
        Assert.True(background.GetChild(0).position.y > 0);
        Do("wait 30");
        // After 41 seconds, between 30 and 35 Fragment objects are alive, so they are removed as
        // well as made.
        Assert.InRange(Player.Objects.Count(g => g.GetComponent<Fragment>() != null), 30, 35);

        Board("10 10 1 2 1", "1 2 1 2 1", "2 1 2 1 2", "1 2 1 2 1", "2 1 2 1 1");
        // Two taps merge the 10s. The particle for making an 11 appears, then is gone 1.6 seconds
        // later.
        Do("tap 0 4", "tap 0 4");
        Assert.True(Active("Combine11ParticlePrefab"));
        Do("wait 1.6");
        Assert.False(Active("Combine11ParticlePrefab"));

        Play();
        Board(LastPair);
        Merge(0, 4);
        Do("wait 0.1");
        // After a defeat, every 7 on the board has turned away from zero rotation.
        Assert.All(Enumerable.Range(0, 25).Select(n => At(n % 5, n / 5)).Where(b => b.blockValue == 7), b => Assert.NotEqual(0, b.transform.rotation.eulerAngles.z));

        Launch("");
        Do("wait 0.5");
        Image mask = GameObject.Find("MaskOneImage").GetComponent<Image>();
        bool shown = mask.enabled;
        Do("wait 0.4");
        // In the tutorial, the mask image blinks, so its enabled state differs between 0.5 and 0.9
        // seconds.
        Assert.NotEqual(shown, mask.enabled);
    }

    [Fact]
    public void AdsAndAnalytics_BannerAtAGameAndSessionWithTheGameScene()
    {
        // Starting a game requests a banner ad and starts an analytics session, without ever
        // stopping one.
        string started = Printed(() => Play());
        Assert.Contains("AdMob: banner requested", started);
        Assert.Contains("TalkingData: session started", started);
        Assert.DoesNotContain("session stopped", started);

        // An interstitial is only requested here, not shown.
        string interstitial = Printed(Game.RequestInterstitial);
        Assert.Contains("interstitial requested", interstitial);
        Assert.DoesNotContain("interstitial shown", interstitial);

        // Leaving the game for the menu stops the analytics session.
        Assert.Contains("TalkingData: session stopped", Printed(() => Do("tap PauseButton", "wait 0.6", "tap MenuButton", "wait 0.1")));
    }
}
