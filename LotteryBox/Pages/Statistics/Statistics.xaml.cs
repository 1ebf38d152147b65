/*
 * Defines an SfChart subclass with only a default constructor, and a statistics page. Each time
 * the page appears, it creates a StatisticsViewModel and passes itself as IStatistics. The view
 * model can then call back into the table builders, which keep only draws of App.GameType, count
 * how often each number occurs and put the counts into the view model's DataPointBag, the most
 * frequent first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using LotteryBox.Models;
using Xamarin.Forms;
using System.Threading.Tasks;
using LotteryBox.Translations;
using LotteryBox.ViewModels;
using Syncfusion.SfChart.XForms;
using LotteryBox.IContracts;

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

            // A new view model on each appearance, holding this page so it can call the frequency
            // builders.
            BindingContext = new StatisticsViewModel(this);
        }

        void ShowTicket(object sender, EventArgs args)
        {
            // The modal pop is queued on the main thread and not awaited, so the tab-switch
            // message below can be sent before the pop finishes.
            Task.Run(() => Device.InvokeOnMainThreadAsync(async () =>
            {
                await Navigation.PopModalAsync();
            }));
            MessagingCenter.Send(new SwitchTabsMessage(mTabIndex: 2), SwitchTabsMessage.Name);
        }

        /// <summary>
        /// Runs the view model's command with a null parameter.
        /// </summary>
        void OnDataTypeChanged(object sender, EventArgs args) => ((StatisticsViewModel)BindingContext).SelectedProviderChanged.Execute(null);

        /// <summary>
        /// Numbers are split on single spaces, and each token must parse as an int. For example,
        /// draws "5 12" and "5 30" give 5 twice and 12 and 30 once each, ordered 5, 12, 30.
        /// </summary>
        public Task BuildNumberFrequencyTable(DataTable dt, List<HistoryItem> draws) =>
            BuildFrequencyTable(draws.Where(d => d.LotteryType == App.GameType).SelectMany(d => d.Numbers.Split(' ')));

        /// <summary>
        /// Draws with an empty or null PowerBall are skipped, so only drawn multipliers are
        /// counted.
        /// </summary>
        public Task BuildMultiplierFrequencyTable(DataTable dt, List<HistoryItem> draws) =>
            BuildFrequencyTable(draws.Where(d => d.LotteryType == App.GameType && !string.IsNullOrEmpty(d.PowerBall)).Select(d => d.PowerBall));

        /// <summary>How often each number was drawn, the most frequent first</summary>
        Task BuildFrequencyTable(IEnumerable<string> numbers)
        {
            ((StatisticsViewModel)BindingContext).DataPointBag = new ObservableCollection<DataPoint>(numbers
                .GroupBy(n => int.Parse(n))
                .Select(g => new DataPoint { NumberInt = g.Key, Number = g.Key.ToString(), Occurences = g.Count() })
                .OrderByDescending(p => p.Occurences).ThenBy(p => p.NumberInt));
            // The table is filled synchronously, so the returned task has already completed.
            return Task.CompletedTask;
        }
    }
}
