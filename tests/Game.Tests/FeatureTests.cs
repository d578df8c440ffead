/*
 * Plays each feature end to end through the GameTest base: Launch brings the app to the main menu,
 * PlayBoard seeds the first mode's saved board, coins and score and then clicks StartGame, and
 * Click, Tap, Hold and Wait feed input and time through the host. Assertions then read the live
 * singletons (G, GP, MM, PMode), the Settings file through Saved(), and the device log that the
 * host writes into Device. Each test starts on its own data folder, and Restart reloads the app
 * from that same folder.
 */
using System.Collections.Generic;
using System.Linq;
using IxlaVel.Gaming.Engine;
using UnityEngine;
using Xunit;

/// <summary>
/// One short test a feature, played as the player plays it.
/// </summary>
public class FeatureTests : GameTest
{
    [Fact]
    public void LaunchOpensTheMainMenuForANewPlayerAndKeepsSavedProgress()
    {
        Launch();
        Assert.Equal(Menus.MainMenu, MM.ActiveMenu);
        Assert.True(G.PProgress.IsGPTutorial);
        // A new player's progress starts with two modes: the endless one at index 0, and the timed
        // one at index 1 that ChangeMode switches to.
        Assert.Equal(2, G.PProgress.Modes.Count);
        Assert.StartsWith("Guest_", G.PProgress.PlayerName);
        // The generated guest name is already in the Settings file right after launch.
        Assert.Contains("<PlayerName>Guest_", Saved());

        Click("OpenFreeCoinMenu");
        // The free coins video pays 50 coins, and the restart below must keep them.
        Click("CallAdsForFreeCash");
        string name = G.PProgress.PlayerName;
        // Restart resets the host and the statics but keeps the data folder, so the coins and the
        // name can only come back through the saved file.
        Restart();
        Assert.Equal(50, G.PProgress.Coins);
        Assert.Equal(name, G.PProgress.PlayerName);
        // TrimStart lets the check pass whether the coin label reads "50" or "+50".
        Assert.Equal("50", MM.CoinsTMs[0].text.TrimStart('+'));
    }

    [Fact]
    public void FirstPlayRunsTheTutorialsThreeStepsThenANewGame()
    {
        Launch();
        Click("StartGame");
        // The first tutorial prompt appears only after some time has run; 3.5 seconds is enough
        // for it to show.
        Wait(3.5f);
        Assert.Contains("Tap a number", PopupText());
        // Each tutorial step wants a tap on a set cell: (1, 2), then (0, 2), then (1, 2) again,
        // with a wait before the next prompt is read.
        Tap(1, 2);
        Wait(1);
        Assert.Contains("double", PopupText());
        Tap(0, 2);
        Wait(1);
        Assert.Contains("Click on 32", PopupText());
        Tap(1, 2);
        Wait(4);
        Assert.Contains("Great!", PopupText());
        // The tutorial's joins leave the mode score at zero.
        Assert.Equal(0, PMode.Score);

        Click("OK");
        // OK ends the tutorial in the progress, in GPLogic and in the saved file, and a normal
        // game begins.
        Assert.False(G.PProgress.IsGPTutorial);
        Assert.False(GP.isTutorialStarted);
        Assert.Equal(GamePlayState.Gameplay, G.GameStatus);
        Assert.Contains("<IsGPTutorial>false</IsGPTutorial>", Saved());
    }

    [Fact]
    public void PlayFillsAFreshBoardFromTheBagOrLoadsTheSavedOne()
    {
        Launch();
        // An empty saved board makes the game fill a fresh one, so every cell holds a number from
        // the bag.
        PlayBoard("");
        Assert.All(GP.nodes.Cast<Node>(), n => Assert.Contains(n.score, new[] { 1, 2, 4, 8, 16 }));

        Click("PauseGame");
        Click("MainMenu");
        // A NoMove board has no join in it, so it must come back cell for cell.
        string saved = Board(NoMove);
        PlayBoard(saved);
        Assert.Equal(saved, BoardNow());
    }

