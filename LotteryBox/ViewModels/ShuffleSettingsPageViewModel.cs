/*
 * Builds the settings screen for how many times the balls are shuffled. ReadData reads the stored
 * count, and SetupShuffleBag offers four choices (1, 5, 6 and 7), marking the stored one as
 * applied, or the first choice when the stored count is none of these. Each option's
 * PropertyChanged handler updates a shared captured count and writes it straight back into
 * AudioSettings, so picking an option saves it with no separate save step. The result is one
 * SettingsCategory holding one options list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using LotteryBox.Architecture;
using LotteryBox.Helpers;
using LotteryBox.Models.Settings;
using LotteryBox.Resources;
using LotteryBox.Views.Pages;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    public class ShuffleSettingsPageViewModel : ViewModelBase
    {
        ObservableCollection<SettingsCategory> _ShuffleBag;

        public ObservableCollection<SettingsCategory> ShuffleBag
        {
            get { return _ShuffleBag; }
            set
            {
                _ShuffleBag = value;
                OnPropertyChanged();
            }
        }

        #region Constructor

        public ShuffleSettingsPageViewModel()
        {
            ReadData();
        }

        #endregion

        #region Methods

        public void ReadData()
        {
            int numberOfShuffles = AudioSettings.Settings.NumberOfShuffles;

            // ShuffleBag is replaced before it is filled, so a repeated ReadData shows one
            // category rather than adding a second.
            ShuffleBag = new ObservableCollection<SettingsCategory>();

            SetupShuffleBag(numberOfShuffles);
        }

        public void SetupShuffleBag(int numberOfShuffles)
        {
            var defaultShuffle = new ShuffleViewModel
            {
                Title = AppResources.ShuffleOne,
                Value = 1
            };

            var fiveShuffle = new ShuffleViewModel
            {
                Title = AppResources.ShuffleFive,
                Value = 5
            };

            var sixShuffle = new ShuffleViewModel
            {
                Title = AppResources.ShuffleSix,
                Value = 6
            };

            var sevenShuffle = new ShuffleViewModel
            {
                Title = AppResources.ShuffleSeven,
                Value = 7
            };

            var shuffleOptions = new AudioSettingsOptionsPageViewModel
            {
                ItemBag = new List<ShuffleViewModel>
                {
                    defaultShuffle,
                    fiveShuffle,
                    sixShuffle,
                    sevenShuffle
                },
                LabelText = AppResources.NumberOfShuffles
            };

            // The stored value is matched exactly. For a stored 3, the first option shows as
            // applied, while numberOfShuffles still holds 3 until a handler sets it to one
            // option's value.
            switch (numberOfShuffles)
            {
                case 1:
                    defaultShuffle.IsApplied = true;
                    break;

                case 5:
                    fiveShuffle.IsApplied = true;
                    break;

                case 6:
                    sixShuffle.IsApplied = true;
                    break;

                case 7:
                    sevenShuffle.IsApplied = true;
                    break;

                default:
                    defaultShuffle.IsApplied = true;
                    break;
            }

            // Debug.WriteLine calls are dropped unless the DEBUG symbol is defined, so this trace
            // does nothing in release builds.
            Debug.WriteLine("aax" + shuffleOptions.ItemBag.Count);
            foreach (var item in shuffleOptions.ItemBag)
            {
                // All four handlers share the captured numberOfShuffles parameter. Each one runs
                // on any property change of its option, not only IsApplied, and saves every time.
                item.PropertyChanged += (sender, e) =>
                {
                    if (sender == defaultShuffle && defaultShuffle.IsApplied)
                    {
                        numberOfShuffles = 1;
                    }

                    if (sender == fiveShuffle && fiveShuffle.IsApplied)
                    {
                        numberOfShuffles = 5;
                    }

                    if (sender == sixShuffle && sixShuffle.IsApplied)
                    {
                        numberOfShuffles = 6;
                    }

                    if (sender == sevenShuffle && sevenShuffle.IsApplied)
                    {
                        numberOfShuffles = 7;
                    }

                    // If no option is applied after a change, the first one is applied again, so
                    // one choice always stays selected.
                    if (!defaultShuffle.IsApplied && !fiveShuffle.IsApplied && !sixShuffle.IsApplied &&
                        !sevenShuffle.IsApplied)
                    {
                        defaultShuffle.IsApplied = true;
                    }

                    Debug.WriteLine("aab" + numberOfShuffles);
                    // Current is updated and then assigned back to Settings, the same property
                    // ReadData reads the stored count from.
                    AudioSettings.Current.NumberOfShuffles = numberOfShuffles;
                    AudioSettings.Settings = AudioSettings.Current;
                };
            }

            ShuffleBag.Add(new SettingsCategory
            {
                Items = new List<IViewModelBase>
                {
                    shuffleOptions
                }
            });
        }

        #endregion
    }
}
