using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using LotteryBox.Data.Models;

namespace LotteryBox.Services
{
    public partial class CloudKitMissourriLottoService
    {
        /// <summary>
        /// Chooses between fetching only new results and a full scan.
        /// </summary>
        public async Task StartScanningIfNeeded()
        {
            if (await OnlyScanNewResults())
            {
                // We already have all results; let's just see if there are new ones
                await UpdateMissourriLottoPastResults();
            }
            else
            {
                // Scan the entire CloudKit database
                await GetMissourriLottoPastResults(null);
            }
        }
#pragma warning disable 1998
        public async Task<IEnumerable<CloudKitMissourriLottoPastResult>> GetMissourriLottoPastResults(DateTime? drawDate)
        {
            // Runs the lookup on a worker thread. A null date is passed straight through, and the
            // full scan relies on this.
            return await Task.Run(() => FunctionalityAvailableInOldApp.CloudKitMissourriLottoService.GetMissourriLottoPastResults(drawDate));
        }

        public Task<int> InsertOrReplaceResult(CloudKitMissourriLottoPastResult record)
        {
            return Task.Run(async () =>
            {
                // A record with no date writes nothing and reports 0.
                if (record.DrawDate == null) // Should never happen, but just in case
                    return 0;

                // The lookup and the write happen under one lock, so two saves of the same date
                // cannot both insert.
                lock (App.LotteryDatabase.DatabaseLock)
                {
                    var check = App.LotteryDatabase.GetMissourriLottoPastResults(record.DrawDate.Value);

                    // A date not yet stored is inserted as it is.
                    if (check == null)
                        return App.LotteryDatabase.InsertMissourriLottoPastResult(record);

                    // We need to double-check against aliases here
                    // Specifically, for Texas Lotto, the database spreadsheet had aliases for receovering from bad data entry,
                    // including in the format of "04/18/1992" instead of the typical "19920418"
                    // We don't want those to overwrite the correct results if they already exist
                    if (App.LotteryDatabase.DateTimeIsAlias(record.DrawDate.Value))
                        return 0;

                    // This database object should already exist, so update it
                    check.DrawDate = (DateTime)record.DrawDate;
                    // Only the date and the six balls are copied onto the stored row. Its other
                    // fields keep their stored values.
                    check.B1 = record.B1;
                    check.B2 = record.B2;
                    check.B3 = record.B3;
                    check.B4 = record.B4;
                    check.B5 = record.B5;
                    check.B6 = record.B6;

                    return App.LotteryDatabase.UpdateMissourriLottoPastResult(check);
                }
            });
        }
    }
}
