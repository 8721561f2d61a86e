using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes in code, as their scene files would hold them: 0 the main menu, 1 the
/// game. Art is a blank placeholder (sprites with a name only); objects that a scene keeps as prefabs
/// wait under an inactive "Prefabs" object.
/// </summary>
public static class Scenes
{
    public static void Menu()
    {
        GameObject menuObject = Make("Menu", null);
        Menu menu = menuObject.AddComponent<Menu>();
        menu.buttonClick = menuObject.AddComponent<AudioSource>();
        menu.click = new AudioClip("click");
        GameObject canvas = Make("Canvas", null);
        menu.panels = new[]
        {
            Panel(canvas, "Loading", "Loading...", true),
            Panel(canvas, "Licence", "Licence: all rights reserved", false),
            Panel(canvas, "Play panel", "Ready? next", false),
            Panel(canvas, "Main buttons", "play  license", true),
            Panel(canvas, "Back button", "back", false),
        };
        GameObject title = Make("Title", canvas);
        title.AddComponent<Image>();
        title.AddComponent<uiImage>().sprite = new[] { new Sprite("title ru"), new Sprite("title en") };
        GameObject background = Make("Background", null);
        background.AddComponent<SpriteRenderer>();
        background.AddComponent<MenuStart>().sprit = Sprites("background ", 3);

        GameObject music = Make("Music", Make("Prefabs", null, false));
        music.tag = "sound";
        music.AddComponent<AudioSource>().clip = new AudioClip("music");
        music.AddComponent<Music>().clip = new[] { new AudioClip("music") };
        Make("MP", null).AddComponent<MP>().pref = new[] { music };
        Make("GameCenter", null).AddComponent<GameCenterInit>();
    }

    public static void Game()
    {
        GameObject root = Make("Game", null);
        root.tag = "chest";
        Controll controll = root.AddComponent<Controll>();
        InventoriControll inventory = root.AddComponent<InventoriControll>();
        AudioControll audio = root.AddComponent<AudioControll>();
        audio.audioSource = root.AddComponent<AudioSource>();
        audio.click = new AudioClip("click");
        audio.clips = Enumerable.Range(1, 8).Select(i => new AudioClip("effect " + i)).ToArray();
        GMenu gameMenu = root.AddComponent<GMenu>();
        ChestControll art = root.AddComponent<ChestControll>();
        art.enabled = false;
        art.GreadeSprite = Sprites("", 6).ToList();
        art.ElementSprite = Sprites("", 150).ToList();
        var colors = new[] { new Color32(200, 200, 200, 255), new Color32(80, 200, 80, 255), new Color32(80, 120, 255, 255),
            new Color32(180, 80, 255, 255), new Color32(255, 160, 0, 255), new Color32(255, 60, 60, 255) };

        controll.Greade = Enumerable.Range(0, 6).Select(i => "Grade " + i + " ").ToArray();
        controll.ElementText = Enumerable.Range(0, 150).Select(i => "Element " + i).ToArray();
        controll.PanelBool = new bool[6];
        controll.KeyColl = new[] { 8, 0, 0, 0, 0 };

        GameObject prefabs = Make("Prefabs", null, false);
        GameObject first = Element(prefabs, "FerstSpwn", null, colors);
        first.GetComponent<Element>().start = true;
        GameObject key = Make("Key", prefabs);
        Key keyPrize = key.AddComponent<Key>();
        keyPrize.image = key.AddComponent<Image>();
        keyPrize.sprite = Enumerable.Range(1, 4).Select(i => new Sprite("key " + i)).ToArray();

        GameObject canvas = Make("Canvas", null);
        canvas.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        GameObject grid = Make("Inventory grid", canvas, false);

        GameObject chests = Make("Chests", canvas);
        GameObject list = Make("Chest list", chests);
        Decorations(list);
        controll.KeyCollText = new Text[5];
        controll.ChestPanel = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            controll.KeyCollText[i] = Label(Make("Chest " + i, list), "Keys", "");
            controll.ChestPanel[i] = Chest(chests, i, art, key, colors);
        }
        controll.DungeonPanels = new[] { list };
        chests.AddComponent<DungeonControll>().Panels = new[] { list }.Concat(controll.ChestPanel).ToArray();

        GameObject inventoryTab = Make("Inventory", canvas, false);
        inventoryTab.AddComponent<InventControll>().InventPanel = grid;
        controll.Panels = new[] { chests, inventoryTab, Store(canvas, grid), Tavern(canvas, grid) };
        GameObject tabs = Make("Tabs", canvas);
        controll.ButtonImage = controll.Panels.Select(p => Picture(tabs, p.name + " tab", null)).ToArray();
        controll.PressButtonSprite = Sprites("tab pressed ", 4);
        controll.UpButtonSprite = Sprites("tab ", 4);
        for (int i = 0; i < 4; i++)
            controll.ButtonImage[i].sprite = (i == 0 ? controll.PressButtonSprite : controll.UpButtonSprite)[i];

