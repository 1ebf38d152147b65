using System.Windows.Input;
using LotteryBox.Data;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
    public partial class EditMemberPageViewModel
    {
        /// <summary>Saves the member's changes when the member keeps the rules (else shows the first rule broken), and goes back</summary>
        public ICommand AddContactCommand => new Command(async () =>
        {
            // Only a null ValidationError lets the save go ahead. Any other value, even an empty
            // string, is shown and stops it.
            StatusMessage = _Contact.ValidationError;
            if (_StatusMessage != null) return;

            // The page goes back only after the contact has been added.
            await (await StoreService.GetInstance()).AddContact(_Contact);
            await App.Navigation.PopAsync();
        });
    }
}
