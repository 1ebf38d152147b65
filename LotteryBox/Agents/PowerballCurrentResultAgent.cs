/*
 * Produces the current Powerball result as a HistoryItem. GetAsyncFromCloudKit builds a
 * CurrentResult from the game's stored record via GetBatch. If that succeeds, GetAsync syncs the
 * result into the store, inserting it when absent and replacing it when the record id changed,
 * then returns it. Otherwise the last saved row is returned, or null if there is none.
 */
using System;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Models;

namespace LotteryBox.Agents
{
    public partial class PowerballCurrentResultAgent
    {
        public async Task<HistoryItem> GetAsync()
        {
            var database = await PlatformStore.GetInstance();

            var retVal = await GetAsyncFromCloudKit(database);

            if (retVal != null)
            {
                var storedResult = await database.GetAsync<CurrentResult>(Game.Powerball.ToInt());

                if (storedResult == null)
                {
                    await database.InsertAsync(retVal);
                }
                else if (storedResult.CloudKitRecordId != retVal.CloudKitRecordId)
                {
                    // Only a changed record id triggers a replace.
                    await database.ReplaceAsync(retVal);
                }

                return retVal.ConvertToHistoryItem();
            }

            return (await GetAsyncFromLocalDb(database))?.ConvertToHistoryItem();

        }

        private async Task<CurrentResult> GetAsyncFromCloudKit(PlatformStore database)
        {

            // A missing game record returns null here, which makes GetAsync fall back to the saved
            // row.
            CloudKitGame currentGameRecord = await database.GetAsync<CloudKitGame>(Game.Powerball.ToInt());
            if (currentGameRecord == null)
                return null;

            BatchData batch = GetBatch(currentGameRecord);

            // Id and GameId both carry the game id, so this row overwrites the game's previous
            // result. PlacePickNumbers is left empty.
            var retVal = new CurrentResult
            {
                Id = Game.Powerball.ToInt(),
                CloudKitRecordId = batch.CloudKitReference,
                Draw = batch.DrawDate,
                DrawnNumbers = batch.WinningNumbers,
                GameId = Game.Powerball.ToInt(),
                PlacePickNumbers = string.Empty,
                PowerPlay = batch.Multiplier
            };

            return retVal;
        }

        private async Task<CurrentResult> GetAsyncFromLocalDb(PlatformStore database)
        {
            return await database.GetAsync<CurrentResult>(Game.Powerball.ToInt());
        }
    }
}
