/*
 * Lists members: each time the page appears, it awaits the bound view model's GetMembersAsync, so
 * the load repeats on every visit.
 */
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FeedMembersPage : ContentPage
    {
        public FeedMembersPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await ((ViewModels.FeedMembersPageViewModel)BindingContext).GetMembersAsync();
        }
    }
}
