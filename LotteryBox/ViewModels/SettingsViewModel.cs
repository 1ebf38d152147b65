/*
 * Builds a two-entry settings menu whose entries carry their own tap actions. It also relays
 * cart-image refreshes: when a CartImageNeedsToBeUpdated message arrives, it waits 100 ms and then
 * broadcasts UpdateCartImageCommand through MessagingCenter. The collections have set-only
 * properties that raise change notifications by name, so they can only be replaced as a whole,
 * never read back.
 */
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using LotteryBox.ViewModels;
using LotteryBox.Models;
using Xamarin.Essentials;
using LotteryBox.Data;
using LotteryBox.Extensions;

namespace LotteryBox.ViewModels
{
    public class SettingsViewModel : ViewModelBase
    {
        INavigation _Navigation;

        ObservableCollection<SettingsItem> _SettingsItemsBag;
        public ObservableCollection<SettingsItem> SettingsItemsBag
        {
            set
            {
                this._SettingsItemsBag = value;
                OnPropertyChanged("SettingsItemsBag");
            }
        }

        ObservableCollection<SettingsItem> _IAPItemsBag;
        public ObservableCollection<SettingsItem> IAPItemsBag
        {
            set
            {
                this._IAPItemsBag = value;
                OnPropertyChanged("IAPItemsBag");
            }
        }


        public SettingsViewModel(INavigation navigation)
        {
            _Navigation = navigation;

            ConfigureSettingsMenu();

            // Subscribes with this instance and string as the sender type, so it only reacts to
            // messages sent with a string sender, as EnsureCartImageUpdated does.
            MessagingCenter.Subscribe<string>(this, CartMessages.CartImageNeedsToBeUpdated, (value) =>
            {
                EnsureCartImageUpdated();
            });
        }

        public void ConfigureSettingsMenu()
        {

            SettingsItemsBag = new ObservableCollection<SettingsItem>
            {
                new SettingsItem("Cart","cart", () =>
                {
                    try
                    {
                        // Collapses each item in the in-app purchase bag; any exception raised
                        // here is logged and swallowed, so the tap does not propagate it.
                        _IAPItemsBag.ForEach(tc =>
                        {
                            tc.IsExpanded = false;
                        });
                    }
                    catch (Exception ex)
                    {
                        ex.LogError();
                    }
                    
                }),
                new SettingsItem("Game Preferences","settings", () =>
                {
                    // Swaps the application's root page rather than pushing onto _Navigation.
                    Xamarin.Forms.Application.Current.MainPage = new MainPage(new GamePreferencesView());
                    
                }),
            };
        }

        /// <summary>
        /// Because this is async void, callers continue at once and cannot await it or catch its
        /// failures; the message goes out about 100 ms later with an empty string as its sender.
        /// </summary>
        public async void EnsureCartImageUpdated()
        {
            await Task.Delay(100);
            MessagingCenter.Send<string>("", CartMessages.UpdateCartImageCommand);
        }
    }
}
