// Stand-in for the billing plug-in: there is no store here. It answers a product for each requested id,
// and every purchase answers not paid; only a test's own call sets answerPaid.
using System;
using System.Collections.Generic;
using System.Linq;

public class IAPProduct
{
    public string productId;
}

public static class IAP
{
    public static bool answerPaid;

    public static void init(string publicKey) { }

    public static void requestProductData(string[] iosProductIds, string[] androidSkus, Action<List<IAPProduct>> completion) =>
        completion(androidSkus.Select(id => new IAPProduct { productId = id }).ToList());

    public static void purchaseConsumableProduct(string productId, Action<bool> completion) => completion(answerPaid);
}
