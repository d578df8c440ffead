using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxlaVel.Gaming.Engine;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the features rest on, each played through the game's own code.
/// </summary>
public class RulesTests : GameTest
{
    /// <summary>
    /// One bag of new numbers, mapping each value to its count: 4 + 4 + 3 + 2 + 1 = 14 draws. A
    /// fresh 6×7 board takes exactly three bags, which is 42 cells.
    /// </summary>
    static readonly Dictionary<int, int> Bag = new Dictionary<int, int> { { 1, 4 }, { 2, 4 }, { 4, 3 }, { 8, 2 }, { 16, 1 } };

    [Fact]
    public void ClusterIsOrthogonalOnly()
    {
        Launch();
        // 2s at (1,1) and (2,2) touch only diagonally; 4s run (3,0) (3,1) (4,1) (4,2) round two
        // corners, and a 4 at (5,3) touches the last one diagonally.
        int[] chain = { Cell(3, 0), Cell(3, 1), Cell(4, 1), Cell(4, 2) };
        PlayBoard(Board((x, y) => x == 1 && y == 1 || x == 2 && y == 2 ? 2 : chain.Contains(Cell(x, y)) || x == 5 && y == 3 ? 4 : NoMove(x, y)));

        // Starting at (1, 1), the search finds only that node, because its equal neighbour touches
        // it diagonally.
        Assert.Single(GP.GetSameNodeByRecursion(GP.nodes[1, 1], new List<Node>()));
        // From (3, 0) the search follows the chain round both corners, puts the start node first
        // and leaves out the diagonal 4 at (5, 3).
        List<Node> found = GP.GetSameNodeByRecursion(GP.nodes[3, 0], new List<Node>());
        Assert.Same(GP.nodes[3, 0], found[0]);
        // Sorted cell numbers compare the set of nodes found, not the order in which the recursion
        // found them.
        Assert.Equal(chain.OrderBy(i => i), found.Select(n => Cell(n.index.x, n.index.y)).OrderBy(i => i));

        // A cell equals another of its index, null not at all.
        EmptyCell cell = (EmptyCell)GP.grid[3, 0];
        Assert.False(cell == null);
        Assert.False(cell.Equals(null));
        // A new cell with the same index is equal and hashes alike, so the set keeps only one.
        Assert.Single(new HashSet<EmptyCell> { cell, new EmptyCell(cell.index, cell.position) });
    }

    [Fact]
    public void MergeFallAndRefillKeepNodesAndCellsInStep()
    {
        Launch();
        // Hint help is off so that the first join opens no hint popup.
        G.PProgress.IsHintHelp = false;
        // 2s over columns 1 to 3, and a pair of 8s at the top of column 5 so a move is left.
        int[] twos = { Cell(1, 0), Cell(2, 0), Cell(3, 0), Cell(2, 1) };
        PlayBoard(Board((x, y) => twos.Contains(Cell(x, y)) ? 2 : x == 5 && y >= 5 ? 8 : NoMove(x, y)));

        int[,] before = Scores();
        // The four 2s join at (2, 0) into 2·2^3 = 16. Columns 1 and 3 lost row 0, so they fall
        // from y 0; column 2 keeps its tapped cell but lost (2, 1), so it falls from y 1.
        Tap(2, 0);
        AssertFell(before, new[] { 1, 3 }, 0);
        AssertFell(before, new[] { 2 }, 1);
        Assert.Equal(16, GP.nodes[2, 0].score);
        AssertInStep();
        AssertSaved();
    }

    [Fact]
    public void SavedBoardFillsTheGrid()
    {
        Launch();
        // A short saved string fills cells in x-then-y order, so "1,2,4" lands at (0, 0), (0, 1)
        // and (0, 2), where 1 << Cell also gives 1, 2 and 4. Every cell past the string holds 0.
        PlayBoard("1,2,4");
        Assert.Equal(Board((x, y) => Cell(x, y) < 3 ? 1 << Cell(x, y) : 0), BoardNow());

        BackToMainMenu();
        PlayBoard(string.Empty);
        // A fresh board is three whole bags.
        Assert.Equal(Bag.ToDictionary(p => p.Key, p => p.Value * 3), Tally(GP.nodes.Cast<Node>().Select(n => n.score)));

        BackToMainMenu();
        // A value that is not a number loads as 0, and the rest of the string still loads.
        PlayBoard("8,x,4");
        Assert.Equal(new[] { 8, 0, 4 }, new[] { GP.nodes[0, 0].score, GP.nodes[0, 1].score, GP.nodes[0, 2].score });
    }

