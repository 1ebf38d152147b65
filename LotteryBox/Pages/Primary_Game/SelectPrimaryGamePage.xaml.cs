/*
 * Lists primary games. A tapped row is handed to the view model's SelectGame, and first-time
 * loading is passed to the view model when the page appears.
 */
using LotteryBox.Data;
using LotteryBox.Utilities;
using LotteryBox.ViewModels.Primary_Game;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LotteryBox.Data.Models;
using Xamarin.Essentials;
namespace LotteryBox.Pages.Primary_Game
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class SelectPrimaryGamePage : ContentPage
    {
        public SelectPrimaryGamePage()
        {
            InitializeComponent();
        }


        /// <summary>
        /// e.Item is cast directly, so a row whose item is not a PrimaryGameItem throws
        /// InvalidCastException instead of being ignored.
        /// </summary>
        void VehiclesListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((SelectPrimaryGamePageViewModel)BindingContext).SelectGame((Models.PrimaryGameItem)e.Item);
        }


        #region * * *  Overrides  * * *

        protected override void OnAppearing()
        {
            // Loading runs only while the view model reports uninitialized.
            if ((BindingContext as SelectPrimaryGamePageViewModel)?.IsInitialized == false)
            {
                ((SelectPrimaryGamePageViewModel)BindingContext).OnAppearing();
            }
            base.OnAppearing();
        }

        #endregion
    }
}
