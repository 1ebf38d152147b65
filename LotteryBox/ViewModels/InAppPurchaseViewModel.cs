/*
 * Drives an accordion list of in-app products: after a tap at most one item's IsExpanded is true,
 * and tapping the open item again closes it. The constructor orders the bag by Level and sets
 * NotHasElements once from its count, so later changes to the bag do not update that flag.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Linq;
using Xamarin.Forms;
using System.Windows.Input;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using Plugin.InAppBilling;
using Plugin.InAppBilling.Abstractions;
using LotteryBox.IAP;
using System.Net.Http;
using LotteryBox.Models;

namespace LotteryBox.ViewModels
{
    public class InAppPurchaseViewModel : ViewModelBase
    {
        private bool _NotHasElements;
        public bool NotHasElements
        {
            get { return _NotHasElements; }
            set { SetProperty(ref _NotHasElements, value, "NotHasElements"); }
        }

        private INavigation _Navigation;
        private ObservableCollection<InAppProduct> _IAPItemBag = new ObservableCollection<InAppProduct>();
        public ObservableCollection<InAppProduct> IAPItemBag
        {
            get { return _IAPItemBag; }
            set { SetProperty(ref _IAPItemBag, value, "IAPItemBag"); }
        }

        public InAppPurchaseViewModel(INavigation Navigation)
        {
            _Navigation = Navigation;

            this.IAPItemBag = new ObservableCollection<InAppProduct>(this.IAPItemBag.OrderBy(x => x.Level).ToList());
            // True only when the bag has no items.
            this.NotHasElements = (this.IAPItemBag.Count > 0) ? false : true;
        }

        ObservableCollection<LotteryBox.IAP.InAppProduct> _sortedItems;

        public ICommand DescriptionCommand { get { return descriptionCommand ?? (descriptionCommand = new Command<InAppProduct>(OnDescriptionTapped)); } }
        ICommand descriptionCommand;
        async void OnDescriptionTapped(InAppProduct r)
        {
            // Builds a Level-descending snapshot (ascending order, then reversed), so items are
            // visited highest Level first. The loop changes the items taken from IAPItemBag.
            this._sortedItems = new ObservableCollection<InAppProduct>(this.IAPItemBag
                                                                        .OrderBy(x => x.Level).Reverse().ToList());

            foreach (var item in this._sortedItems)
            {
                // Each item's update runs on the thread pool and is awaited before the next
                // starts, so updates happen one at a time in snapshot order.
                await Task.Run(async () =>
                {
                    if (item.Id == r.Id)
                    {
                        // Toggles the tapped item, so closed becomes open and open becomes closed;
                        // every other item is forced closed.
                        item.IsExpanded = !item.IsExpanded;
                    }
                    else
                    {
                        item.IsExpanded = false;
                    }
                });
            }
        }
    }
}
