// Stand-in for Plugin.InAppBilling: a billing service that answers unpaid. A purchase is never made and a
// restore finds none; only a test's own call (InAppBillingImplementation.SetPurchases) may hold a purchase.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.InAppBilling.Abstractions;

namespace Plugin.InAppBilling
{
    public static class CrossInAppBilling
    {
        public static IInAppBilling Current { get; } = new InAppBillingImplementation();
    }

    public class InAppBillingImplementation : IInAppBilling
    {
        static List<InAppBillingPurchase> purchases = new List<InAppBillingPurchase>();

        /// <summary>For tests: the purchases that the billing service holds from now on (none: unpaid).</summary>
        public static void SetPurchases(params InAppBillingPurchase[] held) => purchases = held.ToList();

        public Task<bool> ConnectAsync(ItemType itemType = ItemType.InAppPurchase) => Task.FromResult(true);

        public Task DisconnectAsync() => Task.CompletedTask;

        public Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType) => Task.FromResult(purchases.AsEnumerable());

        /// <summary>Nothing is paid: no purchase unless a test holds one for the product.</summary>
        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload)
            => Task.FromResult(purchases.FirstOrDefault(p => p.ProductId == productId));
    }
}

namespace Plugin.InAppBilling.Abstractions
{
    public interface IInAppBilling
    {
        Task<bool> ConnectAsync(ItemType itemType = ItemType.InAppPurchase);
        Task DisconnectAsync();
        Task<IEnumerable<InAppBillingPurchase>> GetPurchasesAsync(ItemType itemType);
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string payload);
    }

    public enum ItemType { InAppPurchase, Subscription }

    public enum PurchaseState { Purchased, Canceled }

    public class InAppBillingPurchase
    {
        public string Id { get; set; }
        public string ProductId { get; set; }
        public string PurchaseToken { get; set; }
        public PurchaseState State { get; set; }
    }

    public class InAppBillingPurchaseException : Exception
    {
        public InAppBillingPurchaseException(string message) : base(message) { }
    }
}
