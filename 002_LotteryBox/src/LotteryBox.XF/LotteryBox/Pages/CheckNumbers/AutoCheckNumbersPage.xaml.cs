using LotteryBox.Data.Enums;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AutoCheckNumbersPage : ContentPage
    {
        public bool CanCheck
        {
            set
            {
            }
        }

        public GameType GameType
        {
            set
            {
            }
        }

        public AutoCheckNumbersPage(bool needsCloseButton)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
