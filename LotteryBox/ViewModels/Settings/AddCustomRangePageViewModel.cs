/*
 * Supports a custom-range settings page. The constructor fills a fixed picker list with 0 through
 * 12. Two private helpers read the Custom game rule from the store and derive the main-ball and
 * mega-ball choices from its lists. ConfigurePowerball and ConfigureEurol each record a purchase
 * entry that is not activated, priced at 50 and named after a custom game type. Both then set
 * Message and raise SettingsHelper.IsFormDirty. SoundPlayer is an IiOSSound property that can be
 * set from outside.
 */
using System;
using System.Threading.Tasks;
using LotteryBox.Data;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using System.Collections.Generic;

using LotteryBox.Models;
using Xamarin.Essentials;
using LotteryBox.IContracts;
using LotteryBox.Helpers;

namespace LotteryBox.ViewModels
{
    public class AddCustomRangePageViewModel : ViewModelBase
    {
        private List<string> _PickerItemBagMin;
        private CustomRangeItem _CustomRangeItem;
        private bool _IsControlVisible;

        public CustomRangeItem CustomRangeItem { set { _CustomRangeItem = value; OnPropertyChanged(); } }
        public bool IsControlVisible { set { _IsControlVisible = value; OnPropertyChanged(); } }
        public List<string> PickerItemBagMin { set { _PickerItemBagMin = value; OnPropertyChanged(); } }
        public IiOSSound SoundPlayer { set; get; }
        public AddCustomRangePageViewModel()
            : base()
        {
            GetMinBallMatch();
        }

        void GetMinBallMatch()
        {
            // Thirteen string choices, from 0 through 12.
            PickerItemBagMin = new List<string> { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" };
        }

        async Task<List<string>> GetMainBallMaxValues()
        {
            var platformStore = await StoreService.GetInstance();

            GameRule gameRule = await platformStore.GetGameRule(GameType.Custom);

            List<string> bag = new List<string>();

            foreach (string rule in gameRule.MainBall)
            {
                // Drops any entry whose text equals the list's own length, and drops "-1". For
                // example, MainBall ["4","34","45","-1"] has a Count of 4, so "4" and "-1" are
                // dropped and the result is 34 and 45.
                if (rule != gameRule.MainBall.Count.ToString() && rule != "-1")
                {
                    bag.Add(rule);
                }
            }

            return bag;
        }

        async Task<List<string>> GetMegaBallMaxValues()
        {
            var platformStore = await StoreService.GetInstance();

            GameRule gameRule = await platformStore.GetGameRule(GameType.Custom);

            List<string> bag = new List<string>();

            foreach (string rule in gameRule.MegaBall)
            {
                // Uses the same length filter but has no "-1" check. For example, ["3","10","12"]
                // has a Count of 3, so the result is 10 and 12.
                if (rule != gameRule.MegaBall.Count.ToString())
                {
                    bag.Add(rule);
                }
            }

            return bag;
        }

        public async void ConfigurePowerball()
        {
            PlatformStore _Store = await StoreService.GetInstance();

            Purchase purchase = new Purchase
            {
                IsActivated = false,
                Name = GameType.CustomPowerball.ToString(),
                Price = 50d
            };

#pragma warning disable 4014
            // Not awaited, so Message and the dirty flag are set without waiting for the purchase
            // to be stored.
            _Store.AddPurchase(purchase);
#pragma warning restore 4014

            Message = "Added";
            Helpers.SettingsHelper.IsFormDirty = true;
        }

        public async void ConfigureEurol()
        {
            PlatformStore _Store = await StoreService.GetInstance();

            Purchase purchase = new Purchase
            {
                IsActivated = false,
                Name = GameType.CustomEuroMillion.ToString(),
                Price = 50d
            };

#pragma warning disable 4014
            // Same steps as ConfigurePowerball; only the purchase Name differs.
            _Store.AddPurchase(purchase);
#pragma warning restore 4014

            Message = "Added";
            Helpers.SettingsHelper.IsFormDirty = true;

        }

    }
}
