/*
 * Loads purchase history for the current game from the local database, choosing the source by
 * platform store: Google purchases, Amazon purchases, or both combined for any other store.
 * GetTypes returns the purchase names for the picker and fills the pool-Id-to-title map, which
 * LoadData reads for every row, so GetTypes must finish before LoadData. As side effects, LoadData
 * sets the combination count, the joined pool-name summary and the completion image. It then
 * returns one HistoryItem per purchase of the chosen type.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using LotteryBox.Data;
using LotteryBox.Data.Models;
using System.Linq;
using System.Collections.Generic;
using LotteryBox.Models;

namespace LotteryBox.ViewModels
{
    public class MaintenancePageViewModel : ViewModelBase
    {
        private string _PoolCombinations;
        public string PoolCombinations
        {
            get { return _PoolCombinations; }
            set { SetProperty(ref _PoolCombinations, value, "PoolCombinations"); }
        }

        /// <summary>
        /// Nullable; LoadData sets it from the first purchase's NumCombo.
        /// </summary>
        private int? _CombinationCount;
        public int? CombinationCount
        {
            get { return _CombinationCount; }
            set { SetProperty(ref _CombinationCount, value, "CombinationCount"); }
        }

        private List<string> _PickerItemBag;
        /// <summary>
        /// Maps pool Id to title. It is null until GetTypes runs and is read by every LoadData row.
        /// </summary>
        private Dictionary<int, string> _PoolIds;
        private string _SelectedDataType;

        public string SelectedDataType
        {
            get { return _SelectedDataType; }
            set { SetProperty(ref _SelectedDataType, value, "SelectedDataType"); }
        }

        public List<string> PickerItemBag
        {
            get { return _PickerItemBag; }
            set { SetProperty(ref _PickerItemBag, value, "PickerItemBag"); }
        }

        private string _CompletionImageSource;
        private bool _HasNoElements;
        private string _CollectionCount;
        private bool _IsShowControls;
        private Helpers.ObservableRangeCollection<HistoryItem> _PoolLineItemBag;
        private string _Message = string.Empty;

        public Helpers.ObservableRangeCollection<Models.HistoryItem> PoolLineItemBag
        {
            get { return _PoolLineItemBag; }
            set { SetProperty(ref _PoolLineItemBag, value, "PoolLineItemBag"); }
        }

        public bool HasNoElements
        {
            get { return _HasNoElements; }
            set { SetProperty(ref _HasNoElements, value, "HasNoElements"); }
        }

        public bool IsShowControls
        {
            get { return _IsShowControls; }
            set { SetProperty(ref _IsShowControls, value, "IsShowControls"); }
        }

        public string CollectionCount
        {
            get { return _CollectionCount; }
            set { SetProperty(ref _CollectionCount, value, "CollectionCount"); }
        }

        public string Message
        {
            get { return _Message; }
            set { SetProperty(ref _Message, value, "Message"); }
        }

        public string CompletionImageSource
        {
            get { return _CompletionImageSource; }
            set { SetProperty(ref _CompletionImageSource, value, "CompletionImageSource"); }
        }

        public MaintenancePageViewModel()
        {
        }

        /// <summary>
        /// Returns purchase names in database order, and duplicate names are kept. In the combined
        /// case, Google names come first and the others follow.
        /// </summary>
        public async Task<List<string>> GetTypes()
        {
            List<string> data = new List<string>();
            PlatformStore store = await Datastore.GetCurrentPlatformStore();

            switch (store)
            {
                case PlatformStore.Google:
                    data = (await App.Database.GetGooglePurchases())
                                                    .Select(v => v.Name).ToList();
                    break;
                case PlatformStore.Amazon:
                    data = (await App.Database.GetPurchases())
                                                    .Select(v => v.Name).ToList();
                    break;
                default:
                    data = (await App.Database.GetGooglePurchases())
                                    .Select(v => v.Name)
                                    .Concat(
                                        (await App.Database.GetPurchases()).Select(v => v.Name)
                                    )
                                    .ToList();
                    break;
            }

            // Built after the names are read. ToDictionary throws if two pools share an Id; the
            // map is then not replaced and the exception propagates.
            this._PoolIds = (await App.Database.GetPools())
                                        .ToDictionary(v => v.Id, j => j.Title);
            
            return data;
        }

        public async Task<List<HistoryItem>> LoadData(string type)
        {
            var data = new List<HistoryItem>();
            PlatformStore store = await Datastore.GetCurrentPlatformStore();
            // The game Id and title both filter the purchases and become each row's GameName.
            var gameInfo = (await Datastore.GetCurrentGameAndId());

            switch (store)
            {
                case PlatformStore.Google:
                    var googlepurchs = (await App.Database.GetGooglePurchases());
                    // These values come from the first purchase overall, not from the filtered
                    // game rows. With no purchases, FirstOrDefault yields the element type's
                    // default.
                    this.CombinationCount = googlepurchs.Select(v => v.NumCombo).FirstOrDefault();
                    // Keeps the text after the last '|' of each pool name and joins the results.
                    // For example, "Daily|Pool 3" and "Weekly" give "Pool 3, Weekly"; a name
                    // without '|' is kept whole.
                    this.PoolCombinations = string.Join(", ", googlepurchs.Select(v => v.PoolName.Split('|').LastOrDefault()));

                    foreach (var purchase in await App.Database.GetGooglePurchasesForGame(
                                                                gameInfo.Id,
                                                                gameInfo.Title,
                                                                type))
                    {
                        // NumberCount is the character count of the joined PoolCombinations
                        // string, so "Pool 3, Weekly" gives 14 on every row. Unknown pool Ids get
                        // the fallback title instead of throwing. DateTime.Parse uses the current
                        // culture and throws on a timestamp it cannot read; the parsed date is
                        // reformatted as yyyy-MM-dd.
                        data.Add(new Models.HistoryItem
                        {
                            Id = purchase.Id,
                            NumberCombos = purchase.NumCombo,
                            NumberCount = PoolCombinations.Count(),
                            PoolDescription = _PoolIds.ContainsKey(purchase.PoolId) ?
                                                _PoolIds[purchase.PoolId] : "Unknown Pool",
                            GameName = gameInfo.Title,
                            StateDescription = "Google",
                            PurchaseDate = DateTime.Parse(purchase.Timestamp).ToString("yyyy-MM-dd"),
                            IsVisible = false,
                            IsExpanded = false,
                        });
                    }
                    // Gives g_complete.png when at least one row was loaded, otherwise g_none.png.
                    this.CompletionImageSource = $"g_{((data.Count > 0) ? "complete" : "none")}.png";
                    break;
                case PlatformStore.Amazon:
                    // Same steps as the Google branch, using GetPurchases and GetPurchasesForGame.
                    var amazonpurchs = (await App.Database.GetPurchases());
                    this.CombinationCount = amazonpurchs.Select(v => v.NumCombo).FirstOrDefault();
                    this.PoolCombinations = string.Join(", ", amazonpurchs.Select(v => v.PoolName.Split('|').LastOrDefault()));

                    foreach (var purchase in await App.Database.GetPurchasesForGame(
                                                                gameInfo.Id,
                                                                gameInfo.Title,
                                                                type))
                    {
                        data.Add(new Models.HistoryItem
                        {
                            Id = purchase.Id,
                            NumberCombos = purchase.NumCombo,
                            NumberCount = PoolCombinations.Count(),
                            PoolDescription = _PoolIds.ContainsKey(purchase.PoolId) ?
                                                _PoolIds[purchase.PoolId] : "Unknown Pool",
                            GameName = gameInfo.Title,
                            StateDescription = "Amazon",
                            PurchaseDate = DateTime.Parse(purchase.Timestamp).ToString("yyyy-MM-dd"),
                            IsVisible = false,
                            IsExpanded = false,
                        });
                    }
                    // Gives a_complete.png or a_none.png by the same row test.
                    this.CompletionImageSource = $"a_{((data.Count > 0) ? "complete" : "none")}.png";
                    break;
                default:
                    // Projects both lists to the same anonymous shape so they can be concatenated.
                    // The query is deferred, so each of the next two lines enumerates it again
                    // over the already loaded lists.
                    var purchs = (await App.Database.GetGooglePurchases())
                                    .Select(v => new { v.NumCombo, v.PoolName })
                                    .Concat(
                                        (await App.Database.GetPurchases()).Select(v => new { v.NumCombo, v.PoolName })
                                    );
                    this.CombinationCount = purchs.Select(v => v.NumCombo).FirstOrDefault();
                    this.PoolCombinations = string.Join(", ", purchs.Select(v => v.PoolName.Split('|').LastOrDefault()));

                    // Google rows come first, then the others. Every row here is labelled Google,
                    // and the image below uses the g_ prefix.
                    foreach (var purchase in (await App.Database.GetGooglePurchasesForGame(
                                                                gameInfo.Id,
                                                                gameInfo.Title,
                                                                type))
                                                .Concat(
                                                    await App.Database.GetPurchasesForGame(
                                                                gameInfo.Id,
                                                                gameInfo.Title,
                                                                type)
                                                ))
                    {
                        data.Add(new Models.HistoryItem
                        {
                            Id = purchase.Id,
                            NumberCombos = purchase.NumCombo,
                            NumberCount = PoolCombinations.Count(),
                            PoolDescription = _PoolIds.ContainsKey(purchase.PoolId) ?
                                                _PoolIds[purchase.PoolId] : "Unknown Pool",
                            GameName = gameInfo.Title,
                            StateDescription = "Google",
                            PurchaseDate = DateTime.Parse(purchase.Timestamp).ToString("yyyy-MM-dd"),
                            IsVisible = false,
                            IsExpanded = false,
                        });
                    }
                    this.CompletionImageSource = $"g_{((data.Count > 0) ? "complete" : "none")}.png";
                    break;
            }

            // Empty when no purchase of the given type exists for the current game.
            return data;
        }
    }
}