    [Fact]
    public void ATapJoinsScoresFallsRefillsAndSaves()
    {
        Launch();
        // Only (0, 0) and (0, 1) hold 2s, and every other cell alternates 16 and 32, so nothing
        // else can join.
        PlayBoard(Board((x, y) => x == 0 && y < 2 ? 2 : NoMove(x, y)));
        Tap(0, 0);
        // The two 2s join into one 4 that stays on the tapped cell. A join of n equal values v
        // gives v·2^(n−1), here 2·2 = 4.
        Assert.Equal(4, GP.nodes[0, 0].score);
        Assert.Equal(4, PMode.Score);
        // The cells above fell by one; the top of column 0 is new.
        Assert.Equal(Enumerable.Range(2, 5).Select(y => NoMove(0, y)), Enumerable.Range(1, 5).Select(y => GP.nodes[0, y].score));
        // After the fall and the refill, every node still matches its cell and its position.
        AssertInStep();
        // The mode's saved board and the Settings file both hold the board as it is now.
        Assert.Equal(BoardNow(), PMode.GridValues);
        Assert.Contains(BoardNow(), Saved());
        Assert.Equal("4", MM.ScoreTMs[0].text);
    }

    [Fact]
    public void ALoneNumberShakesAndNothingJoins()
    {
        Launch();
        string board = Board(NoMove);
        PlayBoard(board);
        Transform t = GP.nodes[3, 3].transform;
        // A zero-length press at (3, 3) is a tap on a cell with no equal neighbour.
        Program.Press(Program.CellPoint(3, 3), 0f);
        Host.Frames(5);
        // Five frames in, the node is turned about z; this is the shake.
        Assert.NotEqual(0f, t.localEulerAngles.z);
        // Once settled, the rotation is back to zero, and neither the board nor the score has
        // changed.
        Program.Settle();
        Assert.Equal(0f, t.localEulerAngles.z);
        Assert.Equal(board, BoardNow());
        Assert.Equal(0, PMode.Score);
    }

    [Fact]
    public void ABonusNumberGoesToTheCoinsAndLeavesTheBoard()
    {
        Launch();
        // The four 128s in the 2×2 corner join to 128·2^3 = 1024, and the game starts with 5
        // coins.
        PlayBoard(Board((x, y) => x < 2 && y < 2 ? 128 : NoMove(x, y)), coins: 5);
        Tap(0, 0);
        // The 1024 pays 20 coins (5 + 20 = 25) and counts fully in the score. It is taken off the
        // board rather than left on the tapped cell, and its cell is refilled.
        Assert.Equal(25, G.PProgress.Coins);
        Assert.Equal(20, PMode.CoinAwarded);
        Assert.Equal(1024, PMode.Score);
        Assert.DoesNotContain(GP.nodes.Cast<Node>(), n => n.score == 1024);
        AssertInStep();
    }

    [Fact]
    public void ALongPressShowsTheProjectedScoreAndJoinsNothing()
    {
        Launch();
        // Three 4s are stacked in column 2, so a join would give 4·2^2 = 16.
        string board = Board((x, y) => x == 2 && y < 3 ? 4 : NoMove(x, y));
        PlayBoard(board);
        // Holding a cell of the group shows exactly one floating score, with the value a tap would
        // make, and changes nothing.
        Hold(2, 1);
        FloatingScore bubble = Object.FindObjectsOfType<FloatingScore>().Single();
        Assert.Equal("16", bubble.text.text);
        Assert.Equal(board, BoardNow());
        Assert.Equal(0, PMode.Score);
    }

