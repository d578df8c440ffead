using System;
using System.IO;
using System.Linq;
using System.Reflection;
using IxlaVel.Gaming.Engine;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh start of the app: the stand-in reset, a new data folder, a seeded
/// Random, then the scene of example/ loaded and run to the main menu. The test then plays as the
/// player does, through the host's input and frames.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string DataDir;
    protected readonly StringWriter Device = new StringWriter();

    protected GameTest()
    {
        Host.Reset();
        Host.Log = Device;
        DataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
        UnityEngine.Random.InitState(7);
        NewProcess();
    }

    /// <summary>
    /// The game's statics start over as in a new process.
    /// </summary>
    static void NewProcess()
    {
        GameEngine.CurrentLayer = Menus.Splash;
        typeof(CommandManager).GetProperty("isBusy", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
    }

    public void Dispose()
    {
        Host.Reset();
        if (Directory.Exists(DataDir)) Directory.Delete(DataDir, true);
    }

    protected static GUtility G { get { return GUtility.Me; } }
    protected static GPLogic GP { get { return GPLogic.Me; } }
    protected static MenuManager MM { get { return MenuManager.Me; } }
    protected static PopupManager Popup { get { return PopupManager.Me; } }
    protected static Mode PMode { get { return GUtility.Me.PMode; } }

    protected static void Launch()
    {
        Program.Launch();
        Assert.Equal(Menus.MainMenu, GameEngine.CurrentLayer);
    }

    /// <summary>
    /// The app starts again on the same data folder.
    /// </summary>
    protected static void Restart()
    {
        Host.Reset();
        NewProcess();
        Launch();
    }

    protected static void Click(string name)
    {
        Assert.Null(Program.Click(name));
    }

    protected static void Tap(int x, int y)
    {
        Assert.Null(Program.Run("tap", x + " " + y));
    }

    protected static void Hold(int x, int y)
    {
        Assert.Null(Program.Run("hold", x + " " + y));
    }

    protected static void Wait(float seconds)
    {
        Host.RunSeconds(seconds);
    }

    /// <summary>
    /// A board in the saved form (row by row, x then y), each cell's value from f(x, y).
    /// </summary>
    protected static string Board(Func<int, int, int> f)
    {
        return string.Join(",", Enumerable.Range(0, 6).SelectMany(x => Enumerable.Range(0, 7).Select(y => f(x, y))));
    }

    /// <summary>
    /// No two equal numbers touch, and none is removable by the powers.
    /// </summary>
    protected static int NoMove(int x, int y)
    {
        return (x + y) % 2 == 0 ? 16 : 32;
    }

    /// <summary>
    /// Past the tutorial, with this board saved in the first mode and these coins, then Play.
    /// </summary>
    protected static void PlayBoard(string board, int coins = 0, int score = 0)
    {
        G.PProgress.IsGPTutorial = false;
        G.PProgress.Coins = coins;
        G.PProgress.Modes[0].GridValues = board;
        G.PProgress.Modes[0].Score = score;
        // The prices as the player's first game saved them (ResetValues: half the full cost).
        G.PProgress.Modes[0].LastRemoveTileCost = 50;
        G.PProgress.Modes[0].LastSwapTileCost = 30;
        Click("StartGame");
        Assert.Equal(Menus.Gameplay, GameEngine.CurrentLayer);
    }

    protected static string BoardNow()
    {
        return Board((x, y) => GP.nodes[x, y].score);
    }

    /// <summary>
    /// Every cell holds exactly one node whose index is that cell's, and each node sits on its cell.
    /// </summary>
    protected static void AssertInStep()
    {
        for (int x = 0; x < GP.grid.maxRow; x++)
            for (int y = 0; y < GP.grid.maxColumn; y++)
            {
                Node n = GP.nodes[x, y];
                Assert.NotNull(n);
                Assert.True(n.gameObject.activeSelf);
                Assert.Equal(new GridIndex(x, y), n.index);
                Assert.Same(n, GP.grid[x, y].node);
                Assert.Same(GP.grid[x, y], n.cell);
                Assert.Equal((Vector3)GP.grid[x, y].position, n.transform.position);
            }
        Assert.Equal(GP.grid.maxRow * GP.grid.maxColumn, UnityEngine.Object.FindObjectsOfType<Node>().Length);
    }

    protected string Saved()
    {
        return File.ReadAllText(Path.Combine(DataDir, "Settings"));
    }

    protected static string PopupText()
    {
        return Popup.IsShown ? Popup.TitleTM.text + " " + Popup.MessageTM.text : null;
    }
}
