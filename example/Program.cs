using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Plays Unity's part: builds the scenes, runs frames and turns typed commands into the taps that the
/// scene's buttons would make: a frame with the mouse button held, then the button's click as it is
/// let go. A button that is not on screen can't be tapped.
/// </summary>
public static class Example
{
    const string Help = @"commands:
  look                 the screen: active objects with their text or sprite
  wait S               S seconds of frames
  license, play, next  main menu buttons
  tab N                game tab: 0 chests, 1 inventory, 2 store, 3 tavern
  chest N, back, roll  open chest N (0..4) from the list, back to the list, spin the open chest
  tap N                inventory element N (info, sale, fusion or trade, by the open tab)
  buy N                key N (0..4) in the store
  quest new|take|done, fusion, trade, fuse, change      tavern
  pause, resume, menu, replay, restart, dropsave, money, exp, space      game menu and cheats
  quit";

    public static void Main()
    {
        Start("game.prefs");
        Console.WriteLine(Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            if (!Do(line)) break;
        }
    }

    /// <summary>Starts on the main menu, with the saves of prefsFile (in memory when null).</summary>
    public static void Start(string prefsFile)
    {
        Host.Reset(prefsFile);
        Host.Scenes[0] = Scenes.Menu;
        Host.Scenes[1] = Scenes.Game;
        Host.Load(0);
    }