    [Fact]
    public void TheFirstJoinShowsTheHintOnceUntilTheLongPress()
    {
        Launch();
        // Besides the 2s in column 0, the 8s at (4, 5) and (4, 6) leave a move on the board after
        // the first join.
        PlayBoard(Board((x, y) => x == 0 && y < 2 ? 2 : x == 4 && y > 4 ? 8 : NoMove(x, y)));
        Tap(0, 0);
        Assert.True(GP.IsHintHelpOn);
        Assert.Contains("Click and hold", PopupText());
        // The first node of the first suggested group is the cell the hint points at.
        GridIndex hinted = GP.GetMatchingNodeForSuggestion()[0][0].index;
        Assert.True(MM.Hand.gameObject.activeSelf);

        // Holding the hinted cell turns the hint off for this game and in the progress, and closes
        // the popup.
        Hold(hinted.x, hinted.y);
        Assert.False(GP.IsHintHelpOn);
        Assert.False(G.PProgress.IsHintHelp);
        Assert.False(Popup.IsShown);
    }

    [Fact]
    public void AnIdlePlayerGetsASuggestion()
    {
        Launch();
        PlayBoard(Board((x, y) => x == 5 && y > 4 ? 8 : NoMove(x, y)));
        // Three idle seconds are not enough for a suggestion; five are. The only move is the pair
        // of 8s at (5, 5) and (5, 6).
        Wait(3);
        Assert.False(Suggestion.Me.isSuggestionActive);
        Wait(2);
        Assert.True(Suggestion.Me.isSuggestionActive);
        Host.Frames(3);
        // A few frames after the suggestion starts, a suggested node is drawn partly transparent.
        Assert.True(GP.nodes[5, 6].sr.color.a < 1f);
    }

    [Fact]
    public void NoMoveLeftEndsTheGameWithTheBestScore()
    {
        Launch();
        // With no coins, the remove power can't be offered, so a lone tap on a board with no move
        // leads straight to game over.
        PlayBoard(Board(NoMove), score: 120);
        Tap(0, 0);
        Wait(3);
        Assert.Equal(Menus.GameOver, MM.ActiveMenu);
        // The score of 120 becomes the best score, while the current score and the saved board are
        // cleared for the next game.
        Assert.Equal(120, PMode.BestScore);
        Assert.Equal(0, PMode.Score);
        Assert.Equal(string.Empty, PMode.GridValues);
        Assert.Equal("120", MM.BestScoreTMs[1].text);
        Assert.Contains("<BestScore>120</BestScore>", Saved());
        Assert.Contains("sends score 120 to leaderboard gpg.endless", Device.ToString());
    }

    [Fact]
    public void TheRemoveCellsPowerCostsCoinsOrSendsToTheStore()
    {
        Launch();
        // The 1s at (0, 0), (2, 0) and (4, 0) and the 2s at (0, 2), (2, 2) and (4, 2) are six
        // cells the remove power can clear.
        PlayBoard(Board((x, y) => x % 2 == 0 && y == 0 ? 1 : x % 2 == 0 && y == 2 ? 2 : NoMove(x, y)), coins: 150);
        Click("ShowRemovePower");
        // The price is twice the saved last cost of 50, so 100, which leaves 50 coins.
        Assert.Contains("# 100", PopupText());
        Click("Yes");
        Assert.Equal(50, G.PProgress.Coins);
        Assert.Empty(PMode.Undos);
        AssertInStep();

        // The price has doubled to 200 and only 50 coins remain, so the popup offers the store,
        // and going there spends nothing.
        Click("ShowRemovePower");
        Click("Yes");
        Assert.Contains("run out of", PopupText());
        Click("Yes");
        Assert.Equal(Menus.Store, MM.ActiveMenu);
        Assert.Equal(50, G.PProgress.Coins);
    }

    [Fact]
    public void TheSwapCellsPowerSwapsTwoCellsOrAsksForCoins()
    {
        Launch();
        // The swap price is twice the saved last cost of 30, so 60 of the 100 coins, which leaves
        // 40.
        PlayBoard(Board(NoMove), coins: 100);
        Click("ShowSwapPower");
        Click("Yes");
        Assert.Equal(40, G.PProgress.Coins);
        // Two taps pick the cells: (0, 0) held 16 and (1, 0) held 32, and they trade places.
        Tap(0, 0);
        Tap(1, 0);
        Assert.Equal(32, GP.nodes[0, 0].score);
        Assert.Equal(16, GP.nodes[1, 0].score);
        // Swap mode ends after the second pick, and the saved board follows the swap.
        Assert.False(GP.IsSwapPowerOn);
        Assert.Equal(BoardNow(), PMode.GridValues);
        AssertInStep();

        // The next swap costs 120 with only 40 coins left, so the popup reports that the coins ran
        // out and swap mode stays off.
        Click("ShowSwapPower");
        Click("Yes");
        Assert.Contains("run out of", PopupText());
        Assert.False(GP.IsSwapPowerOn);
    }

