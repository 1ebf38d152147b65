/*
 * Provides live Powerball results for binding. It takes them from the shared cache in
 * Status.Instance.PowerballStore when the cache has any, and otherwise fetches and parses an XML
 * feed. HasErrors tells the view whether that fetch failed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Generics;
using LotteryBox.Data.Models;
using LotteryBox.Data.Services;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Resources;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    public class PowerballResultsViewModel : ViewModelBase
    {
        #region Fields
        bool _HasErrors;
        ObservableCollection<HistoryItem> _LiveResultsLineItemBag;
        #endregion

        #region Properties
        public bool HasErrors
        {
            get { return _HasErrors; }
            set { _HasErrors = value; OnPropertyChanged(); }
        }
        public ObservableCollection<HistoryItem> LiveResultsLineItemBag
        {
            get { return _LiveResultsLineItemBag; }
            set { _LiveResultsLineItemBag = value; OnPropertyChanged(); }
        }
        #endregion
        #region Constructor

        /// <summary>
        /// The binding context is the cached results list itself, while the bag starts empty and is
        /// filled by LoadResultsAsync.
        /// </summary>
        public PowerballResultsViewModel()
        {
            _LiveResultsLineItemBag = new ObservableCollection<HistoryItem>();
            BindingContext = Status.Instance.PowerballStore.LiveResultsData;
        }
        #endregion

        #region Mehods

        public async Task LoadResultsAsync()
        {
            var powerballData = new List<HistoryItem>();

            // A non-empty cache is used as it is and no request is made. HasErrors keeps its
            // current value on this path.
            if (Status.Instance.PowerballStore.LiveResultsData.Count > 0)
            {
                powerballData = Status.Instance.PowerballStore.LiveResultsData;
                LiveResultsLineItemBag.AddRange(powerballData);
            }
            else
            {
                // Fetched results are only added to the bag; nothing here writes them back to the
                // cache.
                var client = new HttpClient();
                try
                {
                    // ConfigureAwait(true) resumes on the captured context, so the bag updates
                    // below run there. GetAsync does not throw for an error status code, so such a
                    // response body is still parsed.
                    var response = await client.GetAsync("http://api.draws.example/api/results/powerball/4").ConfigureAwait(true);
                    using (var responseContent = response.Content)
                    {
                        var inputStream = await responseContent.ReadAsStreamAsync().ConfigureAwait(true);
                        var xmlDataStore = new XmlDataStore(inputStream, false);
                        var splitKeys = new KeyTree("<id>", "</id>");

                        // Only the first group of the property tree is read. Each entry must be an
                        // XmlPoolCombination, or the cast throws and the whole load is reported as
                        // an error.
                        var raw = xmlDataStore.GetPropertyTree(splitKeys, true);

                        foreach (var item in raw[0])
                        {
                            var convert = (XmlPoolCombination)item;

                            var lineItem = new HistoryItem
                            {
                                BonusNumber = convert.PowerballNumber.ToString(),
                                GameDate = convert.GameDate,
                                GameId = convert.GameId,
                                GameName = convert.GameName,
                                Position = CombinationItem.GetPositionValue(convert.ClaimPosition),
                                Combination = convert.PureCombinationStringA,
                                PowerPlayMultiplier = convert.PowerPlayMultiplier.ToString(),
                                Source = FileSource.GetFileSourceType(convert.FileSource),
                                TierDivisionValues = Division.ClassFromRawResults(convert.TierDivisionValues),
                                GameSummary = convert.GameSummary
                            };
                            powerballData.Add(lineItem);
                        }

                        // Items are added in one batch after the loop, so a failure partway
                        // through leaves the bag unchanged.
                        LiveResultsLineItemBag.AddRange(powerballData);
                        HasErrors = false;
                    }
                }
                catch (Exception e)
                {
                    // Any failure in the request, parsing or mapping is written to the console and
                    // reaches the view only through HasErrors.
                    Console.WriteLine("\r\nException Caught!");
                    Console.WriteLine("Message :{0} ", e.Message);
                    HasErrors = true;
                }
            }
        }
        #endregion
    }
}
