/*
 * Registers CloudKit query subscriptions in the default container's public database, so that newly
 * created records of a chosen record type trigger a background push. Each Subscribe method runs
 * the same sequence. It fetches all existing subscriptions and reuses the first one with a
 * matching record type; otherwise it saves a new creation-only subscription and returns its ID.
 * The game subscription matches every record, the referral one filters CreatorID, and the per-game
 * history ones filter CreatedID against the supplied user id. The returned IDs are what
 * UnsubscribeGameDrawingRecords takes to delete a subscription again.
 */
using CloudKit;
using Foundation;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.IContracts;
using System;
using System.Linq;
using System.Threading.Tasks;
using UIKit;

namespace LotteryBox.iOS.CloudKit
{
    /// <summary>
    /// Keeps no per-call state: every method builds its own notification info, predicate and task
    /// source, and talks straight to CKContainer.DefaultContainer.PublicCloudDatabase, so separate
    /// instances behave identically.
    /// </summary>
    public class SubscriptionCloudKit : ISubscriptionCloudKit
    {
        /// <summary>
        /// CloudKit record type names. Each must match the container schema exactly, because it is
        /// used both as the new subscription's record type and as the key for finding an existing
        /// subscription.
        /// </summary>
        const string GameRecordType = "Game";
        const string ReferralRecordType = "Referral";
        /// <summary>
        /// Per-game history record types, each used by exactly one Subscribe…Records method below;
        /// TexasLottoHistoryCloudKit queries the same "TexasLottoHistory" name.
        /// </summary>
        const string PowerballRecordType = "PowerballHistory";
        const string MegaMillionsRecordType = "MegaMillionsHistory";
        const string EuroJackpotRecordType = "EuroJackpotHistory";
        const string CASuperLottoRecordType = "CASuperLottoHistory";
        const string CAFantasy5RecordType = "CAFantasy5History";
        const string CADailyDerbyRecordType = "CADailyDerbyHistory";
        const string TexasLottoRecordType = "TexasLottoHistory";
        const string TexasTwoStepRecordType = "TexasTwoStepHistory";
        const string NorthCarolinaCash5RecordType = "NorthCarolinaCash5History";
        const string Cash4LifeRecordType = "Cash4LifeHistory";
        const string LuckyForLifeRecordType = "LuckyForLifeHistory";
        const string MissouriLottoRecordType = "MissouriLottoHistory";
        const string NewYorkLottoRecordType = "NewYorkLottoHistory";

        const string SoundName = "Claim.mp3";

        public AppDelegate LotteryBoxApp
        {
            get { return AppDelegate.Current; }
        }
        public SubscriptionCloudKit()
        {
        }

        /// <summary>
        /// Returns the ID of a subscription that fires on every new Game record. An existing one is
        /// reused, so repeated calls yield the same ID instead of piling up duplicate
        /// subscriptions.
        /// </summary>
        public async Task<string> SubscribeGameDrawingRecords()
        {
            // ShouldSendContentAvailable marks the push as a content-available (background)
            // notification, letting the app react without a visible alert.
            var notificationInfo = new CKNotificationInfo
            {
                ShouldSendContentAvailable = true,
            };

            // A constant-true predicate places no filter on fields, so any created Game record
            // fires the subscription.
            var predicate = NSPredicate.FromValue(true);
            CKSubscription subscription = null;
            // Carries the saved subscription's ID out of the save continuation below; it is
            // awaited only after that continuation has run.
            var tcs = new TaskCompletionSource<string>();

            // Awaiting the ContinueWith task guarantees the captured subscription variable is
            // assigned before the null check that follows. If the fetch fails, reading t.Result
            // rethrows, the continuation faults and this await throws, so nothing new is saved.
            await CKContainer.DefaultContainer.PublicCloudDatabase.FetchAllSubscriptionsAsync().ContinueWith (t =>
            {
                var subscriptions = t.Result;
                if(subscriptions != null)
                {
                    // Matches on record type alone and takes the first hit. With two Game
                    // subscriptions on the server, whichever comes first in the fetched list is
                    // returned.
                    subscription = subscriptions.Where(x => x.RecordType == GameRecordType).FirstOrDefault();
                }
            });

            // Early exit: no save call is made when a Game subscription already exists.
            if(subscription != null)
            {
                return subscription.SubscriptionID;
            }

            // FiresOnRecordCreation limits pushes to inserts; updates and deletions of Game
            // records send nothing.
            var subscriptionToSave = new CKQuerySubscription(GameRecordType, predicate, CKQuerySubscriptionOptions.FiresOnRecordCreation);
            subscriptionToSave.NotificationInfo = notificationInfo;

            // The continuation copies the server-assigned ID into tcs. If the save fails, x.Result
            // throws, this await throws, and the later await on tcs.Task is never reached.
            await CKContainer.DefaultContainer.PublicCloudDatabase.SaveSubscriptionAsync(subscriptionToSave).ContinueWith(x =>
            {
                var savedSubscription = x.Result;
                tcs.SetResult(savedSubscription.SubscriptionID);
            });

            // Completes immediately here, because SetResult already ran inside the awaited
            // continuation.
            return await tcs.Task;
        }

