/*
 * Shows help text passed in by the caller, with an optional label and a button that opens a video
 * link through the system launcher.
 */
using LotteryBox.Helpers;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LotteryBox.Pages.Help
{
    public partial class InformationPage : ContentPage
    {
        private string videoLink;
        /// <summary>
        /// Write-only setter that replaces the link the button opens.
        /// </summary>
        public string VideoLink
        {
            set => videoLink = value;
        }
        public InformationPage(string information, string videoLink = null, bool hasPreview = false)
        {
            InitializeComponent();

            // The label's visibility depends only on hasPreview, not on whether a link was given.
            if (hasPreview)
                YoutubeLabel.IsVisible = true;
            else
                YoutubeLabel.IsVisible = false;

            instructionLabel.Text = information;
            this.videoLink = videoLink;
        }

        async void Button_Clicked(object sender, EventArgs e)
        {
            try
            {
                // With no link the user gets an alert instead of a launch.
                if (videoLink != null)
                    await Launcher.OpenAsync(new Uri(videoLink));
                else
                    await DisplayAlert("No video", "There is no video available", "Ok");
            }
            catch (FeatureNotSupportedException fbsEx)
            {
                // Only a platform without launcher support is handled here.
                await DisplayAlert("FAILED", "Could not jump to email", "OK");
            }
        }
    }
}
