/*
 * Quick pick page whose lines live in the view model's QuickPickItemBag. It reads that bag through
 * the QuickPickList property and can remove one line from it.
 */
using LotteryBox.Data;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.ViewModels.Lottery;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CombinationQuickPickPage : ContentPage
    {
        #region * * *  Constructors  * * *
        public CombinationQuickPickPage()
        {
            InitializeComponent();
        }
        #endregion
        #region * * *  Methods  * * *

        public void DeleteFromQuickPickBar(QuickPickItem item)
        {
            // IndexOf searches a ToList snapshot, using the item's equality. A line that is not in
            // the bag gives -1, and the call then changes nothing.
            int index = QuickPickList.ToList().IndexOf(item);
            if (index != -1)
            {
                QuickPickList.RemoveAt(index);
            }
        }
        #endregion

        #region * * *  Overrides  * * *
        protected override void OnAppearing()
        {
            // A non-matching or missing binding context skips loading.
            if ((BindingContext as QuickPickPageViewModel)?.IsInitialized == false)
            {
                ((QuickPickPageViewModel)BindingContext).OnAppearing();
            }
            base.OnAppearing();
        }
        #endregion


        /// <summary>The quick pick lines the page shows</summary>
        ObservableRangeCollection<QuickPickItem> QuickPickList => ((QuickPickPageViewModel)BindingContext).QuickPickItemBag;
    }
}