        /// <summary>
        /// Subscribes to new Referral records whose CreatorID equals userId, and returns nothing
        /// either way. Callers cannot learn the subscription ID from this method.
        /// </summary>
        public async Task SubscribeToReference(string userId)
        {
            var notificationInfo = new CKNotificationInfo
            {
                ShouldSendContentAvailable = true,
            };

            // %@ substitutes the NSString as a quoted value. With userId "abc" the predicate reads
            // CreatorID == "abc", so only referrals with that exact creator fire.
            var predicate = NSPredicate.FromFormat("CreatorID == %@", new NSString(userId));
            CKSubscription subscription = null;

            // Same fetch-then-check pattern as above: the awaited continuation sets subscription
            // before it is read.
            await CKContainer.DefaultContainer.PublicCloudDatabase.FetchAllSubscriptionsAsync().ContinueWith(t =>
            {
                var subscriptions = t.Result;
                if (subscriptions != null)
                {
                    // The lookup compares only the record type, so any existing Referral
                    // subscription counts, whatever user id its predicate was built with.
                    subscription = subscriptions.Where(x => x.RecordType == ReferralRecordType).FirstOrDefault();
                }
            });

            // An existing Referral subscription ends the call with no change on the server.
            if (subscription != null)
            {
                return;
            }

            var subscriptionToSave = new CKQuerySubscription(ReferralRecordType, predicate, CKQuerySubscriptionOptions.FiresOnRecordCreation);
            subscriptionToSave.NotificationInfo = notificationInfo;

            // Awaited directly, so a failed save surfaces to the caller as an exception.
            await CKContainer.DefaultContainer.PublicCloudDatabase.SaveSubscriptionAsync(subscriptionToSave);
        }

        /// <summary>
        /// Deletes the subscription whose ID was handed out by one of the Subscribe methods. It
        /// silently returns when there is nothing to delete.
        /// </summary>
        public async Task UnsubscribeGameDrawingRecords(string subscriptionId)
        {
            // Null, empty or whitespace-only IDs never reach CloudKit.
            if (string.IsNullOrWhiteSpace(subscriptionId))
            {
                return;
            }

            // Fetches by ID first, so deletion is attempted only for a subscription the server
            // reports.
            var subscription = await CKContainer.DefaultContainer.PublicCloudDatabase.FetchSubscriptionAsync(subscriptionId);
            if (subscription == null)
            {
                return;
            }

            // Deletes by the caller's ID rather than by the fetched object's ID.
            await CKContainer.DefaultContainer.PublicCloudDatabase.DeleteSubscriptionAsync(subscriptionId);
        }

