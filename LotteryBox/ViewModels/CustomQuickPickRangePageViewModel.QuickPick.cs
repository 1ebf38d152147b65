/*
 * Quick picks numbers within a custom range. Choosing a range writes its ends into
 * CustomRangeItem. Each quick pick validates those ends and adds one number from them that is not
 * yet picked to RanData. The ranges come from the data store as pools whose key holds "min|max".
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using LotteryBox.Helpers;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    /// <summary>Quick picks within a custom range: the game's ranges, the range chosen, the numbers picked</summary>
    public partial class CustomQuickPickRangePageViewModel
    {
        static readonly Random random = new Random();
        IPoolItemDetail _SelectedRange;
        Command _QuickPickCommand;
        /// <summary>
        /// True only while RanData holds a real pick of 0, which tells it apart from the
        /// placeholder 0.
        /// </summary>
        bool _IsZeroPicked;

        /// <summary>The numbers quick picked within the range; a lone 0 while none is</summary>
        public ObservableCollection<int> RanData { get; } = new ObservableCollection<int> { 0 };

        /// <summary>The range the quick picks keep within</summary>
        public IPoolItemDetail SelectedRange
        {
            get { return _SelectedRange; }
            set
            {
                // An unchanged or null range leaves the current ends and message as they are.
                if (!SetProperty(ref _SelectedRange, value) || value == null)
                    return;

                // Only works for a PoolItemDetail whose key is "min|max", as built below.
                var ends = ((PoolItemDetail)value).CreationKeyBasket.Split('|');
                CustomRangeItem.SelectedDataTypeMin = ends[0];
                CustomRangeItem.SelectedDataTypeMax = ends[1];
                Message = "Range " + value.PoolName;
            }
        }

        /// <summary>The range deleted last</summary>
        public IPoolItemDetail PrevPool { get; set; }

        public Command QuickPickCommand => _QuickPickCommand ?? (_QuickPickCommand = new Command(QuickPick));

        /// <summary>Picks a number of the range that is not picked yet</summary>
        void QuickPick()
        {
            CustomRangeItem.Validate(null);
            Message = CustomRangeItem.Errors.Values.SelectMany(m => m).Select(m => m.Message).FirstOrDefault();
            if (Message != null)
                return;

            var min = int.Parse(CustomRangeItem.SelectedDataTypeMin);
            var max = int.Parse(CustomRangeItem.SelectedDataTypeMax);
            // The placeholder 0 is not counted as picked: for 0 to 2 with RanData {0}, free is 0,
            // 1 and 2; after 0 is picked, free is 1 and 2.
            var free = Enumerable.Range(min, max - min + 1).Except(_IsZeroPicked ? RanData : RanData.Where(n => n != 0)).ToList();
            if (free.Count == 0)
            {
                Message = "Every number of the range is picked";
                return;
            }

            // The placeholder goes before the first real pick.
            if (!_IsZeroPicked)
                RanData.Remove(0);
            // The Random is shared by every instance, so its use is locked.
            lock (random)
                RanData.Add(free[random.Next(free.Count)]);
            _IsZeroPicked = RanData.Contains(0);
        }

        /// <summary>The current game's custom ranges, as pools</summary>
        public async void PopulateAllCustomRangePools()
        {
            var store = await HelperMethods.GetDataStore();
            // A missing current game passes a null name.
            var ranges = await store.GetCustomRangesAsync(GameInfoManager.CurrentGameInfo?.GameName);
            CustomRangeBag = new ObservableCollection<IPoolItemDetail>(ranges.Select(r => new PoolItemDetail
            {
                ID = r.Id,
                PoolName = $"{r.MinValue} - {r.MaxValue}",
                GameName = r.GameName,
                CreatedBy = r.GameName,
                CreationKeyBasket = $"{r.MinValue}|{r.MaxValue}",
                GameRule = new GameRule { UUID = r.GameName }
            }));
        }
    }
}
