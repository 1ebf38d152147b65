using System.Threading.Tasks;
using LotteryBox.Data;
using Xamarin.Forms;

namespace LotteryBox.Helpers
{
    /// <summary>
    /// The app's overlays: the light box that explains a page the first time it opens
    /// </summary>
    public class Status
    {
        public static Status Instance { get; } = new Status();

        public LightBoxService LightBoxViewService { get; } = new LightBoxService();

        public class BoxViewConfiguration
        {
            public string Heading { get; set; }
            public string SubHeading { get; set; }
            public string BulletText { get; set; }
            public string BackItem { get; set; }
            public string NextItem { get; set; }
            public bool CanNavigateBack { get; set; }
            /// <summary>The preference that records that the user has been through the box</summary>
            public string PreferenceKey { get; set; }
        }

        public class LightBoxService
        {
            public async Task DisplayBoxView(BoxViewConfiguration configuration)
            {
                await Application.Current.MainPage.DisplayAlert(configuration.Heading, configuration.SubHeading + "\n" + configuration.BulletText, configuration.NextItem);
                await App.Database.SetPreferenceValueAsync(configuration.PreferenceKey, true);
            }
        }
    }

    public class PageDialogService
    {
        public static PageDialogService Instance { get; } = new PageDialogService();

        public Task WarningAsync(string title, string message, string cancel) => Application.Current.MainPage.DisplayAlert(title, message, cancel);
    }
}
