/*
 * Loads the expense history from the shared store, shows it newest first and displays the summed
 * amount. The constructor hides the controls and starts WriteLogActivity, which awaits
 * RetrieveRecordFromDatabase before it shows the controls and computes the total, so the total
 * reflects the finished load. RetrieveRecordFromDatabase rebuilds ExpenseBag from scratch whenever
 * the store returns records and sets NoRecordsFound for the empty state. Failures show an alert
 * and are logged rather than thrown.
 */
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.DataServices;
using LotteryBox.Helpers;
using LotteryBox.IContracts;
using LotteryBox.Models;
using LotteryBox.Services;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    public class ExpensesPageViewModel : ViewModelBase
    {
        ObservableRangeCollection<ExpenseItem> _ExpenseBag;
        string _SelectedTransactionType;
        string _SelectedExpenseYear;
        bool _NoRecordsFound;
        string _Message;
        string _TotalAmount;
        List<string> _TransactionTypeBag;
        List<string> _ExpenseYearBag;
        bool _IsControlVisible;

        public bool NoRecordsFound
        {
            get
            {
                return _NoRecordsFound;
            }

            set
            {
                _NoRecordsFound = value;
                onPropertyChanged();
            }
        }

        public bool IsControlVisible
        {
            get
            {
                return _IsControlVisible;
            }

            set
            {
                _IsControlVisible = value;
                onPropertyChanged();
            }
        }

        public List<string> TransactionTypeBag
        {
            get
            {
                return _TransactionTypeBag;
            }

            set
            {
                _TransactionTypeBag = value;
                onPropertyChanged();
            }
        }

        public List<string> ExpenseYearBag
        {
            get
            {
                return _ExpenseYearBag;
            }

            set
            {
                _ExpenseYearBag = value;
                onPropertyChanged();
            }
        }
        public string SelectedTransactionType
        {
            get
            {
                return _SelectedTransactionType;
            }

            set
            {
                _SelectedTransactionType = value;
                onPropertyChanged();
            }
        }

        public string SelectedExpenseYear
        {
            get
            {
                return _SelectedExpenseYear;
            }

            set
            {
                _SelectedExpenseYear = value;
                onPropertyChanged();
            }
        }

        public ObservableRangeCollection<ExpenseItem> ExpenseBag
        {
            get
            {
                return _ExpenseBag;
            }
            set
            {
                _ExpenseBag = value;
                onPropertyChanged();
            }
        }

        public string Message
        {
            get
            {
                return _Message;
            }

            set
            {
                _Message = value;
                onPropertyChanged();
            }
        }

        public string TotalAmount
        {
            get
            {
                return _TotalAmount;
            }
            set
            {
                // Every assigned value gets a fixed prefix, so reading the property back does not
                // return what was assigned. For example, assigning "$ 12.00" stores "Total Amount
                // of Expenses $ 12.00".
                _TotalAmount = $"Total Amount of Expenses {value}";
                onPropertyChanged();
            }
        }

        public ExpensesPageViewModel()
        {
            // The controls stay hidden until the load started on the next line completes.
            IsControlVisible = false;
            WriteLogActivity();
        }

        /// <summary>
        /// The constructor does not await this. RetrieveRecordFromDatabase catches its own
        /// exceptions, so the controls are shown and the total is updated even after a failed load.
        /// </summary>
        private async void WriteLogActivity()
        {
            await RetrieveRecordFromDatabase();
            IsControlVisible = true;
            UpdateTotalAmount();
        }

        private void UpdateTotalAmount()
        {
            // A null ExpenseBag, as left by an empty or failed first load, sums to 0m.
            var total = ExpenseBag?.Sum(item => item.Amount) ?? 0m;
            // "#,0.00" adds group separators and two decimals in the current culture. For example,
            // 1234.5 gives "$ 1,234.50" and 0 gives "$ 0.00", and the TotalAmount setter then adds
            // its prefix.
            TotalAmount = $"$ {String.Format("{0:#,0.00}", total)}";
        }

        /// <summary>
        /// This is public, so it can be awaited again to refresh. When records come back,
        /// ExpenseBag is replaced with a new collection instead of being appended to.
        /// </summary>
        public async Task RetrieveRecordFromDatabase()
        {
            try
            {
                PlatformStore phVenueStore = await AzureFileStore.GetInstance();
                var items = await phVenueStore.GetTransferHistory();
                // A null result fails the type test, so null and empty histories both take the
                // else branch.
                if (items is List<Expense> && items.Count > 0)
                {
                    ExpenseBag = new ObservableRangeCollection<ExpenseItem>();
                    // Sorting by Attime descending adds the latest record first, so it appears at
                    // the top.
                    items = items.OrderByDescending(lineItem => lineItem.Attime).ToList();

                    // Amount is copied into both Amount and ExpenseAmount. ImageSourcePicker
                    // chooses the image from ExpenseType.
                    foreach (Expense item in items)
                        ExpenseBag.Add(new ExpenseItem
                        {
                            Amount = item.Amount,
                            ExpenseID = item.ID,
                            FixNo = item.FixNo,
                            ExpenseDate = item.ExpenseDate,
                            ExpenseDescription = item.ExpenseDescription,
                            ExpenseType = item.ExpenseType,
                            ExpenseAmount = item.Amount,
                            CanDelete = item.CanDelete,
                            UniqueID = item.UniqueID,
                            DisplayIdentifier = item.DisplayIdentifier,
                            Platform = item.Platform,
                            RaffleState = item.RaffleState,
                            LoginID = item.LoginID,
                            Attime = item.Attime,
                            ImageSource = ImageSourcePicker.GetExpenseImage(item.ExpenseType)
                        });

                    NoRecordsFound = ExpenseBag.Count.Equals(0) || ExpenseBag == null;
                }
                else
                {
                    // ExpenseBag is left as it was, so a list loaded earlier stays bound while the
                    // empty-state flag is raised.
                    NoRecordsFound = true;
                }
            }
            catch (Exception exc)
            {
                // The alert is awaited first, so both log writes happen only after the alert task
                // completes.
                await AppHelpers.DisplayAlert("Unable to perform task", exc.Message);
                Debug.WriteLine($"ExpensesPageViewModel: {nameof(RetrieveRecordFromDatabase)}{exc.ToString()}");
                AppHelpers.WriteLog($"ExpensesPageViewModel: {nameof(RetrieveRecordFromDatabase)}{exc.ToString()}");
            }
        }
    }
}
