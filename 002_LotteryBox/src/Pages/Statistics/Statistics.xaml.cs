using System;
using Xamarin.Forms;
using System.Threading.Tasks;
using LotteryBox.Translations;
using LotteryBox.ViewModels;
using Syncfusion.SfChart.XForms;
using LotteryBox.IContracts;
using FormsToolkit;

namespace LotteryBox.Pages
{
    public class SfChartExt : SfChart
    {
        public SfChartExt() : base()
        {
        }
    }

    public partial class Statistics : ContentPage, IStatistics
    {
        public Statistics()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            this.SetAppTheme(AppThemeHelper.CurrentTheme);

            BindingContext = new StatisticsViewModel();
        }

        void ShowTicket(object sender, EventArgs args)
        {
            Task.Run(() => Device.InvokeOnMainThreadAsync(async () =>
            {
                await Navigation.PopModalAsync();
            }));
            MessagingCenter.Send(new SwitchTabsMessage(mTabIndex: 2), SwitchTabsMessage.Name);
        }
    }
}
