/*
 * Builds the settings screen for the spin sound volume, following the same pattern as the shuffle
 * count screen. ReadData reads the stored SpinVolume, and SetupSpinSoundBag offers four levels
 * (0.35, 0.65, 1 and 2) and marks the matching one as applied. It hooks each level's
 * PropertyChanged to write the chosen volume straight back to AudioSettings. Any stored volume
 * other than these four shows the standard level of 1 as applied.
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
    public class SpinSoundSettingsPageViewModel : ViewModelBase
    {
        ObservableCollection<SettingsCategory> _SpinSoundBag;

        public ObservableCollection<SettingsCategory> SpinSoundBag
        {
            get { return _SpinSoundBag; }
            set
            {
                _SpinSoundBag = value;
                OnPropertyChanged();
            }
        }

        #region Constructor

        public SpinSoundSettingsPageViewModel()
        {
            ReadData();
        }

        #endregion

        #region Methods

        public void ReadData()
        {
            float volume = AudioSettings.Settings.SpinVolume;

            // SpinSoundBag is replaced before it is filled, so a repeated ReadData shows one
            // category rather than adding a second.
            SpinSoundBag = new ObservableCollection<SettingsCategory>();

            SetupSpinSoundBag(volume);
        }

        public void SetupSpinSoundBag(float volume)
        {
            var low = new SoundFXViewModel
            {
                Title = AppResources.MediaVolumeLow,
                Value = 0.35f
            };

            var medium = new SoundFXViewModel
            {
                Title = AppResources.MediaVolumeMedium,
                Value = 0.65f
            };

            var standard = new SoundFXViewModel
            {
                Title = AppResources.MediaVolumeStandard,
                Value = 1
            };

            var high = new SoundFXViewModel
            {
                Title = AppResources.MediaVolumeHigh,
                Value = 2
            };

            var volumeOptions = new AudioSettingsOptionsPageViewModel
            {
                ItemBag = new List<SoundFXViewModel>
                {
                    low,
                    medium,
                    standard,
                    high
                },
                LabelText = AppResources.SpinSound
            };

            // A switch on a float compares exactly. A stored 0.35f selects low, but a stored 0.5
            // or 0.3499 shows standard, while volume keeps the stored number until a handler
            // changes it.
            switch (volume)
            {
                case 0.35f:
                    low.IsApplied = true;
                    break;

                case 0.65f:
                    medium.IsApplied = true;
                    break;

                case 1:
                    standard.IsApplied = true;
                    break;

                case 2:
                    high.IsApplied = true;
                    break;

                default:
                    standard.IsApplied = true;
                    break;
            }

            // Debug-only trace; Debug.WriteLine calls are dropped unless DEBUG is defined.
            Debug.WriteLine("aax" + volumeOptions.ItemBag.Count);
            foreach (var item in volumeOptions.ItemBag)
            {
                // The handlers share the captured volume parameter. Each takes its own level only
                // when its sender has become applied, and each runs on any property change of its
                // option.
                item.PropertyChanged += (sender, e) =>
                {
                    if (sender == high && high.IsApplied)
                    {
                        volume = 2;
                    }

                    if (sender == standard && standard.IsApplied)
                    {
                        volume = 1f;
                    }

                    if (sender == medium && medium.IsApplied)
                    {
                        volume = 0.65f;
                    }

                    if (sender == low && low.IsApplied)
                    {
                        volume = 0.35f;
                    }

                    // When every level has been cleared, standard is applied again, so one level
                    // stays selected.
                    if (!high.IsApplied && !standard.IsApplied && !medium.IsApplied && !low.IsApplied)
                    {
                        standard.IsApplied = true;
                    }

                    Debug.WriteLine("aab" + volume);
                    // Current is updated and then assigned back to Settings, the property ReadData
                    // reads SpinVolume from.
                    AudioSettings.Current.SpinVolume = volume;
                    AudioSettings.Settings = AudioSettings.Current;
                };
            }

            SpinSoundBag.Add(new SettingsCategory
            {
                Items = new List<IViewModelBase>()
                {
                    volumeOptions
                }
            });
        }

        #endregion
    }
}