    [Fact]
    public void UndoHistoryKeepsTheNewestBoards()
    {
        Launch();
        G.PProgress.IsHintHelp = false;
        // The values cycle through 1 to 16, so equal numbers touch in many places, and 1000 is the
        // coins argument.
        PlayBoard(Board((x, y) => 1 << (x + y / 2) % 5), 1000);

        List<string> boards = new List<string>();
        for (int i = 0; i < 6; i++)
        {
            // Each round taps the first node of the first suggested group, which is a move known
            // to join.
            Node n = GP.GetMatchingNodeForSuggestion()[0][0];
            Tap(n.index.x, n.index.y);
            // The newest board goes to the front, so the undo list must equal the first
            // MaxUndoStep + 1 boards, and older ones drop off its end.
            boards.Insert(0, PMode.GridValues);
            Assert.Equal(BoardNow(), PMode.GridValues);
            Assert.Equal(boards.Take(G.EMode.MaxUndoStep + 1), PMode.Undos.Select(u => u.LastBoard));
        }

        // Swapping two equal numbers saves the same board: no step is added.
        List<string> undos = PMode.Undos.Select(u => u.LastBoard).ToList();
        // These are two nodes with the same score, wherever they are, so swapping them leaves the
        // board string unchanged.
        Node[] same = GP.nodes.Cast<Node>().GroupBy(o => o.score).First(g => g.Count() > 1).ToArray();
        Click("ShowSwapPower");
        Click("Yes");
        Tap(same[0].index.x, same[0].index.y);
        Tap(same[1].index.x, same[1].index.y);
        Wait(1);
        Assert.False(GP.IsSwapPowerOn);
        Assert.Equal(undos, PMode.Undos.Select(u => u.LastBoard));
    }

    [Fact]
    public void BagGivesEachNumberItsCountWithoutRepeats()
    {
        Launch();
        PlayBoard(Board(NoMove));

        foreach (int score in new[] { 1024, 2048, 2049 })
        {
            // The score decides the bag: 1024 gives the base bag, 2048 adds one 32, and 2049 adds
            // a 32 and a 64.
            PMode.Score = score;
            Dictionary<int, int> expected = new Dictionary<int, int>(Bag);
            if (score > 1024) expected.Add(32, 1);
            if (score > 2048) expected.Add(64, 1);
            // After a refill, drawing exactly one bag's worth of numbers must give the expected
            // counts.
            GP.FillListWithRandomNumber();
            Assert.Equal(expected, Tally(Enumerable.Range(0, expected.Values.Sum()).Select(i => GP.GetNextNumber())));
        }

        // Each bag of 14 comes whole; a number repeats at once only when the rest of its bag is
        // mostly that number (ten random tries).
        PMode.Score = 0;
        // The refill starts the draws at a bag boundary, so resetting left every 14 draws tracks
        // the current bag.
        GP.FillListWithRandomNumber();
        int last = 0;
        Dictionary<int, int> left = null;
        for (int i = 0; i < 14 * 30; i++)
        {
            if (i % 14 == 0) left = new Dictionary<int, int>(Bag);
            int n = GP.GetNextNumber();
            // left still counts n before this draw is taken off. For example, if 3 of the 5
            // numbers left are n, then 3·2 = 6 > 5, and a repeat is allowed.
            if (n == last) Assert.True(left[n] * 2 > left.Values.Sum(), "repeat of " + n + " at draw " + i);
            left[n]--;
            last = n;
        }
    }

