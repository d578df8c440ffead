// Starts the game: loads the scene, runs frames as Unity would, and plays the player's commands, one a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using IxlaVel.Gaming.Engine;
using UnityEngine;

public static class Program
{
    const string Help = "commands: click NAME | tap X Y | hold X Y | wait S | alert LABEL | type TEXT | background | foreground | show | quit";

    public static void Main(string[] args)
    {
        bool verbose = args.Contains("--log");
        TextWriter console = Console.Out;
        // The game logs a lot; by default only what the device and the services show, and errors.
        Host.Log = verbose ? console : new DeviceLines(console);
        Launch();
        console.WriteLine(Help);
        console.Write(Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            string arg = words.Length > 1 ? words[1].Trim() : string.Empty;
            console.WriteLine("> " + line.Trim());
            if (words[0] == "quit") break;
            string said = Run(words[0], arg);
            if (said != null) console.WriteLine(said);
            console.Write(Screen());
        }
        Host.ApplicationQuit();
    }

    /// <summary>
    /// Loads the scene and runs frames until the main menu is open.
    /// </summary>
    public static GameScene Launch()
    {
        GameScene scene = GameScene.Load();
        for (int i = 0; i < 60 * 30 && !(MenuManager.Me.ActiveMenu == Menus.MainMenu && GameEngine.CurrentLayer == Menus.MainMenu); i++)
            Host.Frame();
        Settle();
        return scene;
    }

