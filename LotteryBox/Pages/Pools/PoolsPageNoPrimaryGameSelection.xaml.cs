/*
 * Shows the same pool list view model as PoolsPage, but the constructor also passes a game name.
 * It attaches no item-selection handler, so tapping a pool here does nothing in code-behind.
 */
using LotteryBox.Data;
using LotteryBox.Data.Enums;
using LotteryBox.Models;
using LotteryBox.Utilities;
using LotteryBox.ViewModels.Pools;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PoolsPageNoPrimaryGameSelection : ContentPage
    {
        public PoolsPageNoPrimaryGameSelection(bool activePools, bool needsClose, string gameName, GameType gameType = GameType.None)
        {
            InitializeComponent();
            BindingContext = new PoolsPageViewModel(Navigation, gameName, gameType, needsClose);

            if (activePools)
            {
                Titlebar.Title = "Active Pools";
            }
            else
            {
                Titlebar.Title = "Pool Status";

            }
        }

        #region * * *  Overrides  * * *


        protected override void OnAppearing()
        {
            // The view model's OnAppearing runs only while it reports uninitialized. A missing or
            // foreign binding context makes the comparison false, so nothing runs.
            if ((BindingContext as PoolsPageViewModel)?.IsInitialized == false)
            {
                ((PoolsPageViewModel)BindingContext).OnAppearing();
            }
            base.OnAppearing();
        }


        #endregion
    }
}