    [Fact]
    public void NoMoveOffersTheRemovePowerOrEndsTheGame()
    {
        Launch();
        string board = Board((x, y) => y == 0 && x % 2 == 0 ? 1 << x / 2 : NoMove(x, y));

        // Enough removable cells and exactly the doubled last cost: the offer; "No" ends the game.
        PlayBoard(board, 100);
        // 100 coins is exactly twice the saved last remove cost of 50. Tapping the lone 16 at (1,
        // 3) finds no move, and while the offer is open the game is not yet over.
        Tap(1, 3);
        Assert.Contains("No Match Left!!!", PopupText());
        Assert.Equal(GamePlayState.Gameplay, G.GameStatus);
        Click("No");
        Assert.Equal(GamePlayState.Gameover, G.GameStatus);
        Wait(3);
        Assert.Equal(Menus.GameOver, MM.ActiveMenu);

        // One coin short: over at once.
        Click("MainMenu");
        // With 99 coins no offer appears, and the game ends at the tap.
        PlayBoard(board, 99);
        Tap(1, 3);
        Assert.Null(PopupText());
        Assert.Equal(GamePlayState.Gameover, G.GameStatus);
        Wait(3);

        // Two removable cells only.
        Click("MainMenu");
        // The x < 3 condition keeps only (0, 0) and (2, 0), and two cells are too few for the
        // offer even with 1000 coins.
        PlayBoard(Board((x, y) => y == 0 && x < 3 && x % 2 == 0 ? 1 << x / 2 : NoMove(x, y)), 1000);
        Tap(1, 3);
        Assert.Null(PopupText());
        Assert.Equal(GamePlayState.Gameover, G.GameStatus);
    }

    [Fact]
    public void PowerPricesDoubleAfterUse()
    {
        Launch();
        G.PProgress.IsHintHelp = false;
        // Six removable cells (1, 2, 4), none touching its equal, and a pair of 8s left as a move.
        PlayBoard(Board((x, y) => (y == 0 || y == 2) && x % 2 == y / 2 ? 1 << x / 2 : x == 5 && y >= 5 ? 8 : NoMove(x, y)), 1000);

        Click("ShowRemovePower");
        // Each price is twice the last one paid: remove goes from 50 to 100, then to 200 once 100
        // is paid; swap goes from 30 to 60, then to 120.
        Assert.Contains("# 100 ", PopupText());
        Click("Yes");
        Assert.Equal(900, G.PProgress.Coins);
        Assert.Equal(100, PMode.LastRemoveTileCost);
        Click("ShowRemovePower");
        Assert.Contains("# 200 ", PopupText());
        Click("No");

        Click("ShowSwapPower");
        Assert.Contains("# 60 ", PopupText());
        Click("Yes");
        // Swapping (5, 5) with (5, 0) moves an 8 away, and the one-second wait lets the swap
        // finish. 900 − 60 = 840 coins remain.
        Tap(5, 5);
        Tap(5, 0);
        Wait(1);
        Assert.Equal(840, G.PProgress.Coins);
        Assert.Equal(60, PMode.LastSwapTileCost);
        Click("ShowSwapPower");
        Assert.Contains("# 120 ", PopupText());
        Click("No");
    }

    [Fact]
    public void CommandsRunOneAtATimeInOrder()
    {
        Launch();
        List<string> log = new List<string>();
        // a, c and d keep running until they are released, while b releases itself inside Execute.
        Held a = new Held("a", log), c = new Held("c", log), d = new Held("d", log);
        CommandManager.FireCommand(a);
        CommandManager.FireCommand(new Held("b", log, true));
        CommandManager.FireCommand(c);
        // Only the head of the queue runs, so b and c wait behind a.
        Assert.Equal(new[] { "a" }, log);
        // A waiting command dropped while the head runs leaves the head alone.
        Held e = new Held("e", log);
        CommandManager.FireCommand(e);
        // e releases itself while still waiting, which removes it without touching the running a.
        e.ReleaseResources();
        Assert.Equal(new[] { "a" }, log);

        a.ReleaseResources();
        // Releasing a starts b, which releases at once, so c starts within the same call.
        Assert.Equal(new[] { "a", "b", "c" }, log);
        CommandManager.FireCommand(d);
        Assert.Equal(new[] { "a", "b", "c" }, log);
        c.ReleaseResources();
        Assert.Equal(new[] { "a", "b", "c", "d" }, log);
        d.ReleaseResources();
        Assert.Empty(CommandManager.currentActive);

        // A repeating call with no repeat time runs once a frame until it stops itself.
        int calls = 0;
        CoroutineHelper.API.ContinueCall repeat = null;
        // The lambda captures repeat, so it can deactivate itself on the third call.
        repeat = new CoroutineHelper.API.ContinueCall(() => { if (++calls == 3) repeat.isActive = false; }, 0f);
        CoroutineHelper.API.CoroutineManager.InvokeAction(repeat);
        // Nothing runs on the frame of InvokeAction, so the first call comes with the next frame;
        // the fourth frame then finds the call gone.
        Assert.Equal(0, calls);
        Host.Frames(4);
        Assert.Equal(3, calls);
        Assert.Empty(CoroutineHelper.API.CoroutineManager.currentActive);
    }

