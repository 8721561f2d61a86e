using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static instances: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example from empty saves on the main menu and drives it with its commands;
/// what the stand-ins print is kept in Output, and no script may fail on the way.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        Example.Start(null);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.Empty(Host.Errors);
    }

    protected string Output { get { return output.ToString(); } }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Example.Do(command);
    }

    protected static void StartGame()
    {
        Do("play", "next", "wait 2");
        Assert.Equal(1, Host.Scene);
    }

    /// <summary>Saves an inventory, as an earlier game would have left it, before the game starts.</summary>
    protected static void Saved(params (int grade, int element, int price)[] items)
    {
        for (int i = 0; i < items.Length; i++)
        {
            PlayerPrefs.SetInt(i + "grade", items[i].grade);
            PlayerPrefs.SetInt(i + "sprite", items[i].element);
            PlayerPrefs.SetInt(i + "cena", items[i].price);
        }
        PlayerPrefs.SetInt("size", items.Length);
    }

    /// <summary>Spins chest number with the key prize taken off its reel, so that an element is won.</summary>
    protected static void SpinForAnElement(int number)
    {
        Do("chest " + number);
        Game.ChestPanel[number].GetComponent<ChestControll>().EndSpisok.RemoveAll(o => o.name == "Key");
        Do("roll", "wait 10");
    }

    protected static Controll Game { get { return Controll.Instanse; } }
    protected static InventoriControll Inventory { get { return InventoriControll.Instance; } }
    protected static Element[] Items { get { return Inventory.InventoryObjects.Select(o => o.GetComponent<Element>()).ToArray(); } }

    /// <summary>The lowest and highest price of a grade's band.</summary>
    protected static readonly int[,] Band = { { 1, 99 }, { 50, 149 }, { 150, 199 }, { 300, 749 }, { 750, 999 }, { 1000, 1499 } };

    protected static void AssertInBand(Element item)
    {
        Assert.InRange(item.cena, Band[item.gradeInt, 0], Band[item.gradeInt, 1]);
    }
}
