// Stand-in for the app store's billing, not a real one: it can take no payment, so every purchase
// answers unpaid and the handlers that the store calls after a payment are not called.
using System;
using System.Linq;

public static class Store
{
    static readonly string[] PaidHandlers = { "BuyForReal", "BuyDoubler", "Segment_3", "Segment_4" };

    public static bool Refuses(string method)
    {
        if (!PaidHandlers.Contains(method))
            return false;
        Console.WriteLine("store: not paid, nothing bought");
        return true;
    }
}