    /// <summary>Runs one command; false for quit.</summary>
    public static bool Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string word = words.Length > 1 ? words[1] : "";
        int n = int.TryParse(word, out int number) ? number : -1;
        switch (words[0])
        {
            case "quit": return false;
            case "help": Console.WriteLine(Help); return true;
            case "look": Look(); return true;
            case "wait":
                if (!double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds)) goto default;
                Host.RunFrames((int)Math.Round(seconds / Time.deltaTime));
                break;
            case "space":
                Input.HeldKeys.Add(KeyCode.Space);
                Host.Frame(null);
                Input.HeldKeys.Remove(KeyCode.Space);
                break;
            default:
                Action tap = Host.Scene == 0 ? MenuTap(words[0]) : GameTap(words[0], word, n);
                if (tap == null)
                {
                    Console.WriteLine("can't do '" + line.Trim() + "' here (help lists the commands)");
                    return true;
                }
                Input.MouseHeld = true;
                Host.Frame(null);
                Input.MouseHeld = false;
                Host.Frame(tap);
                break;
        }
        Console.WriteLine(Status());
        return true;
    }

    static Action MenuTap(string verb)
    {
        Menu menu = Menu.Instance;
        switch (verb)
        {
            case "license": return menu.License;
            case "play": return menu.PlayLevel;
            case "next": return Shown(menu.panels[2], menu.Next);
        }
        return null;
    }

    static Action GameTap(string verb, string word, int n)
    {
        Controll game = Controll.Instanse;
        GMenu gameMenu = GMenu.Instance;
        GameObject open = game.ChestPanel.FirstOrDefault(p => p.activeInHierarchy);
        ChestControll chest = open == null ? null : open.GetComponent<ChestControll>();
        switch (verb)
        {
            case "tab": return n >= 0 && n < game.Panels.Length ? () => game.ChanjePanel(n) : null;
            case "chest": return n >= 0 && n < game.ChestPanel.Length ? Shown(game.DungeonPanels[0], () => game.ChanjeChest(n)) : null;
            case "back": return chest == null ? null : Shown(chest.panel[0], () => game.BackChanjeChest(open));
            case "roll": return chest == null ? null : Shown(chest.panel[0], () => chest.RollElements(chest.panel[1]));
            case "tap":
                InventoriControll inventory = InventoriControll.Instance;
                return n >= 0 && n < inventory.InventoryObjects.Count
                    ? Shown(inventory.Panel, () => game.ElementButton(inventory.InventoryObjects[n])) : null;
            case "buy":
                StoreControll store = Object.FindObjectOfType<StoreControll>();
                return store != null && n >= 0 && n < store.cena.Length ? () => store.BayKey(n) : null;
            case "quest":
                QuestControll quest = Object.FindObjectOfType<QuestControll>();
                int button = Array.IndexOf(new[] { "take", "new", "done" }, word);
                return quest == null || button < 0 ? null
                    : Shown(quest.Buttons[button], new Action[] { quest.TakeQuest, quest.NewQuest, quest.CompliteQuest }[button]);
            case "fusion":
            case "trade":
                TaverControll tavern = Object.FindObjectOfType<TaverControll>();
                return tavern == null ? null : verb == "fusion" ? tavern.TrasmunPanel : tavern.ChangePanel;
            case "fuse":
                TransmutControll fusion = Object.FindObjectOfType<TransmutControll>();
                return fusion == null ? null : Shown(fusion.ButtonTransmut, fusion.TransmutButtonOn);
            case "change":
                ChangeControll trade = Object.FindObjectOfType<ChangeControll>();
                return trade == null ? null : Shown(trade.ButtonChange, trade.ChangeElement);
            case "pause": return gameMenu.Pause;
            case "resume": return Shown(gameMenu.panel[1], gameMenu.PauseOff);
            case "menu": return gameMenu.GoToMenu;
            case "replay": return gameMenu.Replay;
            case "restart": return gameMenu.Restart;
            case "dropsave": return gameMenu.DropSave;
            case "money": return gameMenu.GetMoney;
            case "exp": return gameMenu.GetExp;
        }
        return null;
    }

    static Action Shown(GameObject button, Action tap)
    {
        return button.activeInHierarchy ? tap : null;
    }

    /// <summary>Scene, open panel, money, level, experience, keys and the inventory as grade/element/price.</summary>
    public static string Status()
    {
        if (Host.Scene == 0)
            return "scene 0 (menu) | " + string.Join(", ", Menu.Instance.panels.Where(p => p.activeSelf).Select(p => p.name));
        Controll game = Controll.Instanse;
        InventoriControll inventory = InventoriControll.Instance;
        GameObject[] subPanels = game.ChestPanel.Concat(game.Panels[3].GetComponent<TaverControll>().Panels).ToArray();
        string panel = string.Join(" > ", game.Panels.Concat(subPanels).Where(p => p.activeInHierarchy).Select(p => p.name));
        string items = string.Join(" ", inventory.InventoryObjects.Select(o => o.GetComponent<Element>())
            .Select(e => e.gradeInt + "/" + e.nameInt + "/" + e.cena));
        return "scene 1 | " + panel + " | money " + inventory.money + " | level " + inventory.lvl + " | exp " + inventory.CurExp +
            "/" + inventory.MaxExp + " | keys " + string.Join(" ", game.KeyColl) + " | inventory " + items;
    }

    /// <summary>Prints the active objects, indented by hierarchy, with what they show.</summary>
    public static void Look()
    {
        foreach (GameObject root in Host.Roots.ToArray()) Look(root.transform, "");
    }

    static void Look(Transform item, string indent)
    {
        if (!item.gameObject.activeSelf) return;
        Text text = item.GetComponent<Text>();
        Image image = item.GetComponent<Image>();
        SpriteRenderer sprite = item.GetComponent<SpriteRenderer>();
        Slider slider = item.GetComponent<Slider>();
        string shows = text != null ? " \"" + text.text + "\"" : "";
        Sprite shown = image != null ? image.sprite : sprite != null ? sprite.sprite : null;
        if (shown != null) shows += " [" + shown.name + "]";
        if (slider != null) shows += " " + slider.value.ToString("0.###");
        Color color = text != null ? text.color : image != null ? image.color : sprite != null ? sprite.color : Color.white;
        if (color.a != 1) shows += " alpha " + color.a.ToString("0.##");
        if (color.r != 1 || color.g != 1 || color.b != 1) shows += " colour " + ((Color32)color).r + "," + ((Color32)color).g + "," + ((Color32)color).b;
        Vector3 at = item.localPosition, size = item.localScale;
        if (at.x != 0 || at.y != 0) shows += " at " + (Vector2)at;
        if (size.x != 1 || size.y != 1) shows += " scale " + (Vector2)size;
        if (item.rotation.eulerAngles.z != 0) shows += " turned " + item.rotation.eulerAngles.z.ToString("0.#");
        Console.WriteLine(indent + item.name + shows);
        for (int i = 0; i < item.childCount; i++) Look(item.GetChild(i), indent + "  ");
    }
}
