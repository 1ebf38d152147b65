/*
 * Settings preferences page that passes first-time loading to its view model when it appears.
 */
using LotteryBox.Utilities;
using LotteryBox.ViewModels.Settings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreferencePage : ContentPage
    {
        public PreferencePage()
        {
            InitializeComponent();
        }


        #region * * *  Override  * * *

        protected override void OnAppearing()
        {
            // Runs only while the view model reports uninitialized.
            if ((BindingContext as PreferencePageViewModel)?.IsInitialized == false)
            {
                ((PreferencePageViewModel)BindingContext).OnAppearing();
            }
            base.OnAppearing();
        }

        #endregion
    }
}
