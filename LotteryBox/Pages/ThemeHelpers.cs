using Xamarin.Forms;

namespace LotteryBox.Pages
{
    public static class ThemeHelpers
    {
        /// <summary>Paints the page with the theme's background (the application's "Background" resource)</summary>
        public static void SetBackgroundColor(Page page)
        {
            // The background stays unchanged when there is no application, no such resource, or
            // the resource is not a Color.
            if (Application.Current?.Resources.TryGetValue("Background", out var background) == true && background is Color color)
                page.BackgroundColor = color;
        }
    }
}
