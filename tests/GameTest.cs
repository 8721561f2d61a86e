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