        /// <summary>
        /// Returns the ID of a creation-only subscription on PowerballHistory records filtered by
        /// CreatedID == userId, or the ID of whichever PowerballHistory subscription already
        /// exists.
        /// </summary>
        public async Task<string> SubscribePowerballRecords(string userId)
        {
            var notificationInfo = new CKNotificationInfo
            {
                ShouldSendContentAvailable = true,
            };

            // Filters on the CreatedID field, unlike the CreatorID used for referrals. The string
            // must match the history record schema for the filter to apply.
            var powerballPredicate = NSPredicate.FromFormat("CreatedID == %@", new NSString(userId));
            CKSubscription powerballSubscription = null;

            var tcs = new TaskCompletionSource<string>();

            await CKContainer.DefaultContainer.PublicCloudDatabase.FetchAllSubscriptionsAsync().ContinueWith(t =>
            {
                var subscriptions = t.Result;
                if (subscriptions != null)
                {
                    // No user comparison happens here: a PowerballHistory subscription saved
                    // earlier with a different userId is still reused, and its ID is returned.
                    powerballSubscription = subscriptions.Where(x => x.RecordType == PowerballRecordType).FirstOrDefault();
                }
            });

            if (powerballSubscription != null)
            {
                return powerballSubscription.SubscriptionID;
            }

            var powerballSubscriptionToSave = new CKQuerySubscription(PowerballRecordType, powerballPredicate, CKQuerySubscriptionOptions.FiresOnRecordCreation);
            powerballSubscriptionToSave.NotificationInfo = notificationInfo;

            // Only a successful save reaches SetResult; a failure makes this await throw first.
            await CKContainer.DefaultContainer.PublicCloudDatabase.SaveSubscriptionAsync(powerballSubscriptionToSave).ContinueWith(x =>
            {
                var subscription = x.Result;
                tcs.SetResult(subscription.SubscriptionID);
            });

            return await tcs.Task;
        }

        /// <summary>
        /// Same fetch, reuse or save sequence for MegaMillionsHistory, filtered by CreatedID ==
        /// userId, returning the found or newly saved subscription ID.
        /// </summary>
        public async Task<string> SubscribeMegaMillionsRecords(string userId)
        {
            var notificationInfo = new CKNotificationInfo
            {
                ShouldSendContentAvailable = true,
            };

            var megamillionsPredicate = NSPredicate.FromFormat("CreatedID == %@", new NSString(userId));
            CKSubscription megamillionsSubscription = null;

            var tcs = new TaskCompletionSource<string>();

            await CKContainer.DefaultContainer.PublicCloudDatabase.FetchAllSubscriptionsAsync().ContinueWith(t =>
            {
                var subscriptions = t.Result;
                if (subscriptions != null)
                {
                    // A reused subscription keeps the predicate it was first saved with, whatever
                    // userId is passed now.
                    megamillionsSubscription = subscriptions.Where(x => x.RecordType == MegaMillionsRecordType).FirstOrDefault();
                }
            });

            if (megamillionsSubscription != null)
            {
                return megamillionsSubscription.SubscriptionID;
            }

            var megamillionsSubscriptionToSave = new CKQuerySubscription(MegaMillionsRecordType, megamillionsPredicate, CKQuerySubscriptionOptions.FiresOnRecordCreation);
            megamillionsSubscriptionToSave.NotificationInfo = notificationInfo;

            await CKContainer.DefaultContainer.PublicCloudDatabase.SaveSubscriptionAsync(megamillionsSubscriptionToSave).ContinueWith(x =>
            {
                var subscription = x.Result;
                tcs.SetResult(subscription.SubscriptionID);
            });

            return await tcs.Task;
        }

