/*
 * Checks what survives a restart and how experience, buying and selling change the level, store
 * locks, money and saved inventory. The money and exp commands grant 50000 and one level per use,
 * and Saved writes items before the game starts.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class InventoryTests : GameTest
{
    [Fact]
    public void ProgressComesBackAfterARestartAndATapShowsTheElement()
    {
        string saves = Path.GetTempFileName();
        // Saves go to a temporary file so the second start below reads back this run's progress.
        Example.Start(saves);
        StartGame();
        SpinForAnElement(0);
        Do("money", "exp", "tab 2", "buy 1");
        string Progress() => Inventory.money + " " + Inventory.lvl + " " + Inventory.CurExp + " " + Inventory.MaxExp + " " +
            string.Join(",", Game.KeyColl) + " " + string.Join(",", Items.Select(e => e.gradeInt + "/" + e.nameInt + "/" + e.cena));
        string before = Progress();

        Example.Start(saves);
        StartGame();
        // The file is removed only after the second start has loaded it.
        File.Delete(saves);
        Assert.Equal(before, Progress());
        Assert.Single(Items);

        Do("tab 1", "tap 0");
        Element item = Items[0];
        Assert.True(Inventory.InfoPanel.activeSelf);
        Assert.Equal("Grade " + item.gradeInt + " Element " + item.nameInt, Inventory.InfoText.text);
        Assert.Equal((Color)item.GradeColors[item.gradeInt], Inventory.InfoText.color);
        Do("tab 1");
        Assert.False(Inventory.InfoPanel.activeSelf);
    }

    [Fact]
    public void ReachingMaxExpRaisesTheLevelAndLiftsTheStoreLocks()
    {
        StartGame();
        Do("tab 2");
        // A key's lock is child 3 of the parent of its count text; key k is seen open from level
        // k.
        GameObject Lock(int key) => Game.Panels[2].GetComponent<StoreControll>().KeyColl[key].transform.parent.GetChild(3).gameObject;
        Assert.False(Lock(1).activeSelf);
        Assert.True(Lock(2).activeSelf);

        // From level 1 to 2 the experience resets to 0 of a MaxExp of 3000, which becomes 6000
        // after the next level.
        Do("exp");
        Assert.Equal(2, Inventory.lvl);
        Assert.Equal(3000, Inventory.MaxExp);
        Assert.Equal("0/3000", Inventory.Progress.text);
        Assert.Equal(2, PlayerPrefs.GetInt("Lvl"));
        Assert.True(Inventory.NewLevel.activeSelf);
        // The NewLevel popup stays about four seconds: shown at 3.9, gone by 4.1.
        Do("wait 3.9");
        Assert.True(Inventory.NewLevel.activeSelf);
        Do("wait 0.2");
        Assert.False(Inventory.NewLevel.activeSelf);

        Do("tab 0", "tab 2");
        Assert.False(Lock(2).activeSelf);
        Assert.True(Lock(3).activeSelf);
        Do("exp");
        Assert.Equal(6000, Inventory.MaxExp);
    }

    [Fact]
    public void BuyingAKeyNeedsMoneyAndLevel()
    {
        StartGame();
        Do("tab 2", "buy 1");
        Assert.Equal(0, Game.KeyColl[1]);
        Do("money", "buy 4");
        Assert.Equal(0, Game.KeyColl[4]);
        Assert.Equal(50000, Inventory.money);

        // Key 1 costs 150, so 50000 - 150 = 49850 is kept, saved and shown.
        Do("buy 1");
        Assert.Equal(50000 - 150, Inventory.money);
        Assert.Equal(50000 - 150, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, Game.KeyColl[1]);
        Assert.Equal(1, PlayerPrefs.GetInt("key1"));
        Assert.Equal("x1", Game.Panels[2].GetComponent<StoreControll>().KeyColl[1].text);
        Assert.Equal("49850", Inventory.Money.text);
    }

    [Fact]
    public void SellingPaysThePriceOnce()
    {
        Saved((0, 5, 40), (3, 7, 500), (1, 9, 120));
        StartGame();
        Do("tab 2", "tap 1");
        Assert.Equal(500, Inventory.money);
        Assert.Equal("500", Game.Panels[2].GetComponent<StoreControll>().Money.text);
        // The saves close up after a sale: element 9 moves from slot 2 into slot 1.
        Assert.Equal(new[] { 5, 9 }, Items.Select(e => e.nameInt));
        Assert.Equal(2, PlayerPrefs.GetInt("size"));
        Assert.Equal(9, PlayerPrefs.GetInt("1sprite"));

        // A direct Sell plus 0.1 s adds the 40 only once: 500 + 40 = 540.
        Inventory.Sell(Inventory.InventoryObjects[0]);
        Do("wait 0.1");
        Assert.Equal(540, Inventory.money);
        Assert.Equal(new[] { 9 }, Items.Select(e => e.nameInt));
    }
}
