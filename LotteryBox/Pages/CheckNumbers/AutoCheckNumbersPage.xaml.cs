/*
 * Runs a Powerball number check as soon as the page shows. The constructor binds a check-numbers
 * view model set to the Powerball rule, and each appearance executes its auto-check command.
 */
using LotteryBox.Data.Enums;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutoCheckNumbersPage : ContentPage
    {
        public bool CanCheck
        {
            set
            {
            }
        }

        public GameType GameType
        {
            set
            {
            }
        }

        public AutoCheckNumbersPage(bool needsCloseButton)
        {
            InitializeComponent();
            BindingContext = new CheckNumbersViewModel(new PurchaseItem { GameName = Constants.cPowerballName }) { GameRule = CheckNumbersViewModel.PowerballRule() };
        }

        /// <summary>
        /// The auto-check runs on every appearance, so coming back to the page checks again.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            ((CheckNumbersViewModel)BindingContext).AutoCheckCommand.Execute(null);
        }
    }
}