        /// <summary>
        /// Same sequence for EuroJackpotHistory. The saved subscription fires only when a new
        /// record's CreatedID equals userId.
        /// </summary>
        public async Task<string> SubscribeEuroJackpotRecords(string userId)
        {
            var notificationInfo = new CKNotificationInfo
            {
                ShouldSendContentAvailable = true,
            };

            var euroJackpotPredicate = NSPredicate.FromFormat("CreatedID == %@", new NSString(userId));
            CKSubscription euroJackpotSubscription = null;

            var tcs = new TaskCompletionSource<string>();

            await CKContainer.DefaultContainer.PublicCloudDatabase.FetchAllSubscriptionsAsync().ContinueWith(t =>
            {
                var subscriptions = t.Result;
                if (subscriptions != null)
                {
                    euroJackpotSubscription = subscriptions.Where(x => x.RecordType == EuroJackpotRecordType).FirstOrDefault();
                }
            });

            if (euroJackpotSubscription != null)
            {
                return euroJackpotSubscription.SubscriptionID;
            }

            // Creation-only, so edits to existing EuroJackpotHistory records do not notify.
            var euroJackpotSubscriptionToSave = new CKQuerySubscription(EuroJackpotRecordType, euroJackpotPredicate, CKQuerySubscriptionOptions.FiresOnRecordCreation);
            euroJackpotSubscriptionToSave.NotificationInfo = notificationInfo;

            await CKContainer.DefaultContainer.PublicCloudDatabase.SaveSubscriptionAsync(euroJackpotSubscriptionToSave).ContinueWith(x =>
            {
                var subscription = x.Result;
                tcs.SetResult(subscription.SubscriptionID);
            });

            return await tcs.Task;
        }

        /// <summary>
        /// Same sequence for CASuperLottoHistory: the ID of an existing subscription is returned as
        /// is; otherwise a new CreatedID-filtered one is saved and its ID returned.
        /// </summary>
        public async Task<string> SubscribeSuperLottoRecords(string userId)
        {
            var notificationInfo = new CKNotificationInfo
            {
                ShouldSendContentAvailable = true,
            };

            var predicate = NSPredicate.FromFormat("CreatedID == %@", new NSString(userId));
            CKSubscription subscription = null;

            var tcs = new TaskCompletionSource<string>();

            await CKContainer.DefaultContainer.PublicCloudDatabase.FetchAllSubscriptionsAsync().ContinueWith(t =>
            {
                var subscriptions = t.Result;
                if (subscriptions != null)
                {
                    subscription = subscriptions.Where(x => x.RecordType == CASuperLottoRecordType).FirstOrDefault();
                }
            });

            if (subscription != null)
            {
                return subscription.SubscriptionID;
            }

            var subscriptionToSave = new CKQuerySubscription(CASuperLottoRecordType, predicate, CKQuerySubscriptionOptions.FiresOnRecordCreation);
            subscriptionToSave.NotificationInfo = notificationInfo;

            await CKContainer.DefaultContainer.PublicCloudDatabase.SaveSubscriptionAsync(subscriptionToSave).ContinueWith(x =>
            {
                var savedSubscription = x.Result;
                tcs.SetResult(savedSubscription.SubscriptionID);
            });

            return await tcs.Task;
        }

        /// <summary>
        /// Same sequence for CAFantasy5History, keyed on CreatedID == userId.
        /// </summary>
        public async Task<string> SubscribeFantasy5Records(string userId)
        {
            var notificationInfo = new CKNotificationInfo
            {
                ShouldSendContentAvailable = true,
            };

            var predicate = NSPredicate.FromFormat("CreatedID == %@", new NSString(userId));
            CKSubscription subscription = null;

            var tcs = new TaskCompletionSource<string>();

            await CKContainer.DefaultContainer.PublicCloudDatabase.FetchAllSubscriptionsAsync().ContinueWith(t =>
            {
                var subscriptions = t.Result;
                if (subscriptions != null)
                {
                    // The first CAFantasy5History subscription in the fetched list wins if several
                    // exist.
                    subscription = subscriptions.Where(x => x.RecordType == CAFantasy5RecordType).FirstOrDefault();
                }
            });

            if (subscription != null)
            {
                return subscription.SubscriptionID;
            }

            var subscriptionToSave = new CKQuerySubscription(CAFantasy5RecordType, predicate, CKQuerySubscriptionOptions.FiresOnRecordCreation);
            subscriptionToSave.NotificationInfo = notificationInfo;

            await CKContainer.DefaultContainer.PublicCloudDatabase.SaveSubscriptionAsync(subscriptionToSave).ContinueWith(x =>
            {
                var savedSubscription = x.Result;
                tcs.SetResult(savedSubscription.SubscriptionID);
            });

            return await tcs.Task;
        }

