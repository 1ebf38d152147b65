using System.Collections.Generic;
using System.Runtime.CompilerServices;
using LotteryBox.Data.Models;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    /// <summary>The base of the app's view models: change notification and the state their pages show.</summary>
    public class ViewModelBase : TrackableObject
    {
        bool _IsBusy, _IsRefreshing;
        string _Title;
        Purchase _CurrentGame;

        public bool IsBusy { get => _IsBusy; set => SetProperty(ref _IsBusy, value); }

        /// <summary>Pull to refresh, and the number of refreshes since the last load.</summary>
        public bool IsRefreshing { get => _IsRefreshing; set => SetProperty(ref _IsRefreshing, value); }
        /// <summary>
        /// A plain property: changing it raises no PropertyChanged, so a binding to it shows only
        /// its first value.
        /// </summary>
        public int RefreshCount { get; set; }

        public string Title { get => _Title; set => SetProperty(ref _Title, value); }

        /// <summary>The object the view model shows (a pool, a pool's name, a game's results).</summary>
        public object BindingContext { get; set; }

        /// <summary>
        /// Virtual so a derived view model can replace it. The base setter notifies only on change,
        /// like the other properties.
        /// </summary>
        public virtual Purchase CurrentGame { get => _CurrentGame; set => SetProperty(ref _CurrentGame, value); }

        /// <summary>The page that shows the view model's alerts and prompts.</summary>
        public Page Page => Application.Current?.MainPage;

        /// <summary>
        /// Both this and RaisePropertyChanged only forward to OnPropertyChanged, with the caller's
        /// name by default.
        /// </summary>
        protected void onPropertyChanged([CallerMemberName] string propertyName = null) => OnPropertyChanged(propertyName);

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null) => OnPropertyChanged(propertyName);

        /// <summary>Stores the value and raises PropertyChanged, only when it differs from the stored one.</summary>
        protected bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = null)
        {
            // Uses the default comparer. For a reference type without its own Equals, only the
            // same instance counts as equal. An equal value is neither stored nor announced.
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        string _Message;

        /// <summary>The message the page shows: a result, or what to mend</summary>
        public string Message { get => _Message; set => SetProperty(ref _Message, value); }
        /// <summary>The message a page shows when it has no records to list.</summary>
        public string DefaultMessage => Resources.AppResources.NoRecordsOnFile;
        bool _IsLoggedIn;

        /// <summary>A user is signed in (read from secure storage by the pages that need one).</summary>
        public bool IsLoggedIn { get => _IsLoggedIn; set => SetProperty(ref _IsLoggedIn, value); }

        /// <summary>The user's settings kept in secure storage.</summary>
        protected readonly Helpers.SecureStorageSettings _SecureStorage = new Helpers.SecureStorageSettings();

        /// <summary>The date of a date field left unset (a notification interval that was reset).</summary>
        public System.DateTime DefaultDateTime => System.DateTime.MinValue;

        /// <summary>
        /// DateTime.MinValue already has no time part, so this equals DefaultDateTime.
        /// </summary>
        public System.DateTime DefaultDate => DefaultDateTime.Date;
    }
}
