using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using LotteryBox.Data.Models;

namespace LotteryBox.Services
{
    public partial class CloudKitTexasLottoService
    {
        public async Task StartScanningIfNeeded()
        {
            // With stored results already present only newer draws are fetched; otherwise a null
            // date requests every draw.
            if (await OnlyScanNewResults())
            {
                // We already have all results; let's just see if there are new ones
                await UpdateTexasLottoPastResults();
            }
            else
            {
                // Scan the entire CloudKit database
                await GetTexasLottoPastResults(null);
            }
        }
#pragma warning disable 1998
         public async Task<IEnumerable<CloudKitTexasLottoPastResult>> GetTexasLottoPastResults(DateTime? drawDate)
        {
            return await Task.Run(() => FunctionalityAvailableInOldApp.CloudKitTexasLottoService.GetTexasLottoPastResults(drawDate));
        }

        public Task<int> InsertOrReplaceResult(CloudKitTexasLottoPastResult record)
        {
            return Task.Run(async () =>
            {
                if (record.DrawDate == null) // Should never happen, but just in case
                    return 0;

                // Lookup and write share one lock, so two results for one date cannot both find no
                // row and insert twice.
                lock (App.LotteryDatabase.DatabaseLock)
                {
                    var check = App.LotteryDatabase.GetTexasLottoPastResults(record.DrawDate.Value);

                    // With no stored row, even an alias date is inserted; the alias test below
                    // guards only overwrites.
                    if (check == null)
                        return App.LotteryDatabase.InsertTexasLottoPastResult(record);

                    // We need to double-check against aliases here
                    // Specifically, for Texas Lotto, the database spreadsheet had aliases for receovering from bad data entry,
                    // including in the format of "04/18/1992" instead of the typical "19920418"
                    // We don't want those to overwrite the correct results if they already exist
                    if (App.LotteryDatabase.DateTimeIsAlias(record.DrawDate.Value))
                        return 0;

                    // This database object should already exist, so update it
                    check.DrawDate = (DateTime)record.DrawDate;
                    // Only the date and six numbers are copied; other fields of the stored row
                    // stay unchanged.
                    check.n1 = record.n1;
                    check.n2 = record.n2;
                    check.n3 = record.n3;
                    check.n4 = record.n4;
                    check.n5 = record.n5;
                    check.n6 = record.n6;

                    return App.LotteryDatabase.UpdateTexasLottoPastResult(check);
                }
            });
        }
    }
}