    [Fact]
    public void NotificationsReachLiveObservers()
    {
        Launch();
        Listener first = new GameObject("First").AddComponent<Listener>();
        Listener second = new GameObject("Second").AddComponent<Listener>();
        foreach (Listener l in new[] { first, second })
        {
            // Observers register per name, and posting a name calls the observer's method of that
            // name.
            NotificationCentre.Me.AddObserver(l, "Ping");
            NotificationCentre.Me.AddObserver(l, "Pong");
        }

        // Ping is a coroutine: its first part runs during the post, and the part after its yield
        // runs on the next frame.
        NotificationCentre.Me.PostNotification(new Notification(null, "Ping", new ButtonEventArgs(null, "hi", null)));
        Assert.Equal(new[] { "ping hi" }, first.Log);
        Host.Frame();
        Assert.Equal(new[] { "ping hi", "ping hi done" }, first.Log);

        NotificationCentre.Me.PostNotification(null, "Pong");
        Assert.Equal("pong", first.Log.Last());

        // The first observer goes; the one after it still hears.
        UnityEngine.Object.Destroy(first.gameObject);
        Host.Frame();
        int seen = first.Log.Count;
        // After a frame, the destroyed first observer is skipped, and the second one still hears,
        // for two pongs in all.
        NotificationCentre.Me.PostNotification(null, "Pong");
        Assert.Equal(seen, first.Log.Count);
        Assert.Equal(2, second.Log.Count(s => s == "pong"));
    }

    [Fact]
    public void ButtonClickCancelDoubleAndDisabled()
    {
        Launch();
        GameObject go = new GameObject("TestButton");
        // The button is built inactive and only switched on after all of its fields are set.
        go.SetActive(false);
        go.transform.position = new Vector3(0, -6.5f, 0);
        go.AddComponent<SpriteRenderer>();
        Listener log = go.AddComponent<Listener>();
        Button b = go.AddComponent<Button>();
        // The button answers only on the main menu layer, which is the current layer after Launch.
        b.Layer = Menus.MainMenu;
        b.ClickEvent = Calls("Clicked");
        b.ClickCancelEvent = Calls("Cancelled");
        b.DoubleClick = Calls("DoubleClicked");
        b.DisableClick = Calls("DisabledClicked");
        b.IsCheckDoubleClick = true;
        go.SetActive(true);
        Wait(0.5f);
        // This is the screen point of the button's centre, found through the button's own camera.
        Vector2 inside = b.RectCamera.WorldToScreenPoint(go.transform.position);

        Program.Press(inside, 0);
        // Two quick presses give a click, and then the second counts as a double click.
        Program.Press(inside, 0);
        Assert.Equal(new[] { "Clicked", "DoubleClicked" }, log.Log);

        b.IsCheckDoubleClick = false;
        Program.Press(inside, 0);
        Assert.Equal(new[] { "Clicked", "DoubleClicked", "Clicked" }, log.Log);

        // Pressing on the button, dragging 200 pixels off it and releasing cancels the click.
        Host.MousePosition = inside;
        Host.Frame();
        Host.SetMouseButton(0, true);
        Host.Frame();
        Host.MousePosition = inside + new Vector2(200, 0);
        Host.Frame();
        Host.SetMouseButton(0, false);
        Host.Frame();
        Assert.Equal(new[] { "Clicked", "DoubleClicked", "Clicked", "Cancelled" }, log.Log);

        b.SetDisable(true);
        Program.Press(inside, 0);
        Assert.Equal(new[] { "Clicked", "DoubleClicked", "Clicked", "Cancelled", "DisabledClicked" }, log.Log);

        // With drag slides refused, a press that does not move still clicks, and an event for
        // self and children reaches the button once.
        b.SetDisable(false);
        b.IsClickOnDragSlide = false;
        // The event target becomes self and children, and the listener on the button's own object
        // still gets exactly one call.
        b.ClickEvent[0].CallMethodAt = MethodCallTypes.SelfAndChildern;
        log.Log.Clear();
        Program.Press(inside, 0);
        Assert.Equal(new[] { "Clicked" }, log.Log);
    }

