/*
 * Help page offering a support email action and a link to the terms of use.
 */
using System;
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
            // If no ISendMailService implementation is registered, DependencyService.Get returns
            // null and the tap does nothing.
            DependencyService.Get<IContracts.ISendMailService>()?.ComposeMail(new[] { Settings.AppSettings.SupportEmail }, "Lottery Box help");
        }

        protected void OnTermsOfUseButtonClicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new TermsOfUsePage());
        }
    }
}
