using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using LotteryBox.Data.Models;

namespace LotteryBox.Services
{
    public partial class CloudKitPowerballService
    {
        /// <summary>
        /// Once any Powerball draw is stored, only draws after the latest stored date are fetched
        /// and stored; otherwise every draw is requested by passing null.
        /// </summary>
        public async Task StartScanningIfNeeded()
        {
            if (await OnlyScanNewResults())
            {
                // We already have all results; let's just see if there are new ones
                await UpdatePowerballPastResults();
            }
            else
            {
                // Scan the entire CloudKit database
                await GetPowerballPastResults(null);
            }
        }
#pragma warning disable 1998
         /// <summary>
         /// Returns the draws after drawDate, or every draw when it is null. The reader runs on a
         /// pool thread, not on the caller's thread.
         /// </summary>
         public async Task<IEnumerable<CloudKitPowerballPastResult>> GetPowerballPastResults(DateTime? drawDate)
        {
            return await Task.Run(() => FunctionalityAvailableInOldApp.CloudKitPowerballService.GetPowerballPastResults(drawDate));
        }

        /// <summary>
        /// Writes one draw keyed by its draw date. It inserts when no row has that date and
        /// overwrites the stored balls otherwise. An alias date or a missing date gives 0 and
        /// writes nothing.
        /// </summary>
        public Task<int> InsertOrReplaceResult(CloudKitPowerballPastResult record)
        {
            return Task.Run(async () =>
            {
                // Without a date the record cannot be matched to a row, so it is dropped.
                if (record.DrawDate == null) // Should never happen, but just in case
                    return 0;

                // The lookup and the write share one lock, so two stores of the same date cannot
                // both find no row and insert twice.
                lock (App.LotteryDatabase.DatabaseLock)
                {
                    var check = App.LotteryDatabase.GetPowerballPastResults(record.DrawDate.Value);

                    if (check == null)
                        return App.LotteryDatabase.InsertPowerballPastResult(record);

                    // We need to double-check against aliases here
                    // Specifically, for Texas Lotto, the database spreadsheet had aliases for receovering from bad data entry,
                    // including in the format of "04/18/1992" instead of the typical "19920418"
                    // We don't want those to overwrite the correct results if they already exist
                    if (App.LotteryDatabase.DateTimeIsAlias(record.DrawDate.Value))
                        return 0;

                    // This database object should already exist, so update it
                    check.DrawDate = (DateTime)record.DrawDate;
                    check.Ball1 = record.Ball1;
                    check.Ball2 = record.Ball2;
                    check.Ball3 = record.Ball3;
                    check.Ball4 = record.Ball4;
                    check.Ball5 = record.Ball5;
                    // The Powerball is copied along with the five main balls, so no part of a
                    // stored draw keeps its old value.
                    check.Powerball = record.Powerball;

                    return App.LotteryDatabase.UpdatePowerballPastResult(check);
                }
            });
        }
    }
}
