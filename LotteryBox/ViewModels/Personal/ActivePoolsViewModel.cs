/*
 * Loads the user's active pools from the platform store and appends them to a bindable range
 * collection. Each pool is appended on its own, with its member count already filled in.
 * PrefetchData fetches the list. When the list is empty, it sets the no-records flag and the
 * default message and stops. Otherwise, for each pool, it runs GetActivePoolsDetails through
 * Task.Run and awaits it before moving to the next pool, so pools are appended in list order. The
 * public properties are write-only and exist so that setting them raises change notifications.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.Data.Enums;
using LotteryBox.Models;

namespace LotteryBox.ViewModels
{
    public class ActivePoolsViewModel : ViewModelBase
    {
        INavigation _Navigation;
        private bool _NoRecordsFound;
        private string _Message;
        private ObservableRangeCollection<ActivePoolInfo> _ActivePoolsBag;

        /// <summary>
        /// Contains all user's active pool
        /// </summary>
        public ObservableRangeCollection<ActivePoolInfo> ActivePoolsBag { set { _ActivePoolsBag = value; OnPropertyChanged(); } }
        public bool NoRecordsFound { set { _NoRecordsFound = value; OnPropertyChanged(); } }
        public string Message { set { _Message = value; OnPropertyChanged(); } }

        public ActivePoolsViewModel(INavigation Navigation)
            : base()
        {
            _Navigation = Navigation;
        }

        async Task PrefetchData()
        {
            PlatformStore platformStore = await StoreService.GetInstance();

            var list = await platformStore.GetActivePools();

            if (!list.Any())
            {
                NoRecordsFound = true;
                Message = DefaultMessage;
                return;
            }

            // Awaiting inside the loop runs the pools one after another: a pool's member count is
            // fetched and the pool is added before the next pool starts.
            foreach (var activePoolInfo in list)
                await Task.Run(()=>GetActivePoolsDetails(activePoolInfo));
        }

        async Task GetActivePoolsDetails(ActivePoolInfo activePoolInfo)
        {
            PlatformStore platformStore = await StoreService.GetInstance();

            activePoolInfo.Members = await platformStore.GetTotalPoolMember(activePoolInfo.Id);

            // Each pool is wrapped in a one-item list, so the bag grows one row per completed
            // pool.
            InitializeViewData(new List<ActivePoolInfo> { activePoolInfo });
        }


        /// <summary>
        /// Initialize form view
        /// </summary>
        void InitializeViewData(List<ActivePoolInfo> viewCache)
        {
            if (!viewCache.Any())
                return;

            // Items are added to the backing collection itself rather than replacing it, so the
            // same collection instance keeps raising its own change notifications.
            _ActivePoolsBag.AddRange(viewCache);
        }

    }
}