    [Fact]
    public void SecondPopupKeepsTheCoveredLayer()
    {
        Launch();
        PopupMessages.Me.InternetConnectionMessgae();
        // The second popup opens over the first, and the layer stays Popup.
        PopupMessages.Me.NoFreeContentMessage();
        Assert.Equal(Menus.Popup, GameEngine.CurrentLayer);
        Wait(0.5f);
        // Closing returns to the layer under both popups, the main menu, and HidePopup below does
        // the same.
        Click("Close");
        Assert.Null(PopupText());
        Assert.Equal(Menus.MainMenu, GameEngine.CurrentLayer);

        PopupMessages.Me.InternetConnectionMessgae();
        PopupMessages.Me.NothingToRestoreMessage();
        Popup.HidePopup();
        Assert.Equal(Menus.MainMenu, GameEngine.CurrentLayer);
    }

    [Fact]
    public void ProgressSavedPlainOrEncryptedAndCorruptGivesNewPlayer()
    {
        Launch();
        // By default the file is plain XML that loads as a document.
        Assert.StartsWith("<?xml", Saved());
        new System.Xml.XmlDocument().Load(Path.Combine(DataDir, "Settings"));

        // With encryption on, the next save no longer starts with '<', and the restart still reads
        // the 77 coins back.
        G.IsEncryptDataFile = true;
        G.AddInCoin(77);
        Assert.False(Saved().StartsWith("<"));
        Restart();
        Assert.Equal(77, G.PProgress.Coins);

        // A file that can't be read gives a new player, with the tutorial on and no coins, and the
        // file is written back as plain XML.
        File.WriteAllText(Path.Combine(DataDir, "Settings"), "garbage");
        Restart();
        Assert.Equal(0, G.PProgress.Coins);
        Assert.True(G.PProgress.IsGPTutorial);
        Assert.StartsWith("<?xml", Saved());
    }

    [Fact]
    public void ProgressMergesInspectorModesAndClearsReviewOnUpdate()
    {
        Launch();
        Mode saved = G.PProgress.Modes[0];
        // These edits must be kept or repaired on restart: a score, a changed achievement id, a
        // removed timed mode, and review flags under an older app version.
        saved.Score = 321;
        saved.Achievements[0].IOSID = "old";
        G.PProgress.Modes.RemoveAt(1);
        G.PProgress.IsRated = G.PProgress.IsNeverReview = true;
        G.PProgress.AppVersion = G.AppVersion - 1;
        G.SavePProgres();

        Restart();
        saved = G.PProgress.Modes[0];
        Assert.Equal(321, saved.Score);
        // The saved achievement comes first, followed by the default one from G.Modes.
        Assert.Equal(new[] { "old", G.Modes[0].Achievements[0].IOSID }, saved.Achievements.Select(a => a.IOSID));
        Assert.Equal(new[] { GameModes.RegularEndLess, GameModes.Timed }, G.PProgress.Modes.Select(m => m.ModeName));
        // An older saved version clears both review flags and takes on the current version.
        Assert.False(G.PProgress.IsRated);
        Assert.False(G.PProgress.IsNeverReview);
        Assert.Equal(G.AppVersion, G.PProgress.AppVersion);
    }

    [Fact]
    public void AdsRewardByFreeContent()
    {
        Launch();
        // With no free content set, a failed ad shows nothing; with free cash set, it shows a
        // popup.
        G.AdsFail("AdsMCG");
        Assert.Null(PopupText());
        G.FreeContent = FreeContentType.FreeCash;
        G.AdsFail("AdsMCG");
        Assert.Contains("Free content not available", PopupText());
    }

