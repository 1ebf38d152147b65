/*
 * Loads the stored pool with the given ID the first time the page appears and edits it through an
 * EditPoolPageViewModel. Save validates the pool and shows the first error in an alert; otherwise
 * it stores the edit with doEdit, announces the pool with PoolsPageViewModel.PoolSavedMessage and
 * closes the modal page.
 */
using System;
using System.Linq;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using LotteryBox.ViewModels.Pools;
using Xamarin.Forms;

namespace LotteryBox.Views
{
    /// <summary>
    /// Edits a stored pool: its name and its combination (the numbers its draws check, six joined by "-")
    /// </summary>
    public partial class EditPoolCombinationPage : ContentPage
    {
        readonly int _PoolId;

        public EditPoolCombinationPage(int poolId)
        {
            InitializeComponent();
            _PoolId = poolId;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // OnAppearing runs again each time the page comes back into view, so the null check
            // keeps the view model already loaded, and any edits in it, instead of loading the
            // pool again.
            if (BindingContext == null)
                BindingContext = new EditPoolPageViewModel((await App.Database.GetPoolItemDetails()).First(p => p.ID == _PoolId));
        }

        async void Save_Clicked(object sender, EventArgs e)
        {
            var viewModel = (EditPoolPageViewModel)BindingContext;
            viewModel.CurrentPoolItem.Validate();
            var error = viewModel.CurrentPoolItem.Errors.Values.SelectMany(m => m).FirstOrDefault()?.Message;
            if (error != null)
            {
                await DisplayAlert(Title, error, "OK");
                return;
            }

            await viewModel.doEdit();
            MessagingCenter.Send(viewModel.CurrentPoolItem, PoolsPageViewModel.PoolSavedMessage);
            await Navigation.PopModalAsync();
        }

        async void Cancel_Clicked(object sender, EventArgs e) => await Navigation.PopModalAsync();
    }
}