    /// <summary>
    /// Runs one command and lets the game settle; returns what the host has to say, or null.
    /// </summary>
    public static string Run(string command, string arg)
    {
        string said = null;
        string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (command)
        {
            case "click": said = Click(arg); break;
            case "tap":
            case "hold":
                int x, y;
                if (xy.Length != 2 || !int.TryParse(xy[0], out x) || !int.TryParse(xy[1], out y) || GPLogic.Me.nodes == null
                    || x < 0 || y < 0 || x >= GPLogic.Me.nodes.GetLength(0) || y >= GPLogic.Me.nodes.GetLength(1))
                    return "no such cell: " + arg;
                Press(CellPoint(x, y), command == "hold" ? 1f : 0f);
                break;
            case "wait":
                float s;
                if (!float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out s)) return "wait takes seconds";
                Host.RunSeconds(s);
                break;
            case "alert": said = Alert(arg); break;
            case "type": if (!Host.FinishKeyboard(arg)) said = "no on-screen keyboard is open"; break;
            case "background": Host.ApplicationPause(true); break;
            case "foreground": Host.ApplicationPause(false); break;
            case "show": return null;
            default: return Help;
        }
        Settle();
        return said;
    }

    /// <summary>
    /// Frames until the command queue is empty and no menu is in transition, at least a second.
    /// </summary>
    public static void Settle()
    {
        Host.RunSeconds(1f);
        for (int i = 0; i < 600 && (CommandManager.currentActive.Count > 0 || GameEngine.CurrentLayer == Menus.Wait); i++)
            Host.Frame();
    }

    /// <summary>
    /// Presses and releases the mouse at the centre of the named button of the current layer.
    /// </summary>
    public static string Click(string name)
    {
        Button b = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(o => o.name == name && Utility.Cointain(o.Layer, GameEngine.CurrentLayer));
        if (b == null)
            return "no button '" + name + "' on the current layer (" + GameEngine.CurrentLayer + ")";
        // The zone that the button draws for itself from its renderer.
        Rect zone = GameEngine.GetBoundingRect(b.GetComponent<Renderer>(), b.RectCamera, b.TouchBufferPercent);
        Press(new Vector2(zone.center.x, UnityEngine.Screen.height - zone.center.y), 0f);
        Settle();
        return null;
    }

    public static Vector2 CellPoint(int x, int y)
    {
        Camera cam = GameObject.FindWithTag("GUICamera").GetComponent<Camera>();
        return cam.WorldToScreenPoint(GPLogic.Me.grid[x, y].position);
    }

    /// <summary>
    /// Mouse down at a screen point (bottom-left origin), held for the given seconds, then up.
    /// </summary>
    public static void Press(Vector2 point, float hold)
    {
        Host.MousePosition = point;
        Host.Frame();
        Host.SetMouseButton(0, true);
        Host.Frame();
        Host.RunSeconds(hold);
        Host.SetMouseButton(0, false);
        Host.Frame();
    }

    /// <summary>
    /// Presses a button of the open device dialog: an alert, or the review prompt.
    /// </summary>
    public static string Alert(string label)
    {
        Prime31.EtceteraAndroid.Dialog d = Prime31.EtceteraAndroid.OpenDialog;
        if (d == null) return "no device alert is open";
        int i = Array.IndexOf(d.Buttons, label);
        if (i < 0) return "the alert has no button '" + label + "'";
        if (!d.IsReview) Prime31.EtceteraAndroidManager.alertButtonClicked(label);
        else if (i == 0) Prime31.EtceteraAndroidManager.askForReviewRemindMeLater();
        else if (i == 1) Prime31.EtceteraAndroidManager.askForReviewDontAskAgain();
        else Prime31.EtceteraAndroidManager.askForReviewWillOpenMarket();
        Settle();
        return null;
    }

    /// <summary>
    /// What is on screen: menu, layer and status; score, best and coins; the popup; the board; the
    /// buttons of the current layer; the device dialog.
    /// </summary>
    public static string Screen()
    {
        StringBuilder sb = new StringBuilder();
        MenuManager mm = MenuManager.Me;
        sb.AppendLine("== " + mm.ActiveMenu + " | layer " + GameEngine.CurrentLayer + " | " + GUtility.Me.GameStatus + " | mode " + GUtility.Me.GameMode);
        sb.AppendLine("score " + mm.ScoreTMs[0].text + " | best " + mm.BestScoreTMs[0].text + " | coins " + mm.CoinsTMs[0].text);
        if (mm.OptionGrpGo.activeInHierarchy)
            sb.AppendLine("effects " + mm.SFXOnOff[0].text + " | music " + mm.MusicOnOff[0].text);
        if (mm.MainMenuGrpGo.activeInHierarchy || mm.GameOverGrpGo.activeInHierarchy)
            sb.AppendLine("player " + GUtility.Me.PProgress.PlayerName);
        PopupManager pm = PopupManager.Me;
        if (pm.IsShown)
        {
            string buttons = string.Join(", ", new[] { pm.YesBtn, pm.NoBtn, pm.OkBtn, pm.CloseBtn }.Where(o => o.activeSelf).Select(o => o.name));
            sb.AppendLine("popup: " + (pm.TitleTM.text + " " + pm.MessageTM.text).Trim().Replace("\n", " ") + (buttons.Length > 0 ? " [" + buttons + "]" : ""));
        }
        Prime31.EtceteraAndroid.Dialog d = Prime31.EtceteraAndroid.OpenDialog;
        if (d != null)
            sb.AppendLine("device alert: " + d.Title + " - " + d.Message + " [" + string.Join(", ", d.Buttons) + "]");
        if (mm.GamePlayGrpGo.activeInHierarchy && GPLogic.Me.nodes != null)
        {
            Node[,] nodes = GPLogic.Me.nodes;
            for (int y = nodes.GetLength(1) - 1; y >= 0; y--)
            {
                sb.Append(y + " |");
                for (int x = 0; x < nodes.GetLength(0); x++)
                    sb.Append((nodes[x, y] == null ? "." : nodes[x, y].score.ToString()).PadLeft(6));
                sb.AppendLine();
            }
            sb.Append("   ");
            for (int x = 0; x < nodes.GetLength(0); x++)
                sb.Append(x.ToString().PadLeft(6));
            sb.AppendLine();
            if (mm.Hand.gameObject.activeInHierarchy && mm.Hand.localScale.x > 0.01f)
            {
                // The hand sits just below and right of the node it points at.
                Node at = nodes.Cast<Node>().Where(n => n != null).OrderBy(n => Vector3.Distance(n.transform.position, mm.Hand.position)).First();
                sb.AppendLine("the hand points at " + at.index.x + " " + at.index.y);
            }
            if (Suggestion.Me.isSuggestionActive)
                sb.AppendLine("a suggestion is highlighted");
            foreach (FloatingScore bubble in UnityEngine.Object.FindObjectsOfType<FloatingScore>())
                sb.AppendLine("projected score: " + bubble.text.text);
        }
        IEnumerable<string> names = UnityEngine.Object.FindObjectsOfType<Button>().Where(o => Utility.Cointain(o.Layer, GameEngine.CurrentLayer) && o.GetComponent<Node>() == null).Select(o => o.name).Distinct();
        sb.AppendLine("buttons: " + string.Join(", ", names));
        return sb.ToString();
    }

    /// <summary>
    /// Lets through only the lines a player would see: what the device and the services show
    /// ("[...]" lines) and errors.
    /// </summary>
    class DeviceLines : TextWriter
    {
        readonly TextWriter to;
        public DeviceLines(TextWriter to) { this.to = to; }
        public override Encoding Encoding { get { return to.Encoding; } }
        public override void WriteLine(string value)
        {
            if (value != null && (value.StartsWith("[") || value.StartsWith("Error") || value.Contains("Exception")))
                to.WriteLine(value);
        }
    }
}
