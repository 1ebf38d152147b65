using System.Threading.Tasks;
using Xamarin.Forms;

namespace LotteryBox.Models
{
    /// <summary>The app's state shared by its pages: the light box that shows the short tutorials</summary>
    public class Status
    {
        /// <summary>
        /// One shared instance, made when the type is first used; pages read it instead of making
        /// their own.
        /// </summary>
        public static Status Instance { get; } = new Status();

        public LightBoxView LightBoxViewService { get; } = new LightBoxView();

        /// <summary>Each game's results loaded this session</summary>
        public Data.Services.GameResultsStore PowerballStore { get; } = new Data.Services.GameResultsStore();

        /// <summary>What a tutorial box shows: its texts and the buttons that leave it</summary>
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

        public class LightBoxView
        {
            /// <summary>Shows the box over the visible page until the user leaves it</summary>
            public Task DisplayBoxView(BoxViewConfiguration configuration)
            {
                // Returns at once with nothing shown when there is no application or main page
                // yet, e.g. during startup.
                var page = Application.Current?.MainPage;
                if (page == null)
                    return Task.CompletedTask;
                // SubHeading and BulletText share the alert body on two lines. A null one adds
                // empty text.
                var message = configuration.SubHeading + "\n" + configuration.BulletText;
                // The answer of the two-button alert is not passed on, so callers only learn that
                // the box was closed.
                return configuration.CanNavigateBack
                    ? page.DisplayAlert(configuration.Heading, message, configuration.NextItem, configuration.BackItem)
                    : page.DisplayAlert(configuration.Heading, message, configuration.NextItem);
            }
        }
    }
}
