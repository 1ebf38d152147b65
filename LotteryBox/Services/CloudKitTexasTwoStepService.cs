using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using LotteryBox.Data.Models;

namespace LotteryBox.Services
{
    public partial class CloudKitTexasTwoStepService
    {
        public async Task StartScanningIfNeeded()
        {
            // A false result means nothing has been stored yet, so the null date makes a full scan
            // of every draw.
            if (await OnlyScanNewResults())
            {
                // We already have all results; let's just see if there are new ones
                await UpdateTexasTwoStepPastResults();
            }
            else
            {
                // Scan the entire CloudKit database
                await GetTexasTwoStepPastResults(null);
            }
        }
#pragma warning disable 1998
        public async Task<IEnumerable<CloudKitTexasTwoStepPastResult>> GetTexasTwoStepPastResults(DateTime? drawDate)
        {
            return await Task.Run(() => FunctionalityAvailableInOldApp.CloudKitTexasTwoStepService.GetTexasTwoStepPastResults(drawDate));
        }

        public Task<int> InsertOrReplaceResult(CloudKitTexasTwoStepPastResult record)
        {
            return Task.Run(async () =>
            {
                if (record.DrawDate == null) // Should never happen, but just in case
                    return 0;

                // The lookup and the insert or update run under one lock, so concurrent calls for
                // one date cannot insert duplicates.
                lock (App.LotteryDatabase.DatabaseLock)
                {
                    var check = App.LotteryDatabase.GetTexasTwoStepPastResults(record.DrawDate.Value);

                    // An alias date with no stored row is still inserted here; it is rejected only
                    // when a row exists.
                    if (check == null)
                        return App.LotteryDatabase.InsertTexasTwoStepPastResult(record);

                    // We need to double-check against aliases here
                    // Specifically, for Texas Two Step, the database spreadsheet had aliases for receovering from bad data entry,
                    // including in the format of "04/18/1992" instead of the typical "19920418"
                    // We don't want those to overwrite the correct results if they already exist
                    if (App.LotteryDatabase.DateTimeIsAlias(record.DrawDate.Value))
                        return 0;

                    // This database object should already exist, so update it
                    check.DrawDate = (DateTime)record.DrawDate;
                    // Fields other than the date and n1 to n6 keep their stored values.
                    check.n1 = record.n1;
                    check.n2 = record.n2;
                    check.n3 = record.n3;
                    check.n4 = record.n4;
                    check.n5 = record.n5;
                    check.n6 = record.n6;

                    return App.LotteryDatabase.UpdateTexasTwoStepPastResult(check);
                }
            });
        }
    }
}
