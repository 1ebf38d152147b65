/*
 * Serves both adding and editing a contact, and chooses the form's mode from the contact's ID.
 */
using Xamarin.Forms;

using LotteryBox.Models;


namespace LotteryBox.ViewModels
{
    public partial class EditMemberPageViewModel : ViewModelBase
    {
        #region C'tor
        /// <summary>
        /// The item must not be null, since its ID is read at once. An ID of 0 marks a contact that
        /// is not yet stored, so the form gets the add title, an empty status message and
        /// IsSaveMode true. Any other ID gets the edit title and prompt, with IsSaveMode false.
        /// </summary>
        public EditMemberPageViewModel(ContactItem item)
        {
            Contact = item;
            if (item.ID == 0)
            {
                FormTitle = "Add a Contact";
                StatusMessage = "";
                IsSaveMode = true;
            }
            else
            {
                FormTitle = "Edit Contact Details";
                StatusMessage = "Complete the form below to edit this contact";
                IsSaveMode = false;
            }
        }

        #endregion

        #region Properties
        private ContactItem _Contact;
        private string _StatusMessage;
        private string _FormTitle;
        private bool _IsSaveMode;

        public string FormTitle
        {
            get => _FormTitle;
            set { SetProperty(ref _FormTitle, value); }
        }

        public bool IsSaveMode
        {
            set { SetProperty(ref _IsSaveMode, value); }
        }

        public ContactItem Contact
        {
            get => _Contact;
            set { SetProperty(ref _Contact, value); }
        }

        public string StatusMessage
        {
            get => _StatusMessage;
            set { SetProperty(ref _StatusMessage, value); }
        }

        #endregion
    }
}
