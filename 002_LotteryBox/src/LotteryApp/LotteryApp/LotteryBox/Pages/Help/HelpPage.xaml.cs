using System;
using FormsToolkit;
using LotteryBox.Resources.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HelpPage : ContentPage
    {

        public HelpPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }

        protected void OnSenEmailClicked(object sender, EventArgs e)
        {
        }

        protected void OnTermsOfUseButtonClicked(object sender, EventArgs e)
        {
        }
    }
}
