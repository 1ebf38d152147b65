/*
 * Settings page with two lists. Choosing a text option runs the view model's SelectSetting, and
 * choosing a footer game marks it as the only checked entry in GameConfig.
 */
using LotteryBox.Utilities;
using LotteryBox.ViewModels.Settings;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : ContentPage
    {
        public SettingsPage()
        {
            InitializeComponent();
        }

        #region * * *  Override  * * *

        protected override void OnAppearing()
        {
            // Loading runs only while the view model reports uninitialized.
            if ((BindingContext as SettingsPageViewModel)?.IsInitialized == false)
            {
                ((SettingsPageViewModel)BindingContext).OnAppearing();
            }
            base.OnAppearing();
        }

        async void nativeListView1_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (nativeListView.SelectedItem is string textOption)
            {
                // SelectSetting is awaited before the selection is cleared, so the row stays
                // highlighted while the setting is handled.
                await ((SettingsPageViewModel)BindingContext).SelectSetting(textOption);
            }
            // Clearing the selection lets the same row be chosen again.
            nativeListView.SelectedItem = null;
        }

        void nativeListView2_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Setting SelectedItem to null at the end raises this event again, and this return
            // ends that second call.
            if (nativeListView2.SelectedItem == null)
                return;
            // Every entry is reset first. With three entries and the second tapped, all three are
            // cleared, then index 1 is set checked and DarkGreen, so one entry stays marked.
            for (int id = 0; id < ((SettingsPageViewModel)BindingContext).GameConfig.Count; id++)
            {
                ((SettingsPageViewModel)BindingContext).GameConfig[id].IsChecked = false;
                ((SettingsPageViewModel)BindingContext).GameConfig[id].Color = Color.Transparent;
            }
            if (nativeListView2.SelectedItem is SettingsFooterModel footerModel)
            {
                int id = ((SettingsPageViewModel)BindingContext).GameConfig.IndexOf(footerModel);
                ((SettingsPageViewModel)BindingContext).GameConfig[id].IsChecked = true;
                ((SettingsPageViewModel)BindingContext).GameConfig[id].Color = Color.DarkGreen;
            }
            nativeListView2.SelectedItem = null;
        }

        #endregion
    }
}
