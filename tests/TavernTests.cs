/*
 * xUnit tests that drive the tavern tab with scripted commands over a saved inventory, given as
 * (grade, element, price) tuples. They check that a quest survives a tab switch and a replay and
 * pays its price plus a fifth, that fusion turns three same-grade elements into one of the next
 * grade, and that trade swaps an element for one of its grade.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TavernTests : GameTest
{
    static QuestControll Quest { get { return Object.FindObjectOfType<QuestControll>(); } }

    [Fact]
    public void QuestIsSavedRestoredAndPaysPriceAndAFifth()
    {
        Saved((2, 7, 160), (0, 1, 50));
        StartGame();
        Do("tab 3");
        while ((Quest.gr == 2 && Quest.sp == 7) || (Quest.gr == 0 && Quest.sp == 1)) Do("quest new");
        Assert.Equal(Quest.sp.ToString(), Quest.QuestImage[1].sprite.name);
        Do("quest take");
        (int grade, int element) taken = (Quest.gr, Quest.sp);
        Assert.Equal(1, PlayerPrefs.GetInt("quest"));
        Assert.Equal(taken, (PlayerPrefs.GetInt("Qgrade"), PlayerPrefs.GetInt("Qsprite")));
        Do("quest new", "quest done");
        Assert.Equal(taken, (Quest.gr, Quest.sp));
        Assert.Equal(0, Inventory.money);
        Assert.Equal(2, Items.Length);

        Do("tab 0", "tab 3");
        Assert.True(Quest.quest);
        Assert.Equal(taken, (Quest.gr, Quest.sp));
        Assert.True(Quest.Buttons[2].activeSelf);

        // Rewrite the saved quest to ask for element 7 of grade 2 (price 160), so after replay
        // completion pays 160 + 160/5 = 192 and removes it.
        PlayerPrefs.SetInt("Qgrade", 2);
        PlayerPrefs.SetInt("Qsprite", 7);
        Do("replay", "tab 3", "quest done");
        Assert.Equal(160 + 32, Inventory.money);
        Assert.Contains("ad: win", Output);
        Assert.Equal(new[] { 1 }, Items.Select(e => e.nameInt));
        Assert.Equal(0, PlayerPrefs.GetInt("quest"));
        Assert.True(Quest.Buttons[0].activeSelf);
        Assert.False(Quest.quest);
    }

    [Fact]
    public void FusionTurnsThreeOfAGradeIntoOneOfTheNext()
    {
        Saved((1, 10, 100), (1, 11, 101), (1, 12, 102), (3, 14, 400), (5, 20, 1000), (5, 21, 1001), (5, 22, 1002));
        StartGame();
        // Tapping the same element twice still leaves a single pick.
        Do("tab 3", "fusion", "tap 0", "tap 0");
        TransmutControll fusion = TransmutControll.Instance;
        Assert.Single(fusion.EndList);
        Do("tap 3", "tap 1");
        Assert.Empty(fusion.EndList);
        // The three grade-5 elements give no picks and keep the fuse button hidden.
        Do("tap 4", "tap 5", "tap 6");
        Assert.Empty(fusion.EndList);
        Assert.False(fusion.ButtonTransmut.activeSelf);

        // Leaving with one picked clears the picks.
        Do("tap 0", "trade", "fusion", "tap 0", "tap 1", "tap 2", "fuse");
        // The three grade-1 elements are consumed, the rest shift forward and the fused one is
        // appended last.
        Assert.Equal(new[] { 14, 20, 21, 22 }, Items.Take(4).Select(e => e.nameInt));
        Element fused = Items[4];
        Assert.Equal(2, fused.gradeInt);
        AssertInBand(fused);
        // The fused element's price is credited as experience.
        Assert.Equal(fused.cena, Inventory.CurExp);
        Assert.Equal(5, PlayerPrefs.GetInt("size"));
        Do("wait 4");
        Assert.False(Game.Ready);
        Assert.True(Quest.gameObject.activeInHierarchy);
    }

    [Fact]
    public void TradeReplacesAnElementWithOneOfTheSameGrade()
    {
        Saved((3, 14, 400), (0, 1, 5));
        StartGame();
        Do("tab 3", "trade", "change", "tap 0", "change");
        Assert.Equal(2, Items.Length);
        // The traded grade-3 element at index 0 is removed and its replacement is appended, so the
        // grade-0 element moves to index 0.
        Element received = Items[1];
        Assert.Equal(new[] { 0, 3 }, Items.Select(e => e.gradeInt));
        AssertInBand(received);
        Assert.Equal(received.cena, PlayerPrefs.GetInt("1cena"));
        Do("wait 4");
        Assert.False(Game.Ready);
        Assert.True(Quest.gameObject.activeInHierarchy);
    }
}