    [Fact]
    public void PauseResumeMainMenuReplayAndModeChange()
    {
        Launch();
        PlayBoard(Board(NoMove), score: 8);
        Click("PauseGame");
        Assert.Equal(Menus.Pause, MM.ActiveMenu);
        // Pausing freezes game time with a timeScale of 0, and resuming sets it back to 1.
        Assert.Equal(0f, Time.timeScale);
        Click("ResumeGame");
        Assert.Equal(GamePlayState.Gameplay, G.GameStatus);
        Assert.Equal(1f, Time.timeScale);

        Click("PauseGame");
        // Replay starts a new game: the score goes back to zero and the board is freshly filled
        // instead of the saved one.
        Click("RePlayGame");
        Assert.Equal(0, PMode.Score);
        Assert.NotEqual(Board(NoMove), BoardNow());

        Click("PauseGame");
        Click("ChangeMode");
        Assert.Equal(GameModes.Timed, G.GameMode);
        // ChangeMode switches to the timed mode, and PMode becomes that mode's own entry in the
        // progress.
        Assert.Same(G.PProgress.Modes[1], PMode);
        Assert.Equal(Menus.Gameplay, MM.ActiveMenu);

        Click("PauseGame");
        Click("MainMenu");
        Assert.Equal(Menus.MainMenu, MM.ActiveMenu);
        Assert.Equal(GamePlayState.MainMenu, G.GameStatus);
    }

    [Fact]
    public void TheFreeContinueVideoResumesTheGame()
    {
        Launch();
        PlayBoard(Board(NoMove));
        // As in the game-over test, no coins and no move mean that a lone tap ends the game.
        Tap(0, 0);
        Wait(3);
        Click("CallAdsForFreeContinue");
        Assert.Equal(Menus.Gameplay, MM.ActiveMenu);
        Assert.Equal(GamePlayState.Gameplay, G.GameStatus);
        Assert.True(GP.IsTapAllow);
    }

    [Fact]
    public void TheFreeCoinsVideoPaysItsReward()
    {
        Launch();
        Click("OpenFreeCoinMenu");
        // The free coins screen shows the 50-coin reward before the video plays.
        Assert.Equal("+50", MM.RVidBribeTM.text);
        Click("CallAdsForFreeCash");
        Assert.Equal(50, G.PProgress.Coins);
        Assert.Contains("<Coins>50</Coins>", Saved());
    }