        /// <summary>
        /// Same sequence for CADailyDerbyHistory, returning a subscription ID that can later be
        /// passed to UnsubscribeGameDrawingRecords.
        /// </summary>
        public async Task<string> SubscribeDailyDerbyRecords(string userId)
        {
            var notificationInfo = new CKNotificationInfo
            {
                ShouldSendContentAvailable = true,
            };

            var predicate = NSPredicate.FromFormat("CreatedID == %@", new NSString(userId));
            CKSubscription subscription = null;

            var tcs = new TaskCompletionSource<string>();

            await CKContainer.DefaultContainer.PublicCloudDatabase.FetchAllSubscriptionsAsync().ContinueWith(t =>
            {
                var subscriptions = t.Result;
                if (subscriptions != null)
                {
                    subscription = subscriptions.Where(x => x.RecordType == CADailyDerbyRecordType).FirstOrDefault();
                }
            });

            if (subscription != null)
            {
                return subscription.SubscriptionID;
            }

            var subscriptionToSave = new CKQuerySubscription(CADailyDerbyRecordType, predicate, CKQuerySubscriptionOptions.FiresOnRecordCreation);
            subscriptionToSave.NotificationInfo = notificationInfo;

            await CKContainer.DefaultContainer.PublicCloudDatabase.SaveSubscriptionAsync(subscriptionToSave).ContinueWith(x =>
            {
                var savedSubscription = x.Result;
                tcs.SetResult(savedSubscription.SubscriptionID);
            });

            return await tcs.Task;
        }

        /// <summary>
        /// Same sequence for TexasLottoHistory, the record type that TexasLottoHistoryCloudKit
        /// queries.
        /// </summary>
        public async Task<string> SubscribeTexasLottoRecords(string userId)
        {
            var notificationInfo = new CKNotificationInfo
            {
                ShouldSendContentAvailable = true,
            };

            var predicate = NSPredicate.FromFormat("CreatedID == %@", new NSString(userId));
            CKSubscription subscription = null;

            var tcs = new TaskCompletionSource<string>();

            await CKContainer.DefaultContainer.PublicCloudDatabase.FetchAllSubscriptionsAsync().ContinueWith(t =>
            {
                var subscriptions = t.Result;
                if (subscriptions != null)
                {
                    subscription = subscriptions.Where(x => x.RecordType == TexasLottoRecordType).FirstOrDefault();
                }
            });

            if (subscription != null)
            {
                return subscription.SubscriptionID;
            }

            var subscriptionToSave = new CKQuerySubscription(TexasLottoRecordType, predicate, CKQuerySubscriptionOptions.FiresOnRecordCreation);
            subscriptionToSave.NotificationInfo = notificationInfo;

            await CKContainer.DefaultContainer.PublicCloudDatabase.SaveSubscriptionAsync(subscriptionToSave).ContinueWith(x =>
            {
                var savedSubscription = x.Result;
                tcs.SetResult(savedSubscription.SubscriptionID);
            });

            return await tcs.Task;
        }

        /// <summary>
        /// Same sequence for TexasTwoStepHistory, filtered by CreatedID == userId.
        /// </summary>
        public async Task<string> SubscribeTexasTwoStepRecords(string userId)
        {
            var notificationInfo = new CKNotificationInfo
            {
                ShouldSendContentAvailable = true,
            };

            var predicate = NSPredicate.FromFormat("CreatedID == %@", new NSString(userId));
            CKSubscription subscription = null;

            var tcs = new TaskCompletionSource<string>();

            await CKContainer.DefaultContainer.PublicCloudDatabase.FetchAllSubscriptionsAsync().ContinueWith(t =>
            {
                var subscriptions = t.Result;
                if (subscriptions != null)
                {
                    subscription = subscriptions.Where(x => x.RecordType == TexasTwoStepRecordType).FirstOrDefault();
                }
            });

            if (subscription != null)
            {
                return subscription.SubscriptionID;
            }

            var subscriptionToSave = new CKQuerySubscription(TexasTwoStepRecordType, predicate, CKQuerySubscriptionOptions.FiresOnRecordCreation);
            subscriptionToSave.NotificationInfo = notificationInfo;

            await CKContainer.DefaultContainer.PublicCloudDatabase.SaveSubscriptionAsync(subscriptionToSave).ContinueWith(x =>
            {
                var savedSubscription = x.Result;
                tcs.SetResult(savedSubscription.SubscriptionID);
            });

            return await tcs.Task;
        }

