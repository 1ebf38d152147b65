/*
 * Lets the user pick and apply an app theme. Tapping a list item selects a theme in the
 * ThemeViewModel, and the button applies it.
 */
using LotteryBox.ViewModels;
using Xamarin.Forms;
using static LotteryBox.ViewModels.ThemeViewModel;
using LotteryBox.Data.Enums;

namespace LotteryBox.Pages
{
    public partial class AppThemePage : ContentPage
    {
        public AppThemePage()
        {
            InitializeComponent();

            Vetlist.ItemTapped += Vetlist_ItemTapped;
            Btn1.Clicked += Button_Clicked;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // A fresh view model on each appearance, so a theme that was selected but not applied
            // is dropped when the page reappears.
            BindingContext = new ThemeViewModel();
        }

        /// <summary>
        /// A tapped item that isn't a ThemeItem reaches SelectTheme as null.
        /// </summary>
        private void Vetlist_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ThemeViewModel)BindingContext).SelectTheme(e.Item as Models.ThemeItem);
        }

        private void Button_Clicked(object sender, System.EventArgs e)
        {
            ((ThemeViewModel)BindingContext).ApplyTheme();
        }
    }


}
