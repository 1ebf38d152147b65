using LotteryBox.Models;
using LotteryBox.DataModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LotteryBox.Rules;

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

        }
    }
}
