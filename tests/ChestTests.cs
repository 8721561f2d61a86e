/*
 * Drives the chest screens of a started game with text commands and checks panels, keys, saves and
 * won items. A roll on chest 1 needs a bought key and spends it at once, while the beginner chest
 * 0 spends none. The reel still moves after one second and has stopped by eleven. Tests trim the
 * prize list EndSpisok before rolling to choose what can be won.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ChestTests : GameTest
{
    [Fact]
    public void TabsShowOnePanelAndIgnoreTapsWhileASpinRuns()
    {
        StartGame();
        Do("tab 2");
        Assert.Equal(new[] { false, false, true, false }, Game.Panels.Select(p => p.activeSelf));
        Assert.Equal(new[] { false, false, true, false, false, false }, Game.PanelBool);
        Assert.Equal("tab pressed 2", Game.ButtonImage[2].sprite.name);
        Assert.Equal("tab 0", Game.ButtonImage[0].sprite.name);

        // The open tab again reopens its panel: the tavern comes back on its quest panel.
        Do("tab 3", "fusion", "tab 3");
        GameObject[] tavern = Game.Panels[3].GetComponent<TaverControll>().Panels;
        Assert.Equal(new[] { true, false, false }, tavern.Select(p => p.activeSelf));
        Assert.Equal(new[] { false, false, false, true, false, false }, Game.PanelBool);

        // Chest 0 needs no key, so the roll starts a spin and sets Ready, and the tab 1 tap during
        // it is ignored.
        Do("tab 0", "chest 0", "roll", "tab 1");
        Assert.True(Game.Ready);
        Assert.True(Game.Panels[0].activeSelf);
        Assert.False(Game.Panels[1].activeSelf);
    }

    [Fact]
    public void ChestListOpensAChestAndComesBack()
    {
        StartGame();
        Do("chest 2");
        Assert.True(Game.ChestPanel[2].activeSelf);
        Assert.False(Game.DungeonPanels[0].activeSelf);
        Do("back");
        Assert.True(Game.DungeonPanels[0].activeSelf);
        Assert.False(Game.ChestPanel[2].activeSelf);

        // Leaving chest 3 for tab 1 and returning shows the list, not the chest.
        Do("chest 3", "tab 1", "tab 0");
        Assert.True(Game.DungeonPanels[0].activeSelf);
        Assert.False(Game.ChestPanel[3].activeSelf);
    }

    [Fact]
    public void SpinSpendsAKeyAndWinsAnElementOfTheReel()
    {
        StartGame();
        Do("money", "tab 2", "buy 1", "tab 0", "chest 1");
        ChestControll chest = Game.ChestPanel[1].GetComponent<ChestControll>();
        Assert.Equal(15, chest.EndSpisok.Count);
        Assert.All(chest.elements.Select(e => e.GetComponent<Element>()), AssertInBand);
        // Drops the first prize so the spin ends on an element, as asserted below; the beginner
        // test shows that a list cut to its first entry yields a key.
        chest.EndSpisok.RemoveAt(0);
        Do("roll");
        // The -1 default tells a missing save apart from a saved 0.
        Assert.Equal(0, Game.KeyColl[1]);
        Assert.Equal(0, PlayerPrefs.GetInt("key1", -1));

        Transform slot = chest.panel[1].transform.GetChild(1);
        float before = slot.localPosition.x;
        Do("wait 1");
        Assert.NotEqual(before, slot.localPosition.x);
        Do("wait 10");
        Assert.Equal(0, chest.Speed);
        Assert.False(Game.Ready);
        Assert.True(Game.DungeonPanels[0].activeSelf);
        // The won element's price is added as experience, so CurExp equals cena.
        Element won = Assert.Single(Items);
        Assert.InRange(won.gradeInt, 0, 2);
        AssertInBand(won);
        Assert.Equal(won.cena, Inventory.CurExp);
        Assert.Equal(1, PlayerPrefs.GetInt("size"));
    }

    [Fact]
    public void RollWithoutAKeyChangesNothing()
    {
        StartGame();
        Do("chest 1", "roll");
        ChestControll chest = Game.ChestPanel[1].GetComponent<ChestControll>();
        Assert.False(Game.Ready);
        Assert.False(chest.panel[1].activeSelf);
        Assert.Equal(0, Game.KeyColl[1]);
        Do("wait 10");
        Assert.Empty(Items);
    }

    [Fact]
    public void BeginnerChestSpendsNoKeyAndAKeyPrizeGivesOneKey()
    {
        StartGame();
        Do("chest 0");
        ChestControll chest = Game.ChestPanel[0].GetComponent<ChestControll>();
        chest.EndSpisok.RemoveRange(1, chest.EndSpisok.Count - 1);
        Do("roll", "wait 11");
        // Chest 0 keeps its 8 keys; the other counts sum to 1, so IndexOf finds the single type
        // won, and that type's save and label agree.
        Assert.Equal(8, Game.KeyColl[0]);
        Assert.Equal(1, Game.KeyColl.Skip(1).Sum());
        int type = System.Array.IndexOf(Game.KeyColl, 1);
        Assert.Equal(1, PlayerPrefs.GetInt("key" + type));
        Assert.Equal("x1", Game.KeyCollText[type].text);
        Assert.Empty(Items);
        Assert.False(Game.Ready);
    }
}