        /// <summary>
        /// Same sequence for NorthCarolinaCash5History: a failed fetch or save propagates as an
        /// exception from the awaited continuation.
        /// </summary>
        public async Task<string> SubscribeNorthCarolinaCash5Records(string userId)
        {
            var notificationInfo = new CKNotificationInfo
            {
                ShouldSendContentAvailable = true,
            };

            var predicate = NSPredicate.FromFormat("CreatedID == %@", new NSString(userId));
            CKSubscription subscription = null;

            var tcs = new TaskCompletionSource<string>();

            await CKContainer.DefaultContainer.PublicCloudDatabase.FetchAllSubscriptionsAsync().ContinueWith(t =>
            {
                var subscriptions = t.Result;
                if (subscriptions != null)
                {
                    subscription = subscriptions.Where(x => x.RecordType == NorthCarolinaCash5RecordType).FirstOrDefault();
                }
            });

            if (subscription != null)
            {
                return subscription.SubscriptionID;
            }

            var subscriptionToSave = new CKQuerySubscription(NorthCarolinaCash5RecordType, predicate, CKQuerySubscriptionOptions.FiresOnRecordCreation);
            subscriptionToSave.NotificationInfo = notificationInfo;

            await CKContainer.DefaultContainer.PublicCloudDatabase.SaveSubscriptionAsync(subscriptionToSave).ContinueWith(x =>
            {
                var savedSubscription = x.Result;
                tcs.SetResult(savedSubscription.SubscriptionID);
            });

            return await tcs.Task;
        }

        /// <summary>
        /// Same sequence for Cash4LifeHistory, reusing an existing subscription of that record type
        /// when found.
        /// </summary>
        public async Task<string> SubscribeCash4LifeRecords(string userId)
        {
            var notificationInfo = new CKNotificationInfo
            {
                ShouldSendContentAvailable = true,
            };

            var predicate = NSPredicate.FromFormat("CreatedID == %@", new NSString(userId));
            CKSubscription subscription = null;

            var tcs = new TaskCompletionSource<string>();

            await CKContainer.DefaultContainer.PublicCloudDatabase.FetchAllSubscriptionsAsync().ContinueWith(t =>
            {
                var subscriptions = t.Result;
                if (subscriptions != null)
                {
                    subscription = subscriptions.Where(x => x.RecordType == Cash4LifeRecordType).FirstOrDefault();
                }
            });

            if (subscription != null)
            {
                return subscription.SubscriptionID;
            }

            var subscriptionToSave = new CKQuerySubscription(Cash4LifeRecordType, predicate, CKQuerySubscriptionOptions.FiresOnRecordCreation);
            subscriptionToSave.NotificationInfo = notificationInfo;

            await CKContainer.DefaultContainer.PublicCloudDatabase.SaveSubscriptionAsync(subscriptionToSave).ContinueWith(x =>
            {
                var savedSubscription = x.Result;
                tcs.SetResult(savedSubscription.SubscriptionID);
            });

            return await tcs.Task;
        }

