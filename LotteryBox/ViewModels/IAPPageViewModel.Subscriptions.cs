/*
 * Lists the store's products and buys a subscription through the in-app billing plugin.
 * LoadProducts refills IAPItemBag in ascending Level and keeps the current selection when its Id
 * is still offered. AddSubscription connects, asks for the purchase, and stores a record only for
 * a purchased state. It always disconnects and clears IsIAPBusy at the end.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.Resources;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;

namespace LotteryBox.ViewModels
{
    /// <summary>
    /// The store's products and their purchase through the App Store's billing
    /// </summary>
    public partial class IAPPageViewModel
    {
        public void LoadProducts()
        {
            IAPItemBag.ReplaceRange(new InAppPurchaseHelper().Products.OrderBy(x => x.Level));
            // Matching by Id picks the fresh instance of the product that was selected. If that Id
            // is gone the first product is chosen, and an empty list leaves null.
            SelectedProduct = IAPItemBag.FirstOrDefault(x => x.Id == SelectedProduct?.Id) ?? IAPItemBag.FirstOrDefault();
            UpdateProductSelection();
        }

        /// <summary>Buys the subscription: it is kept only when the App Store reports it purchased</summary>
        async Task AddSubscription(string productId)
        {
            var billing = CrossInAppBilling.Current;
            // Reset in the finally block, so the busy flag clears on every exit, including the
            // early returns.
            IsIAPBusy = true;
            try
            {
                if (!await billing.ConnectAsync(ItemType.Subscription))
                {
                    await Page.DisplayAlert(AppResources.AppStoreUnavailable, AppResources.error_try_again, AppResources.Ok);
                    return;
                }

                var purchase = await billing.PurchaseAsync(productId, ItemType.Subscription, "apppayload");
                // A null purchase or any state other than Purchased stores nothing.
                if (purchase == null || purchase.State != PurchaseState.Purchased)
                {
                    await Page.DisplayAlert(AppResources.ProductNeedsPurchase, AppResources.PurchaseIsNull, AppResources.Ok);
                    return;
                }

                // The ids and the token come from the purchase, and the transaction time is the
                // moment of storing, in UTC.
                await App.Database.AddSubscriptionAsync(new AppSubscription
                {
                    PurchaseId = purchase.Id,
                    PurchaseToken = purchase.PurchaseToken,
                    State = purchase.State.ToString(),
                    TransactionDateUtc = DateTime.UtcNow,
                    ProductId = purchase.ProductId,
                    Name = SelectedProduct.Name,
                    ItemType = (int)ItemType.Subscription,
                });
                await Page.DisplayAlert(AppResources.IAPTitle, SelectedProduct.Name, AppResources.Ok);
            }
            catch (InAppBillingPurchaseException ex)
            {
                // Only billing purchase exceptions are shown; any other exception leaves through
                // the finally block.
                await Page.DisplayAlert(AppResources.ProductNeedsPurchase, ex.Message, AppResources.Ok);
            }
            finally
            {
                await billing.DisconnectAsync();
                IsIAPBusy = false;
            }
        }
    }
}
