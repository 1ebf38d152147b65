/*
 * Covers in-app purchases, app messages, exclusive codes, notification settings, monthly date
 * repetition and pool notifications, through the text device, the store and a stub billing
 * service. Purchases are seeded with InAppBillingImplementation.SetPurchases and cleared in
 * finally, so later facts start with none reported. Sync runs store work through Task.Run and
 * blocks on its result. WaitFor polls for work the app finishes by itself.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Helpers.Localization;
using LotteryBox.ViewModels;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using UserNotifications;
using Xunit;

namespace LotteryBox.Tests
{
    public class IapNotifyTests
    {
        /// <summary>
        /// Builds a purchase of product Gold with a fixed order id and token in the given state;
        /// the restore fact compares those two values to the stored row.
        /// </summary>
        static InAppBillingPurchase Gold(PurchaseState state) =>
            new InAppBillingPurchase { Id = "order-1", ProductId = "Gold", PurchaseToken = "token-1", State = state };

        // Store work runs off the device's main thread, whose loop only turns inside device.Do
        static T Sync<T>(Func<Task<T>> work) => Task.Run(work).GetAwaiter().GetResult();

        /// <summary>
        /// Checks done every 50 ms, up to 100 times or about five seconds. It returns silently on
        /// timeout, so callers assert afterwards.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            for (var i = 0; i < 100 && !done(); i++) Thread.Sleep(50);
        }

        [Fact]
        public void TheStoreRefusesAnUnpaidPurchaseAndARestoreFindsNone()
        {
            var device = AppHost.Start(out _);

            // With no purchase reported by billing, the shop lists one Gold product, and
            // subscribing alerts that the purchase is null.
            Assert.Contains("Purchasing this product will reward you", device.Do("tap Shop!"));
            var store = device.Do("tap Purchase");
            Assert.Contains("0. Gold · Purchasing this product", store);

            Assert.Contains("ALERT Product Need To Be Purchased: Purchase Is Null [Ok]", device.Do("tap Subscribe"));
            device.Do("answer Ok");
            Assert.Contains("== Purchase Options ==", device.Do("row IAPListView 0"));
            device.Do("back"); device.Do("back"); device.Do("back");

            // Restoring with nothing reported leaves the store with no purchases and with
            // notifications unpaid.
            device.Do("tap Restore Purchases");
            Assert.Contains("No purchases have been found on this device.", device.Do("tap Restore"));
            Assert.Empty(Sync(() => App.Database.GetPurchases()));
            Assert.False(Sync(() => App.Database.UserPaidForNotification()));
        }

        [Fact]
        public void OnlyAPurchaseTheBillingServiceReportsPurchasedIsKeptAndRestored()
        {
            try
            {
                var device = AppHost.Start(out _);
                // A canceled purchase counts as unpaid: subscribing alerts and restoring finds
                // nothing.
                InAppBillingImplementation.SetPurchases(Gold(PurchaseState.Canceled));
                device.Do("tap Shop!"); device.Do("tap Purchase");
                Assert.Contains("ALERT Product Need To Be Purchased", device.Do("tap Subscribe"));
                device.Do("answer Ok"); device.Do("back"); device.Do("back");
                device.Do("tap Restore Purchases");
                Assert.Contains("No purchases have been found", device.Do("tap Restore"));
                Assert.False(Sync(() => App.Database.UserPaidForNotification()));
                device.Do("back");

                // With the stub reporting a purchased state, subscribing succeeds and sets the
                // payment flag before the alert is answered.
                InAppBillingImplementation.SetPurchases(Gold(PurchaseState.Purchased));
                device.Do("tap Shop!"); device.Do("tap Purchase");
                Assert.Contains("ALERT Premium Features: Gold [Ok]", device.Do("tap Subscribe"));
                Assert.True(Sync(() => App.Database.UserPaidForNotification()));
                device.Do("answer Ok"); device.Do("back"); device.Do("back");

                device.Do("tap Restore Purchases");
                Assert.Contains("Purchases have been successfully restored", device.Do("tap Restore"));
                // Restore keeps one purchase row, whose Name holds the order id and Token the
                // purchase token.
                var purchase = Sync(() => App.Database.GetPurchases()).Single();
                Assert.Equal(("order-1", "token-1"), (purchase.Name, purchase.Token));
                Assert.Equal(1, LotteryBox.Helpers.LotteryHelper.DrawCounter);
            }
            finally
            {
                // Clearing the stub in finally keeps the purchased state from leaking into other
                // facts.
                InAppBillingImplementation.SetPurchases();
            }
        }

        [Fact]
        public void AReceivedAppMessageIsListedOpensItsDetailAndIsMarkedRead()
        {
            var device = AppHost.Start(out _);
            // Categories are reset to a single entry, so the detail shows "Results" for CategoryID
            // 2.
            App.Categories.Clear();
            App.Categories.Add((2, "Results"));
            var database = Sync(() => PlatformStore.GetDatabase());
            Sync(() => database.InsertAsync(new AppMessage { Title = "Draw", Message = "Powerball results are in", CategoryID = 2, NotificationDate = new DateTime(2024, 3, 2) }));
            Sync(() => database.InsertAsync(new AppMessage { Title = "News", Message = "A new game", CategoryID = 1, NotificationDate = new DateTime(2024, 3, 5) }));

            // Messages are listed with the later notification date first.
            var list = device.Do("tap Application Messages");
            Assert.Contains("0. 2024-03-05 · A new game", list);
            Assert.Contains("1. 2024-03-02 · Powerball results are in", list);

            var detail = device.Do("row NotificationListView 1");
            Assert.Contains("== Message ==", detail);
            Assert.Contains("Results", detail);
            Assert.Contains("Powerball results are in", detail);

            // Opening the detail marks the message read in the background, so WaitFor gives that
            // work time before the final count.
            WaitFor(() => Sync(() => database.Table<AppMessage>().Where(m => !m.IsRead).CountAsync()) == 0);
            Assert.Equal(0, Sync(() => database.Table<AppMessage>().Where(m => !m.IsRead).CountAsync()));
        }

        [Fact]
        public async Task AMessageSavedBackKeepsItsText()
        {
            var store = await AppHost.NewStore();
            await store.InsertAsync(new AppMessage { Title = "News", Message = "A new game", NotificationDate = new DateTime(2024, 3, 5) });
            var messages = new AppMessagesViewModel();
            // The loaded message is saved back unchanged; reloading then checks that its text
            // survived the update.
            await messages.GetNotifications();
            await messages.UpdateNotificationsAsync(messages.NotificationsBag.Single());
            await messages.GetNotifications();
            Assert.Equal("A new game", messages.NotificationsBag.Single().Message);
        }

        [Fact]
        public void NoMessagesShowTheirNotice()
        {
            var device = AppHost.Start(out _);
            var screen = device.Do("tap Application Messages");
            Assert.Contains("No messages to display", screen);
            // With no messages the list view is not rendered at all, only the notice.
            Assert.DoesNotContain("list NotificationListView", screen);
        }

        [Fact]
        public void TheExclusiveCodeOfTheDayIsRewardedWhenCopiedUnlessAlreadyShared()
        {
            var device = AppHost.Start(out _);
            var database = Sync(() => PlatformStore.GetDatabase());
            // One code dated yesterday and one dated today; the page offers today's code whatever
            // is on the clipboard.
            Sync(() => database.InsertAsync(new ExclusiveFeature { FeatureKey = "OLD-1", Name = "Old", Attime = DateTime.Today.AddDays(-1) }));
            var today = new ExclusiveFeature { FeatureKey = "LB-2024", Name = "Lucky tips", Attime = DateTime.Today };
            Sync(() => database.InsertAsync(today));

            // Puts the given text on the clipboard, opens the exclusive code page and goes back
            // twice, returning the page as it was shown.
            string Open(string clipboard)
            {
                Sync(async () => { await Xamarin.Essentials.Clipboard.SetTextAsync(clipboard); return 0; });
                device.Do("tap Shop!");
                var screen = device.Do("tap Exclusive Code");
                device.Do("back"); device.Do("back");
                return screen;
            }

            // A clipboard holding yesterday's code still shows today's code and name, but without
            // the reward text.
            var other = Open("OLD-1");
            Assert.Contains("Lucky tips", other);
            Assert.Contains("LB-2024", other);
            Assert.DoesNotContain(StringLiterals.exCodeDoCopyAndReward, other);

            // Copying today's code shows the reward text.
            Assert.Contains(StringLiterals.exCodeDoCopyAndReward, Open("LB-2024"));

            device.Stop(); // a restart on the same store
            device = new Xamarin.Forms.Platform.iOS.TextDevice();
            device.Start(typeof(LotteryBox.iOS.AppDelegate));
            // After the restart the same code shows the already-shared text, so the reward was
            // recorded in the store.
            Assert.Contains(StringLiterals.exCodeDoCopyAndRewardAlreadySharedBefore, Open("LB-2024"));
        }

        [Fact]
        public void ANotificationSettingsDatesAreChangedFromTheSettingsTabOnceNotificationsArePaidFor()
        {
            try
            {
                var device = AppHost.Start(out _);
                device.Do("tap Settings");
                // Before payment, row 9 shows the premium features page, and Later returns to
                // Settings.
                Assert.Contains("== Premium Features ==\ntoolbar: [Shop!] [Restore Purchases] [Application Messages] [Exclusive Code]\n[Purchase]\n[Later]", device.Do("row nativeListView 9"));
                Assert.Contains("== Settings ==", device.Do("tap Later"));

                InAppBillingImplementation.SetPurchases(Gold(PurchaseState.Purchased));
                device.Do("tap Shop!"); device.Do("tap Purchase"); device.Do("tap Subscribe");
                device.Do("answer Ok"); device.Do("back"); device.Do("back");
                var database = Sync(() => PlatformStore.GetDatabase());
                // The notification is inserted after payment, so row 9 lists it instead of the
                // premium page.
                var notification = new Notification { ContainerName = "Office", GameType = (int)LotteryBox.Data.Enums.GameType.Powerball, StartDate = new DateTime(2024, 3, 1) };
                Sync(() => database.InsertAsync(notification));

                device.Do("tap Settings");
                Assert.Contains("0. PowerBall · 2024-03-01", device.Do("row nativeListView 9"));
                device.Do("row NotificationSettingsListView 0");
                device.Do("pick StartDate 2024-04-01"); device.Do("pick EndDate 2024-04-30");
                Assert.Contains("0. PowerBall · 2024-04-01 · 2024-04-30", device.Do("tap Save"));
                // The interval read back for the notification holds a true flag and both newly
                // saved dates.
                Assert.Equal((true, new DateTime(2024, 4, 1), new DateTime(2024, 4, 30)), Sync(() => App.Database.GetNotificationDateInterval(notification.Id)));
            }
            finally
            {
                InAppBillingImplementation.SetPurchases();
            }
        }

        [Fact]
        public void AMonthlyRepeatFromThe31stFallsOnEachMonthsLastDay()
        {
            // Starting from the last day of a 31-day month, the next date falls on the final day
            // of its own month at hour 9, whatever that month's length.
            var next = Repeater.GetNextAvailableDate(new DateTime(2020, 1, 31), 1, 9, 0, 0, 0, 2);
            Assert.Equal((DateTime.DaysInMonth(next.Year, next.Month), 9), (next.Day, next.Hour));
        }

        [Fact]
        public void APoolsPromotionsListItsNotificationsAndADrawSendsALocalNotificationWhoseTapOpensTheMenu()
        {
            var device = AppHost.Start(out _);
            // Startup registers the platform delegate for user notifications.
            Assert.IsType<LotteryBox.iOS.Services.UserNotificationCenterDelegate>(UNUserNotificationCenter.Current.Delegate);
            // CreatePool adds a pool for a game, and row 0 opens it.
            AppHost.CreatePool(device, "Office", "Pick 3");
            device.Do("row nativeListView 0");
            Assert.Contains("No notifications found", device.Do("tap Promotions"));
            device.Do("answer Next"); device.Do("back");
            // Three history rows, two for this pool and one for another, so the pool's list shows
            // two rows, with the later draw date first.
            foreach (var (pool, message, date) in new[] { ("Office", "Matched 3", "2024-03-02"), ("Office", "Matched 5", "2024-03-09"), ("Family", "Matched 2", "2024-03-05") })
                Sync(() => App.Database.InsertAsync(new NotificationHistory(new NotificationDTO { ContainerName = pool }) { Message = message, DrawDate = date }));
            device.Do("tap Promotions");
            var list = device.Do("answer Next");
            Assert.Contains("list PoolNotificationsListView: 2 rows\n  0. 2024-03-09 · Matched 5\n  1. 2024-03-02 · Matched 3", list);
            var viewModel = AppHost.Shown<PoolNotificationsViewModel>();
            // The delete-all handler is private, so it is fetched by reflection and awaited
            // through Sync.
            var deleteAll = typeof(PoolNotificationsViewModel).GetMethod("DeleteAllNotificationsAsync", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.Equal(0, Sync(async () => { await (Task)deleteAll.Invoke(viewModel, null); return viewModel.NotificationsBag.Count; }));
            Assert.Empty(Sync(() => App.Database.GetNotificationsAsync("Office")));
            device.Do("back");

            // A draw queues a local notification and records its text in the notification history.
            Assert.Matches(@"NOTIFICATION (\d+)\. Pool: Checking", device.Do("tap Draw"));
            // The new request is the last one queued, so its index is Count minus 1.
            var number = UNUserNotificationCenter.Current.Requests.Count - 1;
            Assert.Equal("Pool: Checking", Sync(() => App.Database.NotificationHistory()).Last().Message);

            device.Do("answer OK");
            // Opening that notification shows the menu as the topmost modal page.
            device.Do("open " + number);
            Assert.IsType<LotteryBox.Views.NavigationItems.MasterDetailMenu>(Xamarin.Forms.Application.Current.MainPage.Navigation.ModalStack.Last());
        }
    }
}