        /// <summary>
        /// Same sequence for LuckyForLifeHistory; new subscriptions push only on record creation.
        /// </summary>
        public async Task<string> SubscribeLuckyForLifeRecords(string userId)
        {
            var notificationInfo = new CKNotificationInfo
            {
                ShouldSendContentAvailable = true,
            };

            var predicate = NSPredicate.FromFormat("CreatedID == %@", new NSString(userId));
            CKSubscription subscription = null;

            var tcs = new TaskCompletionSource<string>();

            await CKContainer.DefaultContainer.PublicCloudDatabase.FetchAllSubscriptionsAsync().ContinueWith(t =>
            {
                var subscriptions = t.Result;
                if (subscriptions != null)
                {
                    subscription = subscriptions.Where(x => x.RecordType == LuckyForLifeRecordType).FirstOrDefault();
                }
            });

            if (subscription != null)
            {
                return subscription.SubscriptionID;
            }

            var subscriptionToSave = new CKQuerySubscription(LuckyForLifeRecordType, predicate, CKQuerySubscriptionOptions.FiresOnRecordCreation);
            subscriptionToSave.NotificationInfo = notificationInfo;

            await CKContainer.DefaultContainer.PublicCloudDatabase.SaveSubscriptionAsync(subscriptionToSave).ContinueWith(x =>
            {
                var savedSubscription = x.Result;
                tcs.SetResult(savedSubscription.SubscriptionID);
            });

            return await tcs.Task;
        }

        /// <summary>
        /// Same sequence for MissouriLottoHistory, returning the found or newly saved subscription
        /// ID.
        /// </summary>
        public async Task<string> SubscribeMissouriLottoRecords(string userId)
        {
            var notificationInfo = new CKNotificationInfo
            {
                ShouldSendContentAvailable = true,
            };

            var predicate = NSPredicate.FromFormat("CreatedID == %@", new NSString(userId));
            CKSubscription subscription = null;

            var tcs = new TaskCompletionSource<string>();

            await CKContainer.DefaultContainer.PublicCloudDatabase.FetchAllSubscriptionsAsync().ContinueWith(t =>
            {
                var subscriptions = t.Result;
                if (subscriptions != null)
                {
                    subscription = subscriptions.Where(x => x.RecordType == MissouriLottoRecordType).FirstOrDefault();
                }
            });

            if (subscription != null)
            {
                return subscription.SubscriptionID;
            }

            var subscriptionToSave = new CKQuerySubscription(MissouriLottoRecordType, predicate, CKQuerySubscriptionOptions.FiresOnRecordCreation);
            subscriptionToSave.NotificationInfo = notificationInfo;

            await CKContainer.DefaultContainer.PublicCloudDatabase.SaveSubscriptionAsync(subscriptionToSave).ContinueWith(x =>
            {
                var savedSubscription = x.Result;
                tcs.SetResult(savedSubscription.SubscriptionID);
            });

            return await tcs.Task;
        }

        /// <summary>
        /// Same sequence for NewYorkLottoHistory, filtered by CreatedID == userId.
        /// </summary>
        public async Task<string> SubscribeNewYorkLottoRecords(string userId)
        {
            var notificationInfo = new CKNotificationInfo
            {
                ShouldSendContentAvailable = true,
            };

            var predicate = NSPredicate.FromFormat("CreatedID == %@", new NSString(userId));
            CKSubscription subscription = null;

            var tcs = new TaskCompletionSource<string>();

            await CKContainer.DefaultContainer.PublicCloudDatabase.FetchAllSubscriptionsAsync().ContinueWith(t =>
            {
                var subscriptions = t.Result;
                if (subscriptions != null)
                {
                    subscription = subscriptions.Where(x => x.RecordType == NewYorkLottoRecordType).FirstOrDefault();
                }
            });

            if (subscription != null)
            {
                return subscription.SubscriptionID;
            }

            var subscriptionToSave = new CKQuerySubscription(NewYorkLottoRecordType, predicate, CKQuerySubscriptionOptions.FiresOnRecordCreation);
            subscriptionToSave.NotificationInfo = notificationInfo;

            await CKContainer.DefaultContainer.PublicCloudDatabase.SaveSubscriptionAsync(subscriptionToSave).ContinueWith(x =>
            {
                var savedSubscription = x.Result;
                tcs.SetResult(savedSubscription.SubscriptionID);
            });

            return await tcs.Task;
        }
    }
}
