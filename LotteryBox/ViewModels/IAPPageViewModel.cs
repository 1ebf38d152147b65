/*
 * Backs a product-selection page. It holds in-app products in an observable bag, tracks one
 * selected product and mirrors that choice into each item's IsSelected flag. Tapping a product's
 * description selects it, refreshes the flags and awaits AddSubscription with its title. The
 * subscribe command awaits AddSubscription for the current selection.
 */
using System;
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
    public partial class IAPPageViewModel : ViewModelBase
    {
        private INavigation _Navigation;
        private Helpers.ObservableRangeCollection<InAppProduct> _IAPItemBag = new Helpers.ObservableRangeCollection<InAppProduct>();
        private InAppProduct _SelectedProduct;

        private bool _IsIAPBusy;
        public bool IsIAPBusy
        {
            get { return _IsIAPBusy; }
            set { SetProperty(ref _IsIAPBusy, value, "IsIAPBusy"); }
        }

        private bool _CanShowControls;
        public bool CanShowControls
        {
            get { return _CanShowControls; }
            set { SetProperty(ref _CanShowControls, value, "CanShowControls"); }
        }

        public InAppProduct SelectedProduct
        {
            get { return _SelectedProduct; }
            set { SetProperty(ref _SelectedProduct, value, "SelectedProduct"); }
        }

        public Helpers.ObservableRangeCollection<InAppProduct> IAPItemBag
        {
            get { return _IAPItemBag; }
            set { SetProperty(ref _IAPItemBag, value); }
        }

        public IAPPageViewModel(INavigation Navigation)
        {
            _Navigation = Navigation;

            // Replaces the bag with a new collection of its current items in ascending Level
            // order, so the property setter raises a change notification for the new instance.
            this.IAPItemBag = new Helpers.ObservableRangeCollection<InAppProduct>(this.IAPItemBag.OrderBy(x => x.Level).ToList());
        }

        public void UpdateProductSelection()
        {
            // This takes two passes. Every item whose Id equals the selected one (all of them, if
            // Ids repeat) gets IsSelected true, and every other item gets false. SelectedProduct
            // must be non-null or this throws.
            this.IAPItemBag.Select(x => x).Where(x => x.Id == this.SelectedProduct.Id).ToList().ForEach(x => x.IsSelected = true);
            this.IAPItemBag.Select(x => x).Where(x => x.Id != this.SelectedProduct.Id).ToList().ForEach(x => x.IsSelected = false);
        }
        
        public ICommand DescriptionCommand { get { return descriptionCommand ?? (descriptionCommand = new Command<InAppProduct>(OnDescriptionTapped)); } }
        ICommand descriptionCommand;
        async void OnDescriptionTapped(InAppProduct r)
        {
            // Re-tapping the already selected product does nothing. SelectedProduct must already
            // be set, since its Id is read before the tapped product is assigned.
            if (SelectedProduct.Id != r.Id)
            {
                SelectedProduct = r;
                UpdateProductSelection();
                await AddSubscription(SelectedProduct.Title);
            }
        }
        
        public ICommand SubscribeCommand { get { return subscribeCommand ?? (subscribeCommand = new Command(OnSubscribe)); } }
        ICommand subscribeCommand;
        async void OnSubscribe()
        {
            // Uses whatever product is selected now; with none selected, reading Title throws
            // inside this async void handler.
            await AddSubscription(SelectedProduct.Title);
        }

    }
}
