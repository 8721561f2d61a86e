// Stand-ins for the GBNHZ ad SDK (GBNHZinit, GBNHZshow) and the LANRIDOR Flurry analytics SDK
// (LANRIDORFlurry): no ads are loaded or shown and nothing is sent; each call is printed.
using System;
using System.Collections.Generic;

public static class GBNHZinit
{
    static readonly List<Action<bool>> listeners = new List<Action<bool>>();

    /// <summary>Loading ends at once: the listener is told so (true) as it is added.</summary>
    public static void AddOnLoadListener(Action<bool> listener)
    {
        listeners.Add(listener);
        Console.WriteLine("ads: loaded (" + listeners.Count + " listening)");
        listener(true);
    }

    public static void RemoveOnLoadListener(Action<bool> listener)
    {
        listeners.Remove(listener);
        Console.WriteLine("ads: listener removed (" + listeners.Count + " listening)");
    }
}

public class GBNHZshow
{
    public static readonly GBNHZshow Instance = new GBNHZshow();
    public void Show(string placement) { Console.WriteLine("ad: " + placement); }
}

public class LANRIDORFlurry
{
    public static readonly LANRIDORFlurry Instance = new LANRIDORFlurry();
    public void pSetEventStr(string eventName) { Console.WriteLine("analytics: " + eventName); }
    public void pSetEventKeyVal(string eventName, string value) { Console.WriteLine("analytics: " + eventName + " = " + value); }
}
