// Stand-in for the app store's billing service behind Purchaser. No store can be reached here, so
// every purchase is answered unpaid; only a test's own call to AnswerPaidInThisTest changes that.
using System.Collections.Generic;

public static class AppStore
{
    static bool paid;
    public static readonly List<string> Asked = new List<string>();

    // Null when the product is paid for, else why not.
    public static string Purchase(string productId)
    {
        Asked.Add(productId);
        return paid ? null : "billing unavailable";
    }

    public static void AnswerPaidInThisTest() { paid = true; }

    internal static void Reset()
    {
        paid = false;
        Asked.Clear();
    }
}
