/*
 * Opens a member form for a new contact, giving the view model the page's navigation, an empty
 * ContactItem and the add-member caption as its title.
 */
using LotteryBox.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddMemberPage : ContentPage
    {
        public AddMemberPage()
        {
            InitializeComponent();
            BindingContext = new ViewModels.AddMemberPageViewModel(Navigation) { Contact = new ContactItem(), FormTitle = LotteryBox.Resources.AppResources.AddMemberCaption };
        }
    }
}