        inventory.Panel = grid;
        inventory.FerstPrefab = first;
        inventory.InventoryObjects = new List<GameObject>();
        inventory.Money = Label(canvas, "Money", "");
        inventory.LvlText = Label(canvas, "Level", "");
        inventory.EXP = Make("Experience bar", canvas).AddComponent<Slider>();
        inventory.Progress = Label(canvas, "Progress", "");
        inventory.InfoPanel = Make("Info", canvas, false);
        Make("Shown element", inventory.InfoPanel);
        inventory.InfoText = Label(inventory.InfoPanel, "Description", "");
        inventory.textUp = Popup(canvas, "Money popup", false);
        inventory.ExpUp = Popup(canvas, "Experience popup", false);
        inventory.NewLevel = Popup(canvas, "New level popup", true);
        inventory.NewLevel.GetComponent<texUP>().Money.text = "New level!";
        inventory.storeMoneyText = controll.Panels[2].GetComponent<StoreControll>().Money;

        gameMenu.panel = new[] { Panel(canvas, "Game menu", "pause", true), Panel(canvas, "Pause", "Pause: resume  menu  replay  restart", false) };
    }

    static GameObject Chest(GameObject chests, int number, ChestControll art, GameObject key, Color32[] colors)
    {
        GameObject panel = Make("Chest " + number + " panel", chests, false);
        ChestControll chest = panel.AddComponent<ChestControll>();
        chest.ChestNumber = number;
        chest.GreadeSprite = art.GreadeSprite;
        chest.ElementSprite = art.ElementSprite;
        chest.EndSpisok = new List<GameObject> { key };
        GameObject start = Panel(panel, "Start", "roll  back", true);
        chest.KeyColl = Label(start, "Keys", "");
        GameObject reel = Make("Reel", panel, false);
        Label(reel, "Pointer", "v");
        var slots = new ScrollElement[6];
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i] = Make("Slot " + i, reel).AddComponent<ScrollElement>();
            slots[i].transform.localPosition = new Vector3(-400 + 251 * i, 0, 0);
            slots[i].chest = panel;
            slots[i].left = i == 0;
        }
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].Obj = slots[(i + slots.Length - 1) % slots.Length].transform;
            slots[i].nextObj = slots[(i + 1) % slots.Length].gameObject;
        }
        chest.panel = new[] { start, reel, Result(panel) };
        GameObject pool = Make("Reel elements", panel, false);
        chest.elements = Enumerable.Range(0, 14).Select(i => Element(pool, "Element", panel, colors)).ToArray();
        return panel;
    }

    static GameObject Store(GameObject canvas, GameObject grid)
    {
        GameObject panel = Make("Store", canvas, false);
        StoreControll store = panel.AddComponent<StoreControll>();
        store.InventPanel = grid;
        store.Money = Label(panel, "Balance", "");
        store.panelMoney = store.Money.gameObject;
        store.cena = new[] { 0, 150, 400, 900, 1800 };
        store.NideLvl = new[] { 1, 1, 2, 3, 4 };
        store.KeyColl = new Text[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject offer = Make("Key " + i, panel);
            Label(offer, "Price", store.cena[i] + " from level " + store.NideLvl[i]);
            store.KeyColl[i] = Label(offer, "Count", "");
            Image icon = Picture(offer, "Icon", new Sprite("key " + i));
            icon.color = new Color32(255, 255, 255, 100);
            KeyBay locked = Picture(offer, "Lock", new Sprite("lock")).gameObject.AddComponent<KeyBay>();
            locked.i = store.NideLvl[i];
            locked.icon = icon;
        }
        return panel;
    }

    static GameObject Tavern(GameObject canvas, GameObject grid)
    {
        GameObject tavern = Make("Tavern", canvas, false);
        GameObject questPanel = Make("Quest", tavern);
        QuestControll quest = questPanel.AddComponent<QuestControll>();
        quest.QuestImage = new[] { Picture(questPanel, "Wanted grade", null), Picture(questPanel, "Wanted element", null) };
        quest.Buttons = new[] { Button(questPanel, "Take", true), Button(questPanel, "New", true), Button(questPanel, "Done", false) };

        GameObject fusionPanel = Make("Fusion", tavern, false);
        TransmutControll fusion = fusionPanel.AddComponent<TransmutControll>();
        fusion.InventPanel = grid;
        fusion.EndList = new List<GameObject>();
        fusion.Elements = new[] { "Slot 1", "Slot 2", "Slot 3", "Fused" }.Select(name => Slot<TransmutElement>(fusionPanel, name)).ToArray();
        fusion.ButtonTransmut = Button(fusionPanel, "Fuse", false);
        fusion.FinalPanel = Result(fusionPanel);

        GameObject tradePanel = Make("Trade", tavern, false);
        ChangeControll trade = tradePanel.AddComponent<ChangeControll>();
        trade.InventPanel = grid;
        trade.Elements = new[] { Slot<ChangeElement>(tradePanel, "Given"), Slot<ChangeElement>(tradePanel, "Received") };
        trade.ButtonChange = Button(tradePanel, "Change", false);
        trade.FinalPanel = Result(tradePanel);

        tavern.AddComponent<TaverControll>().Panels = new[] { questPanel, fusionPanel, tradePanel };
        return tavern;
    }

    /// <summary>A fusion or trade slot: a grade and an element image, blank until filled.</summary>
    static GameObject Slot<T>(GameObject parent, string name) where T : MonoBehaviour
    {
        GameObject slot = Make(name, parent);
        var blank = new Sprite("empty");
        var images = new[] { Picture(slot, "Grade", blank), Picture(slot, "Icon", blank) };
        if (slot.AddComponent<T>() is TransmutElement fused) { fused.image = images; fused.StartSprite = blank; }
        else { ChangeElement traded = slot.GetComponent<ChangeElement>(); traded.image = images; traded.StartSprite = blank; }
        return slot;
    }

    static void Decorations(GameObject list)
    {
        ColorA pulse = Label(list, "Choose a chest", "Choose a chest").gameObject.AddComponent<ColorA>();
        pulse.Text = true;
        pulse.thisGameObject = true;
        pulse.speed = 10;
        Rotate swing = Picture(list, "Lamp", new Sprite("lamp")).gameObject.AddComponent<Rotate>();
        swing.speed = 30;
        swing.time = 1;
        Scale glow = Picture(list, "Glow", new Sprite("glow")).gameObject.AddComponent<Scale>();
        glow.ScaleValue = 0.5f;
        glow.time = 0.5f;
        Strelka arrow = Picture(list, "Arrow", new Sprite("arrow")).gameObject.AddComponent<Strelka>();
        arrow.xx = 20;
        arrow.speed = 40;
        arrow.time = 0.5f;
        GameObject reward = Picture(list, "Reward", null).gameObject;
        repUp rising = reward.AddComponent<repUp>();
        rising.Money = Label(reward, "Amount", "");
        rising.sprit = new[] { new Sprite("gain"), new Sprite("loss") };
    }

    /// <summary>An element as the reel, the inventory and the info panel show it.</summary>
    static GameObject Element(GameObject parent, string name, GameObject chest, Color32[] colors)
    {
        GameObject item = Make(name, parent);
        Element element = item.AddComponent<Element>();
        element.ChestCtrl = chest;
        element.image = new[] { Picture(item, "Grade", null), Picture(item, "Icon", null) };
        element.Cenas = Label(item, "Price", "");
        element.GradeColors = colors;
        return item;
    }

    /// <summary>A result panel: child 0 marks where the result appears, child 1 holds it.</summary>
    static GameObject Result(GameObject parent)
    {
        GameObject result = Make("Result", parent, false);
        Make("Spot", result);
        Make("Holder", result);
        return result;
    }

    static GameObject Popup(GameObject canvas, string name, bool nextLevel)
    {
        GameObject popup = Picture(canvas, name, new Sprite("popup")).gameObject;
        popup.SetActive(false);
        texUP rising = popup.AddComponent<texUP>();
        rising.Money = Label(popup, "Amount", "");
        rising.NexLevel = nextLevel;
        return popup;
    }

    static GameObject Panel(GameObject parent, string name, string text, bool active)
    {
        GameObject panel = Make(name, parent, active);
        Label(panel, "Text", text);
        return panel;
    }

    static GameObject Button(GameObject parent, string name, bool active)
    {
        GameObject button = Picture(parent, name, new Sprite("button")).gameObject;
        button.SetActive(active);
        return button;
    }

    static Text Label(GameObject parent, string name, string text)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(GameObject parent, string name, Sprite sprite)
    {
        Image image = Make(name, parent).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    static Sprite[] Sprites(string prefix, int count)
    {
        return Enumerable.Range(0, count).Select(i => new Sprite(prefix + i)).ToArray();
    }

    static GameObject Make(string name, GameObject parent, bool active = true)
    {
        var made = new GameObject(name);
        if (parent != null) made.transform.parent = parent.transform;
        made.transform.localPosition = new Vector3(0, 0, 0);
        made.SetActive(active);
        return made;
    }
}
