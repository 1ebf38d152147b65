using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.Models;
using SQLite;

namespace LotteryBox.Data
{
    /// <summary>The store of the pick pages: game rules, quick pick usage, custom games and their ranges</summary>
    public partial class PlatformStore
    {
        /// <summary>
        /// Exposes the same connection the async methods here use, for other classes in this
        /// assembly.
        /// </summary>
        internal SQLiteAsyncConnection Connection => database;

        #region Game rules

        /// <summary>The standard games that quick picks draw for, as Constants describes them; Daily Derby: 3 horses of 12</summary>
        static readonly List<GameRule> StandardGameRules = new List<GameRule>
        {
            Rule(Constants.cPowerballName, (int)GameType.Powerball, 0, 5, 69, 1, 26),
            Rule(Constants.cMegaMillionsName, (int)GameType.MegaMillions, 0, 5, 70, 1, 25),
            Rule(Constants.cSuperLottoName, (int)GameType.SuperLotto, 0, 5, 47, 1, 27),
            DailyDerbyRule()
        };

        /// <summary>Daily Derby: 3 horses of 12, drawn as the items after the (no) main balls</summary>
        static GameRule DailyDerbyRule()
        {
            // GameType.None with no main balls, so MinimumNumberOfBallsToMatch comes to 0, and
            // MaxMainPool 12 is the field of horses.
            var rule = Rule("Daily Derby", (int)GameType.None, 0, 0, 12, 0, 0);
            // Three horses are picked, and MaxMainPoolBallsSum keeps the pick within the 12
            // horses.
            rule.MaxItemA = 3;
            rule.MaxMainPoolBallsSum = 12;
            return rule;
        }

        /// <summary>
        /// MainBallMin is always 1. The UUID is the game name, so rules are found by name.
        /// Powerball: MinimumNumberOfBallsToMatch = 5 + 1 = 6. MegaBallName is set only when there
        /// is a mega ball.
        /// </summary>
        static GameRule Rule(string name, int gameType, int customGameType, int mainBalls, int mainMax, int megaBalls, int megaMax) => new GameRule
        {
            UUID = name, GameType = gameType, CustomGameType = customGameType, MainBallMin = 1,
            MaxMainPoolBalls = mainBalls, MaxMainPool = mainMax, MaxYellowPoolBalls = megaBalls, MaxYellowPool = megaMax,
            MegaBallName = megaBalls > 0 ? "Mega Ball" : null, MinimumNumberOfBallsToMatch = mainBalls + megaBalls
        };

        /// <summary>
        /// A custom game's GameType fills both GameType and CustomGameType. MegaBallMax is copied
        /// even without a mega ball, but MaxYellowPoolBalls is then 0 and MegaBallName null.
        /// </summary>
        static GameRule Rule(CustomGame game) =>
            Rule(game.GameName, game.GameType, game.GameType, game.BallsPicked, game.MainBallMax, game.HasMegaBall1 ? 1 : 0, game.MegaBallMax);

        /// <summary>The rule of a standard game, null for other games</summary>
        public static GameRule StandardGameRule(int gameType) => StandardGameRules.FirstOrDefault(r => r.GameType == gameType);

        /// <summary>The rules of the games the user can pick for: the standard games, then the custom games</summary>
        public async Task<List<GameRule>> GetGameRules() =>
            StandardGameRules.Concat((await database.Table<CustomGame>().ToListAsync()).Select(Rule)).ToList();

        /// <summary>
        /// The first rule with that name wins, and standard rules come first, so a custom game
        /// named like a standard game is never returned here.
        /// </summary>
        public async Task<GameRule> GetGameRuleAsync(string uuid) => (await GetGameRules()).FirstOrDefault(r => r.UUID == uuid);

        /// <summary>
        /// Can return several rules, since a custom game may carry the GameType of a standard game.
        /// </summary>
        public async Task<List<GameRule>> GetGameRule(int gameType) => (await GetGameRules()).Where(r => r.GameType == gameType).ToList();

