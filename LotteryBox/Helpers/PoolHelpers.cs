using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LotteryBox.Models;
using LotteryBox.Resources;
using Xamarin.Forms;

namespace LotteryBox.Helpers
{
    /// <summary>Records the app's use events (an event key within a category) in the debug log</summary>
    public class AnalyticsService
    {
        /// <summary>
        /// One shared instance; Debug.WriteLine calls are left out of builds without the DEBUG
        /// symbol, so events then leave no trace.
        /// </summary>
        public static AnalyticsService Current { get; } = new AnalyticsService();

        public Task CheckEvent(string eventKey, string category)
        {
            Debug.WriteLine($"Analytics: {category}/{eventKey}");
            // Already completed, so awaiting it never waits.
            return Task.CompletedTask;
        }
    }

    public static class EventKeysConstants
    {
        public const string Pools = "Pools";
        public const string GoToEdit = "GoToEdit";
        public const string GoToCheck = "GoToCheck";
        public const string GoToDelete = "GoToDelete";
        public const string DeletePool = "DeletePool";
    }

    /// <summary>The name of the app's current theme</summary>
    public static class ThemeManager
    {
        /// <summary>
        /// Separate from AppPalette.CurrentTheme; setting one does not change the other.
        /// </summary>
        public static string CurrentTheme { get; set; } = "light";
    }

    /// <summary>The texts of the pool prompts</summary>
    public static class UIText
    {
        /// <summary>
        /// Read from the resources on each access, so the texts follow the current culture.
        /// </summary>
        public static string PoolsDeleteWarning => AppResources.DeleteConfirmation;
        public static string DeleteButton => AppResources.Delete;
        public static string CancelButton => AppResources.Cancel;
    }

    /// <summary>A command whose work can be awaited</summary>
    public class AsyncCommand<T> : ICommand
    {
        readonly Func<T, Task> execute;

        public AsyncCommand(Func<T, Task> execute)
        {
            this.execute = execute;
        }

        /// <summary>
        /// Never raised, since CanExecute is always true.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Always true: the command stays enabled even while an earlier run is still going.
        /// </summary>
        public bool CanExecute(object parameter) => true;

        /// <summary>
        /// async void: the caller cannot await it, and an exception from the work is rethrown on
        /// the synchronization context. A parameter that is not a T fails the cast.
        /// </summary>
        public async void Execute(object parameter) => await ExecuteAsync((T)parameter);

        /// <summary>
        /// Returns the work's task, so callers can await it and see its exceptions.
        /// </summary>
        public Task ExecuteAsync(T parameter) => execute(parameter);
    }

    public static class PageExtensions
    {
        /// <summary>Shows a short message over the page</summary>
        public static void DisplayToast(this Page page, string message) => LotteryHelper.ShowToast(message, ToastLength.Short);
    }

    public static class MessageKeys
    {
        /// <summary>Sent with the latest results of the games (a list of GameResultItem)</summary>
        public const string LiveFeedUpdated = "LiveFeedUpdated";
    }

    public static class DataAccessHelpers
    {
        /// <summary>A game's play wins when each of its main numbers is among the drawn numbers</summary>
        public static bool IsWinner(PurchaseItem item, GameResultItem game)
        {
            // A missing purchase, result or winning number means no win, not an error.
            var play = item?.Result;
            if (play == null || string.IsNullOrEmpty(game?.WinningNumber))
                return false;
            // Drawn numbers may be separated by dashes, commas or spaces, e.g. "1-2, 3" gives 1,
            // 2, 3; numbers are compared as text, so "07" does not match "7".
            var drawn = game.WinningNumber.Split(new[] { '-', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            // Empty ball slots are ignored, so a play of fewer than six numbers is judged only on
            // the numbers it has.
            var numbers = new[] { play.BallNumber1, play.BallNumber2, play.BallNumber3, play.BallNumber4, play.BallNumber5, play.BallNumber6 }
                .Where(n => !string.IsNullOrEmpty(n)).ToList();
            // A play with no numbers never wins; mega and bonus balls do not count.
            return numbers.Count > 0 && numbers.All(drawn.Contains);
        }
    }

    /// <summary>How a number picker fills a combination</summary>
    public enum BallSelectionType
    {
        Random
    }
}
