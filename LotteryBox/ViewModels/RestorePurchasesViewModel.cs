/*
 * Restores in-app purchases from the billing service into the local database. RestoreAsync
 * connects and fetches the owned in-app purchases. For each requested product Id that has a
 * purchased entry, it stores a Purchase record and updates the token count. It returns true if at
 * least one record was stored; otherwise failures and no matches give false. The billing
 * connection is closed in every case.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Xamarin.Forms;
using LotteryBox.Data;
using System.Linq;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using System.Net.Http;
using System.Collections.Generic;
using LotteryBox.Models;

namespace LotteryBox.ViewModels
{
    public class RestorePurchasesViewModel : ViewModelBase
    {
        private string _Message;
        public string Message
        {
            get { return _Message; }
            set { SetProperty(ref _Message, value, "Message"); }
        }

        public RestorePurchasesViewModel()
        {

        }

        public async Task<bool> RestoreAsync(List<string> products)
        {
            // Set only after a record is stored and the token count updated, so an exception part
            // way through still returns true for earlier products.
            var didValidate = false;
            var billing = CrossInAppBilling.Current;

            try
            {
                // Returning here still runs the finally block, so DisconnectAsync is called even
                // when the connection failed.
                var connected = await billing.ConnectAsync(ItemType.InAppPurchase);
                if (!connected)
                {
                    //Couldn't connect
                    return false;
                }

                //check purchases
                var purchases = await billing.GetPurchasesAsync(ItemType.InAppPurchase);

                //Check each requested product
                foreach (var item in products)
                {
                    // A null purchase list makes every lookup null, so all products are skipped.
                    // Repeating a product Id in the request stores that purchase again.
                    var purchase = purchases?.FirstOrDefault(p => p.ProductId == item);

                    if (purchase == null || purchase.State != PurchaseState.Purchased)
                    {
                        continue;
                    }

                    // get game info
                    var gameinfo = await Datastore.GetCurrentGameAndId();
                    // Stores the billing purchase's own Id as Name, not the ProductId it was
                    // matched on. Timestamp is a UTC date only, which LoadData later parses back
                    // with DateTime.Parse.
                    var purch = new LotteryBox.Data.Models.Purchase()
                    {
                        Timestamp = DateTime.UtcNow.ToString("yyyy-MM-dd"),
                        Name = purchase.Id,
                        Token = purchase.PurchaseToken,
                        PurchaseState = purchase.State.ToString(),
                        GameId = gameinfo.Id,
                        GameName = gameinfo.Title,
                        PlatformType = 
                            ((await Datastore.GetCurrentPlatformStore()) is PlatformStore.Amazon)
                            ? LotteryBoxDatastore.PurchasePlatformType
                            : LotteryBoxDatastore.GooglePurchasePlatformType,
                    };

                    // The record is added before the token count is updated.
                    await App.Database.AddPurchase(purch);
                    await App.Database.UpdateTokenCount();
                    didValidate = true;
                }

            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                //Billing Exception handle this based on the type
                Debug.WriteLine("Error: " + purchaseEx);
            }
            catch (Exception ex)
            {
                //Something else has gone wrong, log it
                Debug.WriteLine("Issue connecting: " + ex);
            }
            finally
            {
                await billing.DisconnectAsync();
            }

            return didValidate;
        }

    }
}
