/*
 * Serves as the form for creating a pool or editing a stored one, chosen by PageType. Create
 * starts from a cleared PoolItem with the given game type, Historic here and Simulation for
 * CreateSimulated5090Page. Save validates the pool and, only for Create, rejects a name already
 * stored for the same game type. It then saves through the edit view model or the database,
 * announces the pool with PoolSavedMessage and closes the modal page.
 */
using System;
using System.Linq;
using LotteryBox.Data.Enums;
using LotteryBox.Models;
using LotteryBox.Resources;
using LotteryBox.ViewModels;
using LotteryBox.ViewModels.Pools;
using Xamarin.Forms;

namespace LotteryBox.Views.Pages
{
    /// <summary>
    /// The pool form: creates a pool (CreatePoolViewModel) or edits a stored one (EditPoolPageViewModel)
    /// </summary>
    public partial class CreateHistoricalPoolPage : ContentPage
    {
        readonly PageType _PageType;
        readonly PoolItem _PoolItem;

        public CreateHistoricalPoolPage(PageType pageType, PoolItemDetail pool = null)
            : this(pageType, pool, GameType.Historic)
        {
        }

        protected CreateHistoricalPoolPage(PageType pageType, PoolItemDetail pool, GameType gameType)
        {
            InitializeComponent();
            // AddCustomGames is not awaited, so the constructor returns before the custom games
            // are added to the Game picker; it must come after InitializeComponent, which creates
            // that picker.
            AddCustomGames();
            _PageType = pageType;
            if (pageType == PageType.Edit)
            {
                var viewModel = new EditPoolPageViewModel(pool);
                // _PoolItem is the view model's own item, so the validation in Save and the
                // message it sends act on the pool being edited.
                _PoolItem = viewModel.CurrentPoolItem;
                BindingContext = viewModel;
                Title = AppResources.Pool + ": " + pool.Name;
            }
            else
            {
                _PoolItem = new PoolItem();
                _PoolItem.Clear();
                _PoolItem.GameType = (int)gameType;
                BindingContext = new CreatePoolViewModel(gameType) { CurrentPoolItem = _PoolItem };
            }
        }

        /// <summary>The Game picker also offers the custom games that the store holds</summary>
        async void AddCustomGames()
        {
            foreach (var game in await App.Database.GetCustomGameItemsAsync())
                Game.Items.Add(game.GameName);
        }

        async void Save_Clicked(object sender, EventArgs e)
        {
            _PoolItem.Validate();
            var error = _PoolItem.Errors.Values.SelectMany(m => m).FirstOrDefault()?.Message;
            // The duplicate-name lookup runs only when validation found no error, so a validation
            // error is shown ahead of it.
            if (error == null && _PageType == PageType.Create && await App.Database.GetPool(_PoolItem.Name, _PoolItem.GameType) != null)
                error = AppResources.DuplicatePoolNameMessage;
            if (error != null)
            {
                await DisplayAlert(Title, error, "OK");
                return;
            }

            // The save path is chosen by the BindingContext's type, which the constructor set from
            // the page type.
            if (BindingContext is EditPoolPageViewModel editViewModel)
                await editViewModel.doEdit();
            else
                await App.Database.AddPoolItem(_PoolItem);

            MessagingCenter.Send(_PoolItem, PoolsPageViewModel.PoolSavedMessage);
            await Navigation.PopModalAsync();
        }

        async void Cancel_Clicked(object sender, EventArgs e) => await Navigation.PopModalAsync();
    }
}