        /// <summary>
        /// The standard rule comes before any custom one of the same type; null when no rule has
        /// the type.
        /// </summary>
        public async Task<GameRule> GetGameRule(GameType gameType) => (await GetGameRule((int)gameType)).FirstOrDefault();

        /// <summary>
        /// First throws InvalidOperationException when no rule has this game type.
        /// </summary>
        public async Task<GameInfo> GetGameInfo(int gameType) => GameInfoManager.GetGameInfo((await GetGameRule(gameType)).First());

        #endregion

        #region Quick picks

        /// <summary>Counts the quick picks made</summary>
        public async Task IncrementInstantPickUsage()
        {
            // When there is no row yet, a new one is made and stored below; it is not stored if
            // the increment is never reached.
            var usage = await database.Table<AppPreference>().Where(p => p.PreferenceType == (int)AppPreferenceType.InstantPickUsage).FirstOrDefaultAsync()
                ?? new AppPreference { PreferenceType = (int)AppPreferenceType.InstantPickUsage, IsActive = true };
            usage.PreferenceValue++;
            // Id 0 marks a row that has not been stored, so the first call inserts and later calls
            // update.
            await (usage.Id == 0 ? database.InsertAsync(usage) : database.UpdateAsync(usage));
        }

        /// <summary>The next draw of the game, as its purchase keeps it</summary>
        public async Task<DateTime?> GetUpcomingDrawDate(int gameType) => (await GetPurchases(gameType))?.FirstOrDefault()?.DrawingDateTime;

        /// <summary>The combinations the pools of the game play</summary>
        public Task<List<PoolCombination>> GetPoolDrawListByNumberBased(int gameType) =>
            database.Table<PoolCombination>().Where(c => c.GameType == gameType).ToListAsync();

        /// <summary>
        /// Filters by game type only; GetCustomRangesAsync filters by game name.
        /// </summary>
        public Task<List<CustomRange>> GetCustomRangesNew(int gameType) => database.Table<CustomRange>().Where(r => r.GameType == gameType).ToListAsync();

        #endregion

        #region Custom games

        public Task<int> AddCustomGame(CustomGame game)
        {
            // When no background is given, it is taken from the palette of the upper-cased theme,
            // or "" when there is no theme or no matching palette. Null text columns are stored as
            // "".
            game.Background = game.Background ?? Palettes.GetPaletteColorByHex(game.Theme?.ToUpper() ?? "")?.BackgroundColor ?? "";
            game.Forground = game.Forground ?? "";
            game.GameRuleText = game.GameRuleText ?? "";
            return database.InsertAsync(game);
        }

        public Task<int> AddPurchase(Purchase purchase)
        {
            // A new GUID string when the caller gives no id.
            purchase.PurchaseId = purchase.PurchaseId ?? Guid.NewGuid().ToString();
            purchase.PurchaseState = purchase.PurchaseState ?? "";
            return database.InsertAsync(purchase);
        }

        /// <summary>The custom games as their pages show them, each with its ranges</summary>
        public async Task<List<CustomGameItem>> GetCustomGameItemsAsync()
        {
            // All ranges are read once and matched to each game by GameName in memory, rather than
            // with one query per game.
            var ranges = await database.Table<CustomRange>().ToListAsync();
            return (await database.Table<CustomGame>().ToListAsync()).Select(g => new CustomGameItem
            {
                Id = g.Id,
                GameName = g.GameName,
                Description = $"{g.BallsPicked} numbers from 1 to {g.MainBallMax}" + (g.HasMegaBall1 ? $" and a mega ball from 1 to {g.MegaBallMax}" : "")
                    + (string.IsNullOrEmpty(g.MainBallColor) ? "" : ", " + g.MainBallColor),
                SelectedGameType = ((GameType)g.GameType).ToString(),
                SelectedMainBallMax = g.MainBallMax.ToString(),
                SelectedMegaBallMax = g.HasMegaBall1 ? g.MegaBallMax.ToString() : null,
                SelectedMinBallMatch = g.MinBallMatch.ToString(),
                SelectedGameTheme = g.Theme,
                Color = g.MainBallColor ?? "",
                PaletteBackgroundColorHexValue = g.Background,
                PointRanges = ranges.Where(r => r.GameName == g.GameName)
                    .Select(r => new CustomGamePointRange { Points = r.MinValue, MaxPoints = r.MaxValue, GameName = r.GameName }).ToList()
            }).ToList();
        }