    [Fact]
    public void PaidCoinPackReopensThePowerOffer()
    {
        Launch();
        G.PProgress.IsHintHelp = false;
        // Exactly three removable cells (1, 2, 4) and a pair of 8s left as a move.
        PlayBoard(Board((x, y) => y == 0 && x % 2 == 0 ? 1 << x / 2 : x == 5 && y >= 5 ? 8 : NoMove(x, y)), 50);

        Click("ShowRemovePower");
        Click("Yes");
        // 50 coins is short of the remove price of 100, so the store opens and records the remove
        // power as where it came from.
        Assert.Contains("run out of", PopupText());
        Click("Yes");
        Assert.Equal(Menus.Store, MM.ActiveMenu);
        Assert.Equal(StoreOrigan.RemoveCellPower, G.StoreVia);

        G.AddInCoin(500);
        // The coins are added directly, and then the pack's success call reopens the remove offer.
        G.OnInAppSucess("coinpack_small");
        Program.Settle();
        Assert.Contains("Move Ahead?", PopupText());
        int[,] before = Scores();
        Click("Yes");
        Wait(2);
        Assert.Equal(Menus.Gameplay, MM.ActiveMenu);
        // 550 − 100 = 450 coins remain. The three removable cells are gone, so columns 0, 2 and 4
        // fell from row 0.
        Assert.Equal(450, G.PProgress.Coins);
        AssertFell(before, new[] { 0, 2, 4 }, 0);
        AssertInStep();
    }

    // ---- helpers ----

    static int Cell(int x, int y)
    {
        // Columns of 7 cells each, so (3, 1) sits at place 22.
        return x * 7 + y;
    }

    static int[,] Scores()
    {
        int[,] s = new int[6, 7];
        for (int x = 0; x < 6; x++)
            for (int y = 0; y < 7; y++)
                s[x, y] = GP.nodes[x, y].score;
        return s;
    }

    /// <summary>
    /// In these columns every cell above fromY took the value one above it, and the top cell holds
    /// a number of the bag.
    /// </summary>
    static void AssertFell(int[,] before, int[] columns, int fromY)
    {
        foreach (int x in columns)
        {
            // Rows stop at 5 because y + 1 must stay within the 7 rows.
            for (int y = fromY; y < 6; y++)
                Assert.Equal(before[x, y + 1], GP.nodes[x, y].score);
            Assert.Contains(GP.nodes[x, 6].score, Bag.Keys);
        }
    }

    void AssertSaved()
    {
        Assert.Equal(BoardNow(), PMode.GridValues);
        // The board must also be in the Settings file, not only in the mode.
        Assert.Contains("<GridValues>" + BoardNow() + "</GridValues>", Saved());
    }

    static Dictionary<int, int> Tally(IEnumerable<int> numbers)
    {
        return numbers.GroupBy(n => n).ToDictionary(g => g.Key, g => g.Count());
    }

    static void BackToMainMenu()
    {
        Click("PauseGame");
        Click("MainMenu");
        Assert.Equal(Menus.MainMenu, GameEngine.CurrentLayer);
    }

    static List<ButtonEvent> Calls(string method)
    {
        // Each call is a single event on the object itself, with empty args.
        return new List<ButtonEvent> { new ButtonEvent { Function = method, CallMethodAt = MethodCallTypes.OnlyOnSelf, EventData = new ButtonEventArgs() } };
    }

    /// <summary>
    /// A queued command that logs its start and releases when told (or at once).
    /// </summary>
    class Held : ICommandSequenceExecute
    {
        readonly string name;
        readonly List<string> log;
        readonly bool atOnce;

        public Held(string name, List<string> log, bool atOnce = false)
        {
            this.name = name;
            this.log = log;
            this.atOnce = atOnce;
        }

        public void Execute()
        {
            log.Add(name);
            // atOnce releases within Execute, so the next waiting command starts before this call
            // returns.
            if (atOnce) ReleaseResources();
        }

        public void ReleaseResources()
        {
            CommandManager.ReleaseCommand(this);
        }
    }

    /// <summary>
    /// Records the notifications and button events it receives.
    /// </summary>
    class Listener : MonoBehaviour
    {
        public List<string> Log = new List<string>();

        /// <summary>
        /// The notification passes the posted args, and the yield splits the log across two frames.
        /// </summary>
        IEnumerator Ping(ButtonEventArgs args)
        {
            Log.Add("ping " + args.Data);
            yield return null;
            Log.Add("ping " + args.Data + " done");
        }

        void Pong() { Log.Add("pong"); }
        void Clicked() { Log.Add("Clicked"); }
        void Cancelled() { Log.Add("Cancelled"); }
        void DoubleClicked() { Log.Add("DoubleClicked"); }
        void DisabledClicked() { Log.Add("DisabledClicked"); }
    }
}
