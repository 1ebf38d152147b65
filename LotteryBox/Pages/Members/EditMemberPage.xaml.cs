/*
 * Edits an existing contact by binding it to the edit view model, and the page also keeps the item
 * in a field.
 */
using LotteryBox.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditMemberPage : ContentPage
    {
        ContactItem _contactItem;
        public EditMemberPage(ContactItem item)
        {
            InitializeComponent();

            _contactItem = item;
            BindingContext = new ViewModels.EditMemberPageViewModel(item);

        }
    }
}
