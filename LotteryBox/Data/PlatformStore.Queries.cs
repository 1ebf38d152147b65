/*
 * Gives async access to data held by PlatformServices, whose calls are synchronous: most methods
 * run one such call inside Task.Run and hand back its result unchanged, so the caller's thread is
 * not blocked while the lookup runs. Two methods combine several calls. CustomGameDTOs matches
 * custom games to purchases by game name to pick a theme. CustomCollectionInfoForGame fetches the
 * numbers for each collection of a game. The class keeps no state or cache, so every call queries
 * PlatformServices again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Serialization;

using LotteryBox.Data.Models;
using LotteryBox.Models;
using SQLite;

using System.Net.Http.Headers;
using System.Security.Cryptography;

namespace LotteryBox.Data
{
    public partial class PlatformStore
    {
        //******************************************************************
        // Messages
        //******************************************************************
        private async Task<List<AppMessage>> AppMessages ()
        {
            // ToList runs inside the lambda, so any deferred enumeration of the returned sequence
            // also happens on the pool thread, and the caller receives a list it already holds.
            return await Task.Run(() => PlatformServices.AppMessages().ToList());
        }

        //******************************************************************
        // Purchases
        //******************************************************************
        public async Task<Purchase> PurchaseByGameName (string gameName)
        {
            return await Task.Run(() => PlatformServices.PurchaseForGameName(gameName));
        }

        public async Task<int> CustomGameCount ()
        {
            // The count is whatever NumberOfActiveCustomGames reports; this method does not filter
            // or adjust it.
            return await Task.Run(() => PlatformServices.NumberOfActiveCustomGames());
        }

        //******************************************************************
        // Games
        //******************************************************************
        public async Task<CustomGame> CustomGameForGameName (string gameName)
        {
            return await Task.Run(() => PlatformServices.CustomGameForGameName(gameName));
        }

        /// <summary>
        /// Builds one DTO per custom game, in the order the games are returned, adding a theme name
        /// taken from that game's purchase.
        /// </summary>
        public async Task<List<CustomGameDTO>> CustomGameDTOs ()
        {
            List<CustomGameDTO> customGameDTOs = new List<CustomGameDTO>();

            // The two fetches run one after the other, not at the same time, because each is
            // awaited before the next starts.
            List<Purchase> purchases = await Task.Run(() => PlatformServices.PurchasesForCustomGames());
            List<CustomGame> customGames = await Task.Run(() => PlatformServices.CustomGames());

            // If there are no custom games the loop does nothing and an empty list is returned,
            // whatever purchases exist.
            foreach (CustomGame customGame in customGames)
            {
                // This scans the whole purchase list once for each game, so the cost grows with
                // games times purchases; if two purchases share a game name, the first one in the
                // list is used.
                Purchase purchase = purchases.Where(p => p.GameName == customGame.GameName).FirstOrDefault();
                // Only a missing purchase triggers the "light" fallback, and a purchase whose
                // ThemeName is null passes that null through. For example, with games A and B and
                // one purchase for A with theme "dark", A gets "dark" and B gets "light".
                string themeName = (purchase == null) ? "light" : purchase.ThemeName;

                // Fields are copied one by one, so a new CustomGame field does not reach the DTO
                // unless it is added here as well.
                customGameDTOs.Add(new CustomGameDTO()
                {
                    GameName = customGame.GameName,
                    Number1 = customGame.Number1,
                    Number2 = customGame.Number2,
                    Number3 = customGame.Number3,
                    Number4 = customGame.Number4,
                    Number5 = customGame.Number5,
                    Number6 = customGame.Number6,
                    TicketPrice = customGame.TicketPrice,
                    HasBonusBall = customGame.HasBonusBall,
                    Max2 = customGame.Max2,
                    Max3 = customGame.Max3,
                    Max4 = customGame.Max4,
                    Max5 = customGame.Max5,
                    Max6 = customGame.Max6,
                    Max7 = customGame.Max7,
                    CombinationType = customGame.CombinationType,
                    ThemeName = themeName,
                    IsTimed = customGame.IsTimed
                });
            }

            return customGameDTOs;
        }

        //******************************************************************
        // Colors
        //******************************************************************
        public async Task<GameColor> GameColorForGameNameAndThemeName (string gameName, string themeName)
        {
            return await Task.Run(() => PlatformServices.ColorForGameNameAndThemeName(gameName, themeName));
        }

        //******************************************************************
        // Themes
        //******************************************************************
        public async Task<List<AvailableTheme>> AvailableThemes ()
        {
            return await Task.Run(() => PlatformServices.ThemesAvailable());
        }

        //******************************************************************
        // Ranges
        //******************************************************************
        public async Task<List<CustomRange>> RangesForGame (int gameType, string gameName)
        {
            // Both arguments are passed on unchanged, and the ranges that come back are returned
            // as a list.
            return await Task.Run(() => PlatformServices.SetupCustomRangesForGame(gameType, gameName));
        }

        //******************************************************************
        // Collections
        //******************************************************************
        public async Task<CustomCollection> CustomCollectionById (int collectionId)
        {
            return await Task.Run(() => PlatformServices.CustomCollectionById(collectionId));
        }

        public async Task<CustomCollection> CustomCollectionForGameAndNumbers (int gameType, string gameName)
        {
            return await Task.Run(() => PlatformServices.CustomCollectionForGameAndNumbers(gameType, gameName));
        }

        /// <summary>
        /// Pairs each collection of the game with its numbers and keeps the order in which the
        /// collections were returned.
        /// </summary>
        public async Task<IEnumerable<CustomCollectionInfo>> CustomCollectionInfoForGame (int gameType, string gameName)
        {
            List<CustomCollectionInfo> customCollectionInfo = new List<CustomCollectionInfo>();
            // The collection list comes from the same call that CustomCollectionsForGame wraps.
            List<CustomCollection> collections = await Task.Run(() => PlatformServices.CustomCollectionsForGame(gameType, gameName));
            // Each iteration awaits its own numbers query, so N collections cost N+1
            // PlatformServices calls made in sequence, not in parallel.
            foreach (CustomCollection collection in collections)
            {
                // The lambda captures the loop variable, and C# gives each foreach iteration a
                // fresh variable, so each query uses the Id of the current collection.
                List<Number> numbers = await Task.Run(() => PlatformServices.NumbersForCustomCollectionById(collection.Id));

                customCollectionInfo.Add(new CustomCollectionInfo()
                {
                    CustomCollection = collection,
                    Numbers = numbers,
                });
            }

            return customCollectionInfo;
        }
        
        /// <summary>
        /// Unlike CustomCollectionInfoForGame, this returns the collections alone and makes no
        /// numbers query.
        /// </summary>
        public async Task<IEnumerable<CustomCollection>> CustomCollectionsForGame (int gameType, string gameName)
        {
            return await Task.Run(() => PlatformServices.CustomCollectionsForGame(gameType, gameName));
        }

        /// <summary>
        /// This overload takes a game type and name rather than an id. It finds the collection with
        /// the same lookup as CustomCollectionForGameAndNumbers and then loads that collection's
        /// numbers, returning both as a tuple.
        /// </summary>
        public async Task<ValueTuple<CustomCollection, IEnumerable<Number>>> CustomCollectionById (int gameType, string gameName)
        {
            CustomCollection collection = await Task.Run(() => PlatformServices.CustomCollectionForGameAndNumbers(gameType, gameName));
            // If the lookup yields null, reading Id throws a NullReferenceException, and the
            // numbers query never runs.
            IEnumerable<Number> numbers = await NumbersForCustomCollectionById(collection.Id);

            return (collection, numbers);
        }

        /// <summary>
        /// Both tuple-returning CustomCollectionById and callers outside this class use this
        /// method, so the numbers query for a collection id is made in one place.
        /// </summary>
        public async Task<IEnumerable<Number>> NumbersForCustomCollectionById (int collectionId)
        {
            return await Task.Run(() => PlatformServices.NumbersForCustomCollectionById(collectionId));
        }

        //******************************************************************
        // Fantasy 5
        //******************************************************************
        public async Task<List<CloudKitCAFantasy5PastResult>> CloudKitCAF5DWinningNumbers ()
        {
            // Past results are fetched again on every call, because nothing is stored here between
            // calls.
            return await Task.Run(() => PlatformServices.CloudKitCAF5DWinningNumbers());
        }

        //******************************************************************
        // Current Lottery Result
        //******************************************************************
        public async Task<CurrentResult> CloudKitCACurrentLotteryResult (int gameType)
        {
            // gameType picks which current result is requested, and it is passed through
            // unchanged.
            return await Task.Run(() => PlatformServices.CloudKitCACurrentLotteryResult(gameType));
        }

        //******************************************************************
        // Daily Derby
        //******************************************************************
        public async Task<List<CloudKitCADailyDerbyPastResult>> CloudKitCADDWinningNumbers ()
        {
            return await Task.Run(() => PlatformServices.CloudKitCADDWinningNumbers());
        }

        //******************************************************************
        // Cash 4 Life
        //******************************************************************
        public async Task<List<CloudKitCash4LifePastResult>> CloudKitCALifeWinningNumbers ()
        {
            return await Task.Run(() => PlatformServices.CloudKitCALifeWinningNumbers());
        }

        //******************************************************************
        // Euro Jackpot
        //******************************************************************
        public async Task<List<CloudKitEuroJackpotPastResult>> CloudKitCAEWinningNumbers ()
        {
            return await Task.Run(() => PlatformServices.CloudKitCAEWinningNumbers());
        }

        //******************************************************************
        // Game Info
        //******************************************************************
        public async Task<CloudKitGame> CloudKitGameById (int gameType)
        {
            // This and CloudKitGameRules both take only gameType but make separate
            // PlatformServices calls, so a caller that wants both makes two queries.
            return await Task.Run(() => PlatformServices.CloudKitGameById(gameType));
        }

        public async Task<CloudKitGame> CloudKitGameRules (int gameType)
        {
            return await Task.Run(() => PlatformServices.CloudKitGameRules(gameType));
        }

        public async Task<List<CloudKitGame>> CloudKitCALotteryResults ()
        {
            // Returns the full list of games as PlatformServices gives it, with no filtering or
            // sorting here.
            return await Task.Run(() => PlatformServices.CloudKitCALotteryResults());
        }

        //******************************************************************
        // Lottery Results
        //******************************************************************
        public async Task<List<LotteryResult>> LotteryResultForGame (int gameType, string year = null)
        {
            // year defaults to null and is forwarded as is, so any filtering by year happens
            // inside PlatformServices.
            return await Task.Run(() => PlatformServices.LotteryResultForGame(gameType, year));
        }

        //******************************************************************
        // Super Lotto
        //******************************************************************
        public async Task<List<CloudKitCASuperLottoPastResult>> CloudKitCASLWinningNumbers ()
        {
            return await Task.Run(() => PlatformServices.CloudKitCASLWinningNumbers());
        }

        //******************************************************************
        // Combo Box Items
        //******************************************************************
        public async Task<IEnumerable<LotteryItem>> ComboBoxLotteryItemsForGame (int gameType, int combinationType)
        {
            // Both integers are forwarded unchanged, and the items come back as an enumerable for
            // filling a combo box.
            return await Task.Run(() => PlatformServices.LotteryItemsForGame(gameType, combinationType));
        }
    }
}