        /// <summary>Keeps a custom game's color and its ranges (0 when the game is not stored)</summary>
        public async Task<int> UpdateCustomGameItemAsync(CustomGameItem item)
        {
            // Games are found by name, not Id, so the name works as the key for the game and its
            // ranges.
            var game = await database.Table<CustomGame>().Where(g => g.GameName == item.GameName).FirstOrDefaultAsync();
            if (game == null)
                return 0;

            game.MainBallColor = item.Color;
            // A null background keeps the stored one, while a null color clears the stored color.
            game.Background = item.PaletteBackgroundColorHexValue ?? game.Background;
            // Null PointRanges leaves the stored ranges untouched. An empty list deletes them all
            // and sets HasCustomQuickPickRange to false.
            if (item.PointRanges != null)
            {
                // The ranges are replaced as a whole, with the old rows deleted before the new
                // ones are inserted, one call per range.
                await database.Table<CustomRange>().DeleteAsync(r => r.GameName == game.GameName);
                foreach (var range in item.PointRanges)
                    await database.InsertAsync(new CustomRange
                    {
                        MinValue = range.Points, MaxValue = range.MaxPoints, GameName = game.GameName, GameType = game.GameType, CreatedDate = DateTime.Now
                    });
                game.HasCustomQuickPickRange = item.PointRanges.Count > 0;
            }
            // Returns the number of game rows updated, 1 when the game is found.
            return await database.UpdateAsync(game);
        }

        /// <summary>Deletes a custom game and its ranges</summary>
        public async Task<int> DeleteCustomGameAsync(string gameName)
        {
            // Ranges go first, matched by name. The count returned is of games only.
            await database.Table<CustomRange>().DeleteAsync(r => r.GameName == gameName);
            return await database.Table<CustomGame>().DeleteAsync(g => g.GameName == gameName);
        }

        #endregion

        #region Custom ranges

        /// <summary>The custom ranges, all games' or one game's</summary>
        public Task<List<CustomRange>> GetCustomRangesAsync(string gameName = null) =>
            gameName == null ? database.Table<CustomRange>().ToListAsync() : database.Table<CustomRange>().Where(r => r.GameName == gameName).ToListAsync();

        /// <summary>The custom game whose default range is the given range key</summary>
        public Task<CustomGame> GetDataTypeAsync(string creationKeyBasket) =>
            database.Table<CustomGame>().Where(g => g.DefaultCustomRange == creationKeyBasket).FirstOrDefaultAsync();

        public Task<int> DeleteRangeAsync(GameRule gameRule, int rangeId) => database.Table<CustomRange>().DeleteAsync(r => r.Id == rangeId);

        /// <summary>Deletes the pool made of a range: the range row itself (0 when it is gone already)</summary>
        public Task<int> DeletePoolItemAsync(int rangeId, int gameRuleId, string createdBy) =>
            database.Table<CustomRange>().DeleteAsync(r => r.Id == rangeId && r.GameName == createdBy);

        /// <summary>The game no longer has that default range</summary>
        public Task<int> DeleteDataTypeAsync(CustomGame game)
        {
            // Only the key is cleared, but the whole row is written back, so other changes on this
            // instance are saved too.
            game.DefaultCustomRange = null;
            return database.UpdateAsync(game);
        }

        #endregion
    }
}
