/*
 * Shows all stored expenses and opens ExpenseEntryPopup modally, either empty to add one or with
 * the expense that was tapped or passed to EditExpense. The list is reloaded from the database
 * each time the page appears, so edits made in the popup show on return.
 */
using LotteryBox.Models;
using LotteryBox.Views;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages.Finance
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExpensesPage : ContentPage
    {
        public ExpensesPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            await RefreshExpenses();
        }

        public void EditExpense(ExpenseItem item)
        {
            Navigation.PushModalAsync(new ExpenseEntryPopup(item));
        }

        private async Task RefreshExpenses()
        {
            // The view model is replaced on each refresh, while the list takes its items straight
            // from the database.
            BindingContext = new ViewModels.ExpensesPageViewModel();
            var val = await App.Database.GetExpenseItemsAsync();

            ExpensesListView.ItemsSource = val;

        }

        private void AddExpenseButton_Clicked(object sender, EventArgs e)
        {
            this.AddExpenseButton.IsEnabled = false;
            // The push is not awaited, so the button is re-enabled at once rather than after the
            // popup closes.
            Navigation.PushModalAsync(new ExpenseEntryPopup(), false);
            this.AddExpenseButton.IsEnabled = true;
        }

        private void ExpensesListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.CurrentSelection.FirstOrDefault() != null)
            {
                ExpenseItem item = e.CurrentSelection.FirstOrDefault() as ExpenseItem;

                ExpenseEntryPopup popup = new ExpenseEntryPopup(item);

                Navigation.PushModalAsync(popup, false);

                // Clearing the selection lets a second tap on the same expense raise
                // SelectionChanged again.
                ExpensesListView.SelectedItem = null;
            }

        }
    }
}
