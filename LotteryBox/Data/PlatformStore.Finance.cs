/*
 * Maps the Expense rows to the finance pages' ExpenseItem and BetRecord shapes, and back again.
 * All three bet lists come from one filter, GetBetsAsync, keyed on the expense's Name, which is
 * where ToExpense stores the item's ExpenseCategory.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LotteryBox.Data.Models;
using LotteryBox.Models;
using LotteryBox.Models.FinanceReport;

namespace LotteryBox.Data
{
    public partial class PlatformStore
    {
        /// <summary>The expenses, newest first, as the finance pages show them</summary>
        public async Task<List<ExpenseItem>> GetExpenseItemsAsync()
        {
            return (await GetExpenses(null)).OrderByDescending(e => e.CreatedDate).Select(e => new ExpenseItem
            {
                Id = e.Id,
                Amount = e.Amount,
                CreatedDate = e.CreatedDate,
                ExpenseType = e.ExpenseType,
                ExpenseCategory = e.Name
            }).ToList();
        }

        /// <summary>Every expense recorded</summary>
        public Task<List<Expense>> GetTransferHistory() => GetExpenses(null);

        public Task<int> AddExpenseItem(ExpenseItem item) => storeManager.InsertAsync(ToExpense(item));

        /// <summary>
        /// The Expense is rebuilt from the item, so every mapped field of the row with item.Id is
        /// overwritten.
        /// </summary>
        public Task<int> UpdateExpenseItem(ExpenseItem item) => storeManager.UpdateAsync(ToExpense(item));

        /// <summary>
        /// Year is always taken from CreatedDate, so the two stay consistent on insert and update.
        /// </summary>
        static Expense ToExpense(ExpenseItem item) => new Expense
        {
            Id = item.Id,
            Name = item.ExpenseCategory,
            ExpenseType = item.ExpenseType,
            CreatedDate = item.CreatedDate,
            Amount = item.Amount,
            Year = item.CreatedDate.Year
        };

        // The bets of the finance report: the expenses recorded under each kind of game
        public Task<List<BetRecord>> GetHandsOfPokerAsync() => GetBetsAsync("Poker");

        public Task<List<BetRecord>> GetLotteryGameItemsAsync() => GetBetsAsync("Lottery");

        public Task<List<BetRecord>> GetScratcherCardItemsAsync() => GetBetsAsync("Scratchers");


        async Task<List<BetRecord>> GetBetsAsync(string category)
        {
            // Name must equal the category exactly, so "lottery" does not match "Lottery". The
            // decimal Amount is converted to a double.
            return (await GetExpenses(null)).Where(e => e.Name == category)
                .Select(e => new BetRecord { Date = e.CreatedDate, Amount = (double)e.Amount }).ToList();
        }
    }
}