    [Fact]
    public void EachMenuOpensAndGoesBack()
    {
        Launch();
        // Each screen opens over the main menu, and GoBack returns both the active menu and the
        // engine's current layer to it.
        foreach (string open in new[] { "OpenOptionMenu", "OpenStoreMenu", "OpenFreeCoinMenu" })
        {
            Click(open);
            Assert.NotEqual(Menus.MainMenu, MM.ActiveMenu);
            Click("GoBack");
            Assert.Equal(Menus.MainMenu, MM.ActiveMenu);
            Assert.Equal(Menus.MainMenu, GameEngine.CurrentLayer);
        }

        // Two screens deep, back twice reaches the main menu.
        Click("OpenStoreMenu");
        // Posting the notification opens the free coins screen over the store without a click, two
        // screens deep.
        NotificationCentre.Me.PostNotification(null, "OpenFreeCoinMenu");
        Program.Settle();
        Click("GoBack");
        Assert.Equal(Menus.Store, MM.ActiveMenu);
        Click("GoBack");
        Assert.Equal(Menus.MainMenu, MM.ActiveMenu);

        // The multiplayer options screen hides under the next one and comes back on back.
        MM.MPOptionGrpGo = new GameObject("MPOption");
        MM.MPOptionObjs = new List<GameObject>();
        NotificationCentre.Me.PostNotification(null, "OpenMPOption");
        Program.Settle();
        NotificationCentre.Me.PostNotification(null, "OpenStoreMenu");
        Program.Settle();
        // Opening the store over the options screen hides its group, and going back shows the
        // group again.
        Assert.False(MM.MPOptionGrpGo.activeSelf);
        Click("GoBack");
        Assert.Equal(Menus.MPOption, MM.ActiveMenu);
        Assert.True(MM.MPOptionGrpGo.activeSelf);

        // The menu tutorial's hand pulses at its position, then goes.
        MM.StartCoroutine("StartMenuTutorial");
        Wait(1);
        Assert.True(MM.Hand.gameObject.activeSelf);
        Wait(1.5f);
        Assert.False(MM.Hand.gameObject.activeSelf);
    }

    [Fact]
    public void TheSoundEffectsAndMusicToggles()
    {
        Launch();
        AudioSource music = BGSound.Me.GetComponent<AudioSource>();
        Click("OpenOptionMenu");
        // SFXChange and MusicChange each turn one setting off, and the music toggle also mutes the
        // background music's AudioSource.
        Click("SFXChange");
        Assert.False(G.PProgress.IsSFX);
        Assert.Equal("Off", MM.SFXOnOff[0].text);
        Click("MusicChange");
        Assert.False(G.PProgress.IsMusic);
        Assert.True(music.mute);
        // SoundChange, with both settings off, turns both back on and unmutes the music.
        Click("SoundChange");
        Assert.True(G.PProgress.IsSFX && G.PProgress.IsMusic);
        Assert.False(music.mute);
        Assert.Equal("On", MM.MusicOnOff[0].text);
    }

    [Fact]
    public void ShareLeaderboardAchievementsAndBestGamesReachTheDevice()
    {
        Launch();
        Click("ShareGame");
        Assert.Contains("https://goo.gl", Prime31.EtceteraAndroid.LastShared);
        Click("ShowLeaderboard");
        Click("ShowAchievemetns");
        Click("BestGames");
        // The leaderboard, achievements and best games calls each leave a line in the device log.
        string device = Device.ToString();
        Assert.Contains("[Google Play Games] shows all leaderboards", device);
        Assert.Contains("[Google Play Games] shows achievements", device);
        Assert.Contains("market://details?id=", device);
    }

    [Fact]
    public void TheReviewPromptPaysForARating()
    {
        Launch();
        Click("OpenOptionMenu");
        // Answering the review dialog with its positive button marks the player as rated and pays
        // 20 coins. Once rated, asking again opens no dialog.
        Click("AskForReview");
        Assert.True(Prime31.EtceteraAndroid.OpenDialog.IsReview);
        Assert.Null(Program.Alert("Sure!"));
        Assert.True(G.PProgress.IsRated);
        Assert.Equal(20, G.PProgress.Coins);
        Click("AskForReview");
        Assert.Null(Prime31.EtceteraAndroid.OpenDialog);
    }

    [Fact]
    public void RemoveAdsIsAnsweredUnpaid()
    {
        Launch();
        Click("RemoveAds");
        Assert.Contains("Remove Ads", Prime31.EtceteraAndroid.OpenDialog.Buttons);
        // Choosing Remove Ads without a completed purchase shows the failure popup, and the banner
        // stays.
        Assert.Null(Program.Alert("Remove Ads"));
        Assert.Contains("Purchase porcess failed", PopupText());
        Assert.True(AdsMCG.Me.IsBannerAdOnScreen);
    }

