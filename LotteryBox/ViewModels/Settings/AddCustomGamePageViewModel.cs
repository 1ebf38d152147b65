/*
 * Backs a form for defining a custom lottery game. The constructor creates an empty CustomGameItem
 * for the form to fill in. It then loads five fixed picker lists as strings: themes, game types,
 * minimum balls to match, main-ball maximums and mega-ball maximums. ConfigureGame copies the
 * filled item field by field into a CustomGame entity and saves it through the platform store.
 * After that it sets Message and raises the shared SettingsHelper.IsFormDirty flag. The three
 * visibility flags are write-only and only raise change notifications.
 */
using System;
using LotteryBox.Data;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using System.Collections.Generic;

using LotteryBox.Models;
using Xamarin.Essentials;

namespace LotteryBox.ViewModels
{
    public class AddCustomGamePageViewModel : ViewModelBase
    {
        const string _PredefinedArubaMiniMega = "Predefined Mini Mega";
        const string _SixNumbersGame = "6 numbers";
        const string _FiveNumbersGame = "5 numbers";
        const string _FiveNumbersPlusMegaGame = "5 numbers + mega ball";

        private CustomGameItem _CustomGameItem;
        private bool _NeedsMinimumBallsToMatch;
        private bool _NeedsMegaBall;
        private bool _IsNotPredefinedGame;

        private List<string> _GameTypeBag;
        private List<string> _MainBallMaxValueBag;
        private List<string> _MegaBallMaxValueBag;
        private List<string> _MinBallMatchBag;
        private List<string> _ThemeBag;

        public bool IsNotPredefinedGame { set { _IsNotPredefinedGame = value; OnPropertyChanged(); } }
        public bool NeedsMinimumBallsToMatch { set { _NeedsMinimumBallsToMatch = value; OnPropertyChanged(); } }
        public bool NeedsMegaBall { set { _NeedsMegaBall = value; OnPropertyChanged(); } }
        public CustomGameItem CustomGameItem { get => _CustomGameItem; set { _CustomGameItem = value; OnPropertyChanged(nameof(CustomGameItem)); } }

        public List<string> ThemeBag { get => _ThemeBag; set { _ThemeBag = value; OnPropertyChanged(); } }
        public List<string> GameTypeBag { get => _GameTypeBag; set { _GameTypeBag = value; OnPropertyChanged(); } }
        public List<string> MinBallMatchBag { get => _MinBallMatchBag; set { _MinBallMatchBag = value; OnPropertyChanged(); } }
        public List<string> MainBallMaxValueBag { get => _MainBallMaxValueBag; set { _MainBallMaxValueBag = value; OnPropertyChanged(); } }
        public List<string> MegaBallMaxValueBag { get => _MegaBallMaxValueBag; set { _MegaBallMaxValueBag = value; OnPropertyChanged(); } }

        public AddCustomGamePageViewModel()
        : base()
        {
            // Created before the pickers are filled, so the form has a non-null item to bind to
            // from the start.
            CustomGameItem = new CustomGameItem();
            GetThemes();
            GetGameTypes();
            GetMinBallMatch();
            GetMainBallMaxValues();
            GetMegaBallMaxValues();
        }

        void GetThemes()
        {
            // Themes are offered as enum names in this fixed order.
            ThemeBag = new List<string>
            {
                Theme.Gold.ToString(),
                Theme.Red.ToString(),
                Theme.Ocean.ToString(),
                Theme.Violet.ToString(),
                Theme.LightBlue.ToString(),
                Theme.DarkBlue.ToString(),
                Theme.Royal.ToString(),
                Theme.Green.ToString(),
                Theme.Protea.ToString(),
                Theme.Pink.ToString(),
                Theme.Cherry.ToString(),
            };
        }
        void GetGameTypes()
        {
            // Only the three custom game types are offered.
            GameTypeBag = new List<string>
            {
                GameType.Custom.ToString(),
                GameType.CustomPowerball.ToString(),
                GameType.CustomEuroMillion.ToString()
            };
        }
        void GetMinBallMatch()
        {
             // Thirteen string choices, from 0 through 12.
             MinBallMatchBag = new List<string>
            {
                "0",
                "1",
                "2",
                "3",
                "4",
                "5",
                "6",
                "7",
                "8",
                "9",
                "10",
                "11",
                "12"
            };
        }
        void GetMainBallMaxValues()
        {
            // Seven fixed choices for the highest main-ball number, from 34 up to 69.
            MainBallMaxValueBag = new List<string>
            {
                "34",
                "40",
                "45",
                "49",
                "50",
                "56",
                "69"
            };
        }
        void GetMegaBallMaxValues()
        {
            // Five fixed choices for the highest mega-ball number, from 10 up to 25.
            MegaBallMaxValueBag = new List<string>
            {
                "10",
                "12",
                "15",
                "20",
                "25"
            };
        }

        /// <summary>
        /// Because this is async void, the caller regains control at the first await and cannot
        /// wait for the save or catch its exceptions.
        /// </summary>
        public async void ConfigureGame()
        {

            PlatformStore _Store = await StoreService.GetInstance();

            // Some names differ between the two types: HasMegaBall maps to HasMegaBall1,
            // MainBallMaxValue to MainBallMax, MegaBallMaxValue to MegaBallMax, MinBallToMatch to
            // MinBallMatch, and the item's Id becomes LotteryId.
            CustomGame game = new CustomGame
            {
                BallsPicked = _CustomGameItem.BallsPicked,
                GameName = _CustomGameItem.GameName,
                GameType = _CustomGameItem.GameType,
                HasMegaBall1 = _CustomGameItem.HasMegaBall,
                MainBallMax = _CustomGameItem.MainBallMaxValue,
                MegaBallMax = _CustomGameItem.MegaBallMaxValue,
                MinBallMatch = _CustomGameItem.MinBallToMatch,
                Theme = _CustomGameItem.Theme,
                LotteryId = _CustomGameItem.Id
            };

#pragma warning disable 4014
            // The save is awaited, so Message and the dirty flag are set only after the store call
            // finishes.
            int exec = await _Store.AddCustomGame(game);
#pragma warning restore 4014

            Message = "Added";
            // A static flag shared through SettingsHelper, which marks settings as changed.
            Helpers.SettingsHelper.IsFormDirty = true;


        }

        public void ConfigureUserSelectGame()
        { 
        }


    }
}
