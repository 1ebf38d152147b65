/*
 * Lists the stored custom range pools and lets the user delete one after confirming. The
 * constructor starts an empty range item and loads the pools. A deletion removes the pool's range
 * and pool item from the data store, records the item in PrevPool and reloads the list.
 */
using System;
using System.Collections.ObjectModel;

using LotteryBox.Models;
using Xamarin.Forms;
using LotteryBox.Data;
using LotteryBox.Helpers;
using LotteryBox.Data.Models;

namespace LotteryBox.ViewModels
{
    public partial class CustomQuickPickRangePageViewModel : ViewModelBase
    {
        private CustomRangeItem _CustomRangeItem;
        private ObservableCollection<IPoolItemDetail> _CustomRangeBag;
        private bool _IsControlVisible;
        private ObservableRangeCollection<string> _PickerItemBagMin;

        public ObservableCollection<IPoolItemDetail> CustomRangeBag
        {
            get { return _CustomRangeBag; }
            set { SetProperty(ref _CustomRangeBag, value); }
        }

        public CustomRangeItem CustomRangeItem
        {
            get { return _CustomRangeItem; }
            set { SetProperty(ref _CustomRangeItem, value); }
        }

        public bool IsControlVisible
        {
            set { SetProperty(ref _IsControlVisible, value); }
        }


        public ObservableRangeCollection<string> PickerItemBagMin
        {
            set { SetProperty(ref _PickerItemBagMin, value); }
        }

        public CustomQuickPickRangePageViewModel()
        {
            CustomRangeItem = new CustomRangeItem();
            PopulateAllCustomRangePools();
        }

        /// <summary>
        /// Nothing happens on Cancel. The game rule and data type are looked up before anything is
        /// deleted, since both are found from the item's own fields. The list is reloaded before
        /// the data type is removed, and that last step is skipped when no data type matches
        /// CreationKeyBasket.
        /// </summary>
        public async void DeleteCustomRange(PoolItemDetail item)
        {
            var isConfirmed = await Page.DisplayAlert("Confirmation", "Are you sure you want to Delete this pool?", "Ok", "Cancel");
            if (isConfirmed)
            {
                var store = await HelperMethods.GetDataStore();
                var gameRule = await store.GetGameRuleAsync(item.GameRule.UUID);
                var dataType = await store.GetDataTypeAsync(item.CreationKeyBasket);
                await store.DeleteRangeAsync(gameRule, item.ID);
                await store.DeletePoolItemAsync(item.ID, gameRule.ID, item.CreatedBy);
                PrevPool = item;
                PopulateAllCustomRangePools();
                if (dataType != null)
                    await store.DeleteDataTypeAsync(dataType);
            }
        }

    }
}
