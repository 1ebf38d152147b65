/*
 * Shows the description of an in-app product through a view model, and opens an information page
 * with that description when the preview is tapped.
 */
using System;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.IAP;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GameDescriptionPage : ContentPage
    {
        public GameDescriptionPage(InAppProduct product)
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            var viewModel = new ViewModels.GameDescriptionViewModel(product);
            // The description is requested before the view model becomes the binding context, so
            // bindings attach to a view model that has already begun loading it.
            viewModel.GetGameDescription();
            BindingContext = viewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ThemeHelpers.SetBackgroundColor(this);
        }

        protected void OnPreviewClicked(object sender, EventArgs e)
        {
            var viewModel = (ViewModels.GameDescriptionViewModel)BindingContext;
            Navigation.PushAsync(new Help.InformationPage(viewModel.GameDescription, null, viewModel.NeedsPreviewButton));
        }
    }
}
