/*
 * Drives the add-member form. AddContactCommand, which is created in the constructor, runs
 * AddContactAsync. In save mode that method only closes the page. Otherwise it validates the bound
 * ContactItem, stores it through the platform store, sets the success and entry-visibility flags
 * plus the default message, and pops the page. Validation errors reach the view through
 * StatusMessage, and any non-null error stops the save before the store is touched.
 */
using System;
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Essentials;

using LotteryBox.Data.Enums;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Data;
using LotteryBox.Views;

namespace LotteryBox.ViewModels
{
    public class AddMemberPageViewModel : ViewModelBase
    {
        INavigation _Navigation;
        ContactItem _Contact;
        string _StatusMessage;
        string _FormTitle;
        bool _IsSuccess;
        bool _IsAddEntryVisible;
        bool _IsSaveMode;

        public string FormTitle { get => _FormTitle; set { _FormTitle = value; OnPropertyChanged(nameof(FormTitle)); } }
        public bool IsSaveMode { set { _IsSaveMode = value; OnPropertyChanged(nameof(IsSaveMode)); } }
        public ContactItem Contact { get => _Contact; set { _Contact = value; OnPropertyChanged(nameof(Contact)); } }
        public string StatusMessage { get => _StatusMessage; set { _StatusMessage = value; OnPropertyChanged(nameof(StatusMessage)); } }
        public bool IsSuccess { set { _IsSuccess = value; OnPropertyChanged(nameof(IsSuccess)); } }
        public bool IsAddEntryVisible { set { _IsAddEntryVisible = value; OnPropertyChanged(nameof(IsAddEntryVisible)); } }

        public AddMemberPageViewModel(INavigation navigation)
            : base()
        {
            _Navigation = navigation;
            AddContactCommand = new Command(AddContactAsync);
        }

        private async void AddContactAsync()
        {
            // In save mode nothing is stored; the command only navigates back.
            if (_IsSaveMode)
            {
                await _Navigation.PopAsync();
                return;
            }

            // ValidationError is copied into StatusMessage so the view shows it right away. A null
            // value means the contact passed, and the save continues.
            StatusMessage = _Contact.ValidationError;
            if (_StatusMessage != null) return;

            var platformStore = await StoreService.GetInstance();

            int exec = await platformStore.AddContact(_Contact);

            // These flags and the message are set only after the contact has been added.
            IsAddEntryVisible = true;
            IsSuccess = true;
            StatusMessage = DefaultMessage;

            await _Navigation.PopAsync();

        }

        /// <summary>
        /// Bound command; it is assigned once in the constructor and has no setter.
        /// </summary>
        public ICommand AddContactCommand { get; }
    }
}
