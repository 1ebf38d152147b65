/*
 * Wraps a copy of an existing pool entry so it can be edited and saved back through the shared
 * store. The constructor copies the entry's fields into a new editable PoolItem, ParentListId
 * writes through to that copy's ListId, and doEdit passes the copy to the store's AddPoolItem.
 */
using LotteryBox.Data;
using LotteryBox.DataServices;
using LotteryBox.Helpers;
using LotteryBox.IContracts;
using LotteryBox.Models;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    public class EditPoolPageViewModel : ViewModelBase
    {
        PoolItem _CurrentPoolItem;
        int _ParentListId;

        public int ParentListId

        {
            get
            {
                return _ParentListId;
            }

            set
            {
                _ParentListId = value;
                // Keeps the copy's ListId in step. Assign this after construction, because the
                // constructor reads ParentListId while it is still 0.
                _CurrentPoolItem.ListId = value;
            }
        }

        public PoolItem CurrentPoolItem
        {
            get
            {
                return _CurrentPoolItem;
            }

            set
            {
                // A null value fails the type test and is ignored, so the copy that doEdit saves
                // is never replaced with null.
                if(value is PoolItem){
                _CurrentPoolItem = value;
                onPropertyChanged();
                    }
            }
        }

        public EditPoolPageViewModel(PoolItemDetail pool)
        {
            _CurrentPoolItem = new PoolItem { CanEdit = true, PoolID = pool.Entry.PoolID, DateCreated = pool.Entry.DateCreated, Message = pool.Entry.Message, ListId = ParentListId, PoolName = pool.Entry.PoolName, Numbers = pool.Entry.Numbers };
        }

        public async Task doEdit()
        {
            PlatformStore _cStore = await AzureFileStore.GetInstance();
            await _cStore.AddPoolItem(_CurrentPoolItem);
        }
    }
}
