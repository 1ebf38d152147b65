/*
 * Keeps each game's ball colors per theme in GameColor rows, matched by game name or game type
 * together with PreferenceHandler.Theme. GetByGameNameAsync reads them into a Purchase,
 * SaveGameColorsAsync writes a Purchase's choices back and announces the change, and
 * GetGameColorAsync turns them into Xamarin.Forms colors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Models;
using LotteryBox.Models;
using LotteryBox.Theme;
using Xamarin.Forms;

namespace LotteryBox.Data
{
    public partial class PlatformStore
    {
        /// <summary>
        /// The game's purchase (a new one when the store has none for it), with the game's colors for the current theme
        /// </summary>
        public async Task<Purchase> GetByGameNameAsync(string gameName)
        {
            // A new Purchase built here is only returned, not stored.
            var purchase = await GetPurchase(gameName) ?? new Purchase { GameName = gameName };
            var colors = await GameColorForGameNameAndThemeName(gameName, PreferenceHandler.Theme);
            // The current and the default option both take the stored color, so both are null when
            // the theme has no colors for the game.
            purchase.MainBallOption = purchase.DefaultMainBallOption = colors?.MainBallColor;
            purchase.SequentialOption = purchase.DefaultSequentialOption = colors?.PowerballBallColor;
            return purchase;
        }

        /// <summary>Keeps the purchase's colors as the game's colors for the current theme</summary>
        public async Task<int> SaveGameColorsAsync(Purchase purchase)
        {
            var colors = await GameColorForGameNameAndThemeName(purchase.GameName, PreferenceHandler.Theme)
                ?? new GameColor { GameName = purchase.GameName, GameType = purchase.GameType, ThemeName = PreferenceHandler.Theme };
            // When no main color was chosen, Constants.cDefaultColor is stored as hex.
            colors.MainBallColor = purchase.MainBallOption ?? Constants.cDefaultColor.ToHex();
            colors.PowerballBallColor = purchase.SequentialOption;
            var result = colors.Id == 0 ? await storeManager.InsertAsync(colors) : await storeManager.UpdateAsync(colors);
            // Only a purchase that is already stored (nonzero Id) is updated. The result returned
            // counts the color write alone.
            if (purchase.Id != 0)
                await storeManager.UpdateAsync(purchase);
            // The message is sent after both writes and carries the game name, so a listener that
            // reads the colors gets the saved values.
            MessagingCenter.Send<object, string>(this, Constants.cEventBackgroundChanged, purchase.GameName);
            return result;
        }

        /// <summary>The colors the user chose for a game in the current theme, null when none</summary>
        public async Task<GameColorItem> GetGameColorAsync(int gameId)
        {
            // Every GameColor row is loaded and then filtered in memory, and the match is by
            // GameType, not by name.
            var colors = (await StoreProvider.GetAsync<GameColor>()).FirstOrDefault(c => c.GameType == gameId && c.ThemeName == PreferenceHandler.Theme);
            if (colors == null)
                return null;
            return new GameColorItem
            {
                GameID = gameId,
                GameName = colors.GameName,
                MainBallColor = Color.FromHex(colors.MainBallColor),
                PowerballBallColor = colors.PowerballBallColor == null ? Color.Default : Color.FromHex(colors.PowerballBallColor)
            };
        }

        public async Task<int> AddExceptionLogAsync(ExceptionLogs log)
        {
            await database.CreateTableAsync<ExceptionLogs>();
            return await storeManager.InsertAsync(log);
        }

        public IEnumerable<T> GetAllAsRange<T>(Func<T, bool> predicate) where T : new()
        {
            // Runs synchronously: it reads the whole table of T and then applies the predicate in
            // memory.
            return storeManager.GetConnection().GetConnection().Table<T>().ToList().Where(predicate);
        }
    }
}
