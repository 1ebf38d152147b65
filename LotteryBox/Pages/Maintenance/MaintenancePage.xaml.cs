/*
 * Runs maintenance on a data type chosen from a picker. Appearing fills the picker with types from
 * the view model. The button loads data for the selected type, rebinds the result list, flags an
 * empty result and shows a done message.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MaintenancePage : ContentPage
    {
        public MaintenancePage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            var viewModel = (ViewModels.MaintenancePageViewModel)BindingContext;
            viewModel.PickerItemBag = await viewModel.GetTypes();
        }

        public async void OnButtonClicked(object sender, EventArgs e)
        {
            var viewModel = (ViewModels.MaintenancePageViewModel)BindingContext;
            var data = await viewModel.LoadData(viewModel.SelectedDataType);
            viewModel.PoolLineItemBag = new Helpers.ObservableRangeCollection<Models.HistoryItem>(data);
            // A load that returns zero items sets HasNoElements to true, and one or more items set
            // it to false.
            viewModel.HasNoElements = data.Count == 0;
            viewModel.Message = LotteryBox.Resources.AppResources.MaintenanceDone;
        }
    }
}