    [Fact]
    public void ThePlayerNameComesFromTheOnScreenKeyboard()
    {
        Launch();
        Click("PlayerName");
        // The on-screen keyboard finishes with a typed name. Two frames later, that name is the
        // player's name, is shown on the main menu and is saved.
        Assert.True(Host.FinishKeyboard("Alice"));
        Host.Frames(2);
        Assert.Equal("Alice", G.PProgress.PlayerName);
        Assert.Equal("Alice", MM.MMPlayerNameKI.ValueTM.text);
        Assert.Contains("<PlayerName>Alice</PlayerName>", Saved());
    }

    [Fact]
    public void ProgressIsSavedInTheBackgroundAndOnQuit()
    {
        Launch();
        // The saved launch count reads 0 after launch, 1 once the app goes to the background, and
        // 2 after a restart and a quit, so both pause and quit write the file.
        Assert.Contains("<GameLaunchCount>0</GameLaunchCount>", Saved());
        Host.ApplicationPause(true);
        Assert.Contains("<GameLaunchCount>1</GameLaunchCount>", Saved());
        Host.ApplicationPause(false);
        Restart();
        Host.ApplicationQuit();
        Assert.Contains("<GameLaunchCount>2</GameLaunchCount>", Saved());
    }

    [Fact]
    public void TheSceneEffectsRun()
    {
        // Loading the scene without Launch leaves the splash at its start: three frames in, the
        // logo is nearly transparent, and under a second later it is mostly opaque.
        GameScene.Load();
        SpriteRenderer logo = MM.SplashObjs[0].GetComponent<SpriteRenderer>();
        Host.Frames(3);
        Assert.True(logo.color.a < 0.1f);
        Host.RunSeconds(0.9f);
        Assert.True(logo.color.a > 0.5f);

        Host.RunSeconds(3);
        // The first cloud moves towards lower x as time runs.
        Transform cloud = GP.CloudParents.transform.GetChild(0);
        float x = cloud.localPosition.x;
        Host.RunSeconds(1);
        Assert.True(cloud.localPosition.x < x);

        G.StartLoadingIndicator();
        Transform spinner = G.FakeLoading.transform.GetChild(0);
        Host.RunSeconds(0.25f);
        Assert.NotEqual(0f, spinner.localEulerAngles.z);

        // The pool's prefab at index 4 carries a RocketParticle. Fired from the origin to (0, 3,
        // 0), it arrives within 0.6 s and is deactivated 0.2 s later.
        GameObject rocket = ObjectPoolManager.Spawn(ObjectPoolManager.GetPrefab(4));
        RocketParticle rp = rocket.GetComponent<RocketParticle>();
        rp.start = Vector3.zero;
        rp.end = new Vector3(0, 3, 0);
        rp.FireRocket();
        Host.RunSeconds(0.6f);
        Assert.Equal(new Vector3(0, 3, 0), rocket.transform.position);
        Host.RunSeconds(0.2f);
        Assert.False(rocket.activeSelf);
    }

    [Fact]
    public void ATapSpawnsParticlesAndALongPressAFloatingScore()
    {
        Launch();
        PlayBoard(Board((x, y) => x == 2 && y < 2 ? 4 : NoMove(x, y)));
        // Two 4s in column 2 would join to 8, and a hold on (2, 0) shows that floating score.
        Hold(2, 0);
        FloatingScore bubble = Object.FindObjectsOfType<FloatingScore>().Single();
        float y0 = bubble.transform.position.y;
        // Over ten frames the bubble rises and its text fades, while the text's red channel stays
        // at 1.
        Host.Frames(10);
        Assert.True(bubble.transform.position.y > y0);
        Assert.True(bubble.text.color.a < 1f);
        Assert.Equal(1f, bubble.text.color.r);

        // A tap spawns a tap particle that is deactivated within 1.2 seconds.
        Program.Press(Program.CellPoint(2, 0), 0f);
        GameObject tap = Object.FindObjectsOfType<CFX_AutoDestructShuriken>().Single(o => o.name.StartsWith("TapParticle")).gameObject;
        Host.RunSeconds(1.2f);
        Assert.False(tap.activeSelf);
    }
}
